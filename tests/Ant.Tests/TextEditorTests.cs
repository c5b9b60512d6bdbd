using System.IO;
using UnityEngine;
using Xunit;

namespace Ant.Tests
{
	// The text-layout editor on the home level: labels take taps until a window's screen is up, keys N and C, fields.
	public class TextEditorTests : HostTest
	{
		readonly string m_shipped;

		// The shipped layouts, put back after a test that saves.
		public TextEditorTests()
		{
			m_shipped = File.ReadAllText(IWFontConfig.FilePath);
		}

		public override void Dispose()
		{
			File.WriteAllText(IWFontConfig.FilePath, m_shipped);
			base.Dispose();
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

		[Fact]
		public void TheTextWindowsScrollbarAndFieldMoveAndRenameALabelAndTheSavedFileKeepsIt()
		{
			// Double tap on home_title, Px's scrollbar pulled to three quarters (449), the key field typed, then save.
			Run("tap 0 2.5\ntap 0 2.5\ndrag 2.88 1.59 3.33 1.59 0.5\npress 2.88 0.99\nrelease\ntype c1_story0\npress 3.98 -1.06\nrelease");
			Assert.Equal(449f, Find("PanelText/home_title").transform.localPosition.x);
			Assert.Contains("\"key\":\"c1_story0\",\"width\":400,\"height\":100,\"px\":449", File.ReadAllText(IWFontConfig.FilePath));
			Restart();
			Assert.Equal(449f, Find("PanelText/c1_story0").transform.localPosition.x);
		}
	}
}
