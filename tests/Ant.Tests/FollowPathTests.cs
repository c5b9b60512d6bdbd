// Game 12, follow the path (host/Scenes.GL12.cs): the guide ant walks a path on the grid, the player taps the same
// tiles; both paths end the game with one celebration, a wrong tap drops everything and starts a new level.
using System.Globalization;
using System.Linq;
using System.Reflection;
using AntHost;
using UnityEngine;
using Xunit;

namespace Ant.Tests
{
	public class FollowPathTests : HostTest
	{
		static GL12Data Data {
			get { return (GL12Data)typeof(GL12Manager).GetField("m_Data", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(GL12Manager.Single); }
		}

		static string Cell(int row, int col)
		{
			var p = GL12Manager.Single.getPoint(row, col);
			return string.Format(CultureInfo.InvariantCulture, "{0} {1}", p.x, p.y);
		}

		static GL12Block[] Tiles { get { return Find("Map").GetComponentsInChildren<GL12Block>(); } }

		static string Look(int row, int col)
		{
			var p = GL12Manager.Single.getPoint(row, col);
			return Tiles.Single(t => (t.transform.position - p).magnitude < 0.01f).mRender.sprite.name;
		}

		static string Fsm(string name) { return Inspect.CurrentState(Find(name)); }

		// Frame by frame until the object's state is the one named (at most `seconds`).
		string Until(string name, string state, float seconds = 20f)
		{
			string output = "";
			for (int i = 0; i < seconds * 30 && Fsm(name) != state; i++) {
				output += Run("wait 0.03");
			}
			Assert.Equal(state, Fsm(name));
			return output;
		}

		// The guide walks the path, lighting it; then the player may tap.
		int[,] Watch()
		{
			Until("GL12AI", "GL12AI:AIGotoState");
			var path = Data.getCurrentPath();
			Until("GL12AI", "GL12AI:none");
			for (int i = 0; i < path.GetLength(0); i++) {
				Assert.Equal("tile_lit", Look(path[i, 0], path[i, 1]));
			}
			Until("GL12Player", "GL12Player:RunState");
			Run("wait 0.1");
			return path;
		}

		[Fact]
		public void FollowingBothPathsCarriesTheFoodHomeAndCelebratesOnce()
		{
			string output = Run("load GL12\nwait 1.3");
			int shown = Tiles.Length;
			Assert.InRange(shown, 1, 83);
			for (int round = 0; round < 2; round++) {
				var path = Watch();
				Assert.Equal(84, Tiles.Length);
				Assert.Equal(round, Data.CurrentPath);
				Assert.True(Find(round == 0 ? "FoodSugar" : "FoodFruit").activeSelf);
				for (int i = 1; i < path.GetLength(0); i++) {
					output += Run("tap " + Cell(path[i, 0], path[i, 1]) + "\nwait 0.7");
					Assert.Equal("tile_step", Look(path[i, 0], path[i, 1]));
				}
				Assert.False(Find("GL12Player").activeSelf);
				Assert.True(Find("GL12Together").activeSelf);
				output += Until("GL12Together", "GL12Together:GoToHole") + Run("wait 0.6");
				Assert.Equal("tile", Look(path[1, 0], path[1, 1]));
			}
			output += Run("wait 12");
			Assert.Equal(2, output.Split("[audio] An_112").Length - 1);
			Assert.Equal(2, output.Split("[audio] An_111").Length - 1);
			// The ant-appears cue, for the guide and the player on both paths.
			Assert.Equal(4, Count(Output, "[audio] An_109"));
			Assert.Contains("[audio] An_113", output);
			Assert.Single(output.Split('\n'), l => l.StartsWith("[celebration] GL12"));
			Assert.Single(output.Split('\n'), l => l == "[audio] An_049");
			Assert.Equal(1f, Find("GL12LevelEffect").transform.localScale.x, 2);
		}

		[Fact]
		public void AWrongTapDropsThePathAndStartsANewLevelWithCleanTiles()
		{
			Run("load GL12");
			var path = Watch();
			int r = path[0, 0], c = path[0, 1];
			// A tap in the sky, as far above the grid as the tile above the first lies below its top, is no tap on that tile.
			Assert.DoesNotContain("[audio] An_105", Run("tap " + Cell(-r, c) + "\nwait 0.7"));
			Assert.Equal("GL12Player:RunState", Fsm("GL12Player"));
			// A lit neighbour of the first tile that is not on the path (nor the nest's cell).
			var wrong = new[] { (r - 1, c), (r + 1, c), (r, c - 1), (r, c + 1) }.First(n => n != (3, 5)
				&& !Enumerable.Range(0, path.GetLength(0)).Any(i => path[i, 0] == n.Item1 && path[i, 1] == n.Item2));
			Assert.Equal("tile_lit", Look(wrong.Item1, wrong.Item2));
			string output = Run("tap " + Cell(wrong.Item1, wrong.Item2) + "\nwait 0.7");
			Assert.Contains("[audio] An_105", output);
			float food = Find("FoodSugar").transform.position.y, hole = Find("GL12Hole").transform.position.y;
			Run("wait 1");
			// The tiles, the food, the nest and both ants fall.
			Assert.All(Tiles, t => Assert.Equal("GL12Block:DownState", Inspect.CurrentState(t.gameObject)));
			Assert.True(Find("FoodSugar").transform.position.y < food - 2f);
			Assert.True(Find("GL12Hole").transform.position.y < hole - 2f);
			Assert.Equal("GL12Player:DownState", Fsm("GL12Player"));
			Assert.Equal("GL12AI:DownState", Fsm("GL12AI"));

			output = Run("wait 3.9");
			Assert.Contains("[audio] An_104", output);
			Assert.Equal(0, Data.CurrentPath);
			// The new level's grid is back in place, every tile plain: no trail, no lit neighbours.
			Assert.Equal(84, Tiles.Length);
			for (int i = 0; i < 7; i++) {
				for (int j = 0; j < 12; j++) {
					Assert.Equal("tile", Look(i, j));
				}
			}
			Assert.Equal(Vector3.zero, Find("GL12Player").transform.localEulerAngles);
			Watch();
		}
	}
}
