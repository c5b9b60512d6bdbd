/*
 * Drives the shell's navigation bar, settings panel, music, narration and pause through host
 * clicks, loads and waits. It then reads the loaded level name, active flags, printed cues, audio
 * sources and the global pause flag. One test counts end-of-reading events by adding a listener
 * for id 118 on the event hub.
 */
using UnityEngine;
using Xunit;

namespace Ant.Tests
{
	// The book's shell: navigation bar, settings panel, music, narration and the global pause.
	public class ShellTests : HostTest
	{
		[Fact]
		public void NavigationBarTurnsPagesGoesHomeOpensTheMenuAndHidesTheButtonAtEitherEnd()
		{
			Run("load AL1");
			// On the first page AL1 the back button is hidden, and on the last page SL14 the
			// forward button is hidden.
			Assert.False(Find("SpriteLeft").activeSelf);
			Assert.Contains("[audio] An_003", Run("click SpriteRight"));
			Assert.Equal("SL2", Application.loadedLevelName);
			Assert.True(Find("SpriteLeft").activeSelf);
			Run("click SpriteLeft");
			Assert.Equal("AL1", Application.loadedLevelName);
			Run("load SL14");
			Assert.False(Find("SpriteRight").activeSelf);
			Run("click SpriteMenu");
			Assert.True(Find("PanelSetting").activeSelf);
			// Going home also closes the settings panel and hides the bar.
			Assert.Contains("[audio] An_004", Run("click SpriteHome"));
			Assert.Equal("Home", Application.loadedLevelName);
			Assert.False(Find("PanelSetting").activeSelf);
			Assert.False(Find("PanelUI").activeSelf);
		}

		[Fact]
		public void SettingsPanelKeepsTheChosenModeCallsTheLinksAndCloses()
		{
			Run("load AL1\nclick SpriteMenu");
			Assert.Contains("Read >= 1", Run("click ReadMethods/Container1"));
			// Clicking the mode that is already chosen prints no change.
			Assert.DoesNotContain("Read >=", Run("click ReadMethods/Container1"));
			Assert.Contains("Select >= 1", Run("click Content/Container1"));
			foreach (var link in new[] { "Email", "Evaluation", "Share_G", "Share_F", "Share_T" }) {
				var output = Run("click Link/" + link);
				Assert.Contains("Click " + link, output);
				Assert.Contains("[sdk]", output);
			}
			Run("click SpriteHomeBack");
			Assert.False(Find("PanelSetting").activeSelf);
			// The choice stays in the config singleton after the panel closes.
			Assert.Equal(1, IWGameConfig.Singleton.GameReadConfig);
		}

		[Fact]
		public void GamesGetTheirMusicAndStoryPagesNone()
		{
			var output = Run("load GL11");
			// GL11 starts An_155 on the sound object. After story page SL2 loads, none of that
			// object's sources is still playing the clip.
			Assert.Contains("[audio] An_155", output);
			Assert.True(SCSound.Single.GetComponents<AudioSource>().Length > 0);
			Run("load SL2\nwait 0.5");
			foreach (var source in SCSound.Single.GetComponents<AudioSource>()) {
				Assert.False(source.isPlaying && source.clip != null && source.clip.name == "An_155");
			}
		}

		[Fact]
		public void StoryPagesAreReadAloudOneClipAfterAnotherThenAnnounceTheEnd()
		{
			int ends = 0;
			IWGameEventMgr.Instance.AddListener(118, e => ends++);
			// The first narration clip prints within 1.5 s and the second only after 1.6 s more.
			// The end event has not fired yet, and it fires exactly once within the next 2 s.
			var output = Run("load SL2\nwait 1.5");
			Assert.Contains("[audio] Read_SL2_EN_1", output);
			Assert.DoesNotContain("Read_SL2_EN_2", output);
			Assert.Contains("[audio] Read_SL2_EN_2", Run("wait 1.6"));
			Assert.Equal(0, ends);
			Run("wait 2");
			Assert.Equal(1, ends);
		}

		[Fact]
		public void StartButtonOpensTheBookAndTheMenuCuesTheParentsPanel()
		{
			Assert.Contains("[audio] An_001", Run("click SpriteStart"));
			Assert.Equal("AL1", Application.loadedLevelName);
			// The start button is gone once the book's first page has loaded.
			Assert.Null(AntHost.CommandLoop.Find("SpriteStart"));
			Assert.Contains("[audio] An_002", Run("click SpriteMenu"));
			// The back button is hidden on AL1, so a click on it is reported instead of run.
			Assert.Contains("is hidden", Run("click SpriteLeft"));
			Run("click SpriteHome\nwait 0.5");
			// After going home and waiting 0.5 s, the start button opens the book again.
			Assert.Contains("[audio] An_001", Run("click SpriteStart"));
		}

		[Fact]
		public void PausingTheAppPausesAllAudioAndStopsTheGames()
		{
			Assert.Equal("Ant", AntManager.Instance.GameApplicationName());
			Assert.Equal(new[] { "English", "Chinese" }, AntManager.Instance.GameLanguage());
			// G4 runs for 4 s before the pause. While paused, PlayerWife does not move over 2 s of
			// waits, and after resuming it moves.
			Run("load G4\nwait 4\npause on");
			Assert.True(AudioListener.pause);
			float x = Find("PlayerWife").transform.position.x;
			Run("wait 2");
			Assert.Equal(x, Find("PlayerWife").transform.position.x);
			Run("pause off\nwait 2");
			Assert.False(AudioListener.pause);
			Assert.NotEqual(x, Find("PlayerWife").transform.position.x);
		}
	}
}
