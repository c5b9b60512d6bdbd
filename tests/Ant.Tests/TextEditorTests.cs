using System.Reflection;
using UnityEngine;
using Xunit;

namespace Ant.Tests
{
	// The text-layout editor on the home level: labels take taps until a window's screen is up, keys N and C.
	public class TextEditorTests : HostTest
	{
		public TextEditorTests()
		{
			// The config is read once per run of the app: start from the home level's own labels.
			typeof(IWFontConfig).GetField("m_Singleton", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			Restart();
		}

		static bool Outline(string label) { return Find("PanelText/" + label + "/Line").activeSelf; }

		[Fact]
		public void TapSelectsDoubleTapOpensTheWindowNAddsALabelAndCClears()
		{
			Assert.Contains("NGUI Click Label >= home_tip", Run("tap 0 2.5\nwait 0.5\ntap 0 -1.8"));
			Assert.True(Outline("home_tip"));
			Assert.False(Outline("home_title"));

			Run("wait 0.5\ntap 0 2.5\ntap 0 2.5");
			Assert.True(Find("PanelText/Container").activeSelf);
			Assert.DoesNotContain("Label >= home_tip", Run("wait 0.5\ntap 0 -1.8"));
			Assert.True(Outline("home_title"));
			// The text window's pivot grid, bottom-right button (an IMGUI click at its screen point).
			Run("press 3.38 -0.56\nrelease");
			Assert.Equal(UIWidget.Pivot.BottomRight, Find("PanelText/home_title").GetComponent<UILabel>().pivot);
			Assert.Equal("BottomRight", IWFontConfig.Singleton.CurrentLevelLayout.levelTexts[0].pivot);

			Run("key N\nwait 0.1");
			Assert.Equal(3, IWFontConfig.Singleton.CurrentLevelLayout.levelTexts.Count);
			var added = Find("PanelText/c1_story0");
			Assert.Equal(Vector3.one, added.transform.localScale);

			Run("key C");
			Assert.False(Find("PanelText/Container").activeSelf);
			Assert.False(Outline("home_title"));
			Assert.Contains("NGUI Click Label >= c1_story0", Run("tap -0.5 0"));
			Assert.True(Outline("c1_story0"));
		}
	}
}
