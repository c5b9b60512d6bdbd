/*
 * Exercises the IW event hub, the saved settings, the click-sound listener and the sound cues,
 * both directly and through the host. The settings are checked by building a new IWGameConfig over
 * the same preferences file, as a restart would do.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Ant.Tests
{
	// The IW services' rules: the event hub, the saved settings and the sound player.
	public class ServicesTests : HostTest
	{
		[Fact]
		public void BroadcastToleratesRemovalAndAdditionDuringItAndMissingParametersAreDefault()
		{
			var hub = IWGameEventMgr.Instance;
			var calls = new List<string>();
			IWGameEventMgr.VoidDelegate second = e => calls.Add("second");
			IWGameEventMgr.VoidDelegate late = e => calls.Add("late");
			// Declared before it is assigned, so that the lambda can name itself when it removes
			// its own registration.
			IWGameEventMgr.VoidDelegate first = null;
			first = e => {
				calls.Add("first " + e.GetParameter<int>(0) + " " + e.GetParameter<bool>(3));
				hub.RemoveListener(9001, first);
				hub.RemoveListener(9001, second);
				hub.AddListener(9001, late);
			};
			hub.AddListener(9001, first);
			hub.AddListener(9001, second);
			// In this broadcast, first removes both listeners and adds late. Second still runs in
			// this pass, while late runs only in the next broadcast. Parameter 3 was never passed,
			// so GetParameter gives false, the default.
			hub.Broadcast(9001, 7);
			hub.Broadcast(9001);
			hub.RemoveListener(9001, late);
			// Late has been removed, so this broadcast adds no call.
			hub.Broadcast(9001);
			Assert.Equal(new[] { "first 7 False", "second", "late" }, calls);
		}

		[Fact]
		public void DisabledClickSoundsPlayNothingThoughTheirHandlersWereWrapped()
		{
			Assert.Contains("[audio] An_003", Run("load AL1\nclick SpriteRight"));
			// With the listener component disabled, the button still loads the next level but
			// prints no cue.
			Find("AntManager").GetComponent<IWSoundListenerEvent>().enabled = false;
			var output = Run("click SpriteRight");
			Assert.Contains("LoadLevel Game02", output);
			Assert.DoesNotContain("[audio] An_003", output);
		}

		[Fact]
		public void SettingsChosenInThePanelComeBackAfterARestart()
		{
			Run("load AL1\nclick SpriteMenu\nclick ReadMethods/Container2\nclick Content/Container1\nclick CheckSound");
			Assert.True(SCSound.Single.pause);
			// The new config reads the same preferences file that the panel wrote to.
			PlayerPrefs.FilePath = PrefsPath;
			var restarted = new IWGameConfig();
			Assert.Equal(2, restarted.GameReadConfig);
			Assert.Equal(1, restarted.GameSelectConfig);
			Assert.False(restarted.GameIsSound);
			Assert.False(restarted.IsAutoReadBook());
		}

		[Fact]
		public void ACueGivenAnObjectLeavesItsClipOnThatObjectsAudioSource()
		{
			var ant = new GameObject("ant");
			IWSound.two_mayi_paxing(ant);
			// A cue given an object sets the clip on that object's audio source and leaves it
			// playing there. A cue without an object only prints.
			Assert.Equal("An_009", ant.audio.clip.name);
			Assert.True(ant.audio.isPlaying);
			IWSound.pingtu_qingzhu();
			Assert.Contains("[audio] An_049", Output);
		}
	}
}
