using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Ant.Tests
{
	// The cross-promotion panel on the home level: its buttons, and its update from the server's folder.
	public class HomeAdTests : HostTest
	{
		readonly string m_server = Path.Combine(Path.GetTempPath(), "ant-home-" + Guid.NewGuid().ToString("N"));

		// The update server: a folder on this machine holding version.json and the platform's bundle.
		void Serve(string versionJson)
		{
			Directory.CreateDirectory(Path.Combine(m_server, "Windows"));
			File.WriteAllText(Path.Combine(m_server, "Windows", "UIRoot.assetbundle"), "bundle");
			if (versionJson != null) {
				File.WriteAllText(Path.Combine(m_server, "version.json"), versionJson);
			}
			AssetbundleHelper.Baby2HomeUrl = "file://" + m_server + "/";
			// The first run (the base's) asked the shipped server already: this is a first run with this server.
			PlayerPrefs.DeleteAll();
		}

		[Fact]
		public void PanelButtonsShowTheAdOpenTheStoreCloseAndFollowTheLanguage()
		{
			Run("wait 1");
			Assert.True(Find("UIRoot/PanelHome").activeSelf);
			Assert.False(Find("UIRoot/PanelAd").activeSelf);
			Run("click UIRoot/PanelHome/btn_home");
			Assert.True(Find("UIRoot/PanelAd").activeSelf);
			Assert.True(Find("PanelAd/English").activeSelf);
			Assert.Contains("store", Run("click PanelAd/btn_down"));
			Localization.language = "Chinese";
			Run("wait 0.1");
			Assert.True(Find("PanelAd/Chinese").activeSelf);
			Assert.False(Find("PanelAd/English").activeSelf);
			Run("click PanelAd/btn_exit");
			Assert.False(Find("UIRoot/PanelAd").activeSelf);
		}

		[Fact]
		public void ANewerVersionIsDownloadedSavedAndShownWhenHomeLoadsAgainAndAfterARestart()
		{
			Serve("{\"version\": 3}");
			Restart();
			Run("wait 1");
			Assert.Equal(3, PlayerPrefs.GetInt("Baby2Home_Version", 0));
			Assert.Null(Find("UIRoot").transform.Find("Updated"));
			Run("load AL1\nwait 0.1");
			Assert.Equal(0, Find("Baby2HomeAd").transform.childCount);
			Run("click SpriteHome\nwait 1");
			Assert.NotNull(Find("Baby2HomeAd/UIRoot/Updated"));
			// A restart shows the cached update at once.
			Restart();
			Assert.NotNull(Find("Baby2HomeAd/UIRoot/Updated"));
		}

		[Fact]
		public void NothingIsFetchedBeforeTheIntervalAndAMissingVersionLeavesThePanel()
		{
			Serve("{\"version\": 3}");
			PlayerPrefs.SetInt("Baby2Home_UpdateDate", Environment.TickCount);
			Restart();
			Run("wait 1");
			Assert.Equal(0, PlayerPrefs.GetInt("Baby2Home_Version", 0));

			File.Delete(Path.Combine(m_server, "version.json"));
			int before = Environment.TickCount - 7000;
			PlayerPrefs.SetInt("Baby2Home_UpdateDate", before);
			Restart();
			Run("wait 1");
			Assert.NotEqual(before, PlayerPrefs.GetInt("Baby2Home_UpdateDate", 0));
			Assert.Equal(0, PlayerPrefs.GetInt("Baby2Home_Version", 0));
			Assert.True(Find("Baby2HomeAd/UIRoot/PanelHome").activeSelf);
		}

		public override void Dispose()
		{
			AssetbundleHelper.Baby2HomeUrl = null;
			if (Directory.Exists(m_server)) {
				Directory.Delete(m_server, true);
			}
			base.Dispose();
		}
	}
}
