/*
 * Runs a piped script through a separate CommandLoop that writes to its own StringWriter, and
 * checks the printed level list, the bar's description and the report of an unknown command.
 */
using System.IO;
using AntHost;
using Xunit;

namespace Ant.Tests
{
	public class HostTests : HostTest
	{
		[Fact]
		public void PipedScriptListsLevelsShowsTheBarAndGoesOnAfterABadLine()
		{
			var output = new StringWriter();
			var loop = new CommandLoop(output);
			loop.Run(new StringReader("levels\nshow UI Root/PanelUI\nfly 1 2\nwait 2\nquit\nshow AntManager\n"));
			var text = output.ToString();
			Assert.Contains("AL1\nSL2\nGame02", text.Replace("\r", ""));
			Assert.Contains("PanelUI: active=no", text);
			Assert.Contains("children=[SpriteHome, SpriteMenu, SpriteLeft, SpriteRight]", text);
			Assert.Contains("? unknown command fly", text);
			// Nothing after quit runs, so this last show never prints.
			Assert.DoesNotContain("AntManager:", text);
		}
	}
}
