using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using AntHost;
using UnityEngine;
using Xunit;

namespace Ant.Tests
{
	public class JigsawTests : HostTest
	{
		// The layout that came in (at the origin) once its pieces have flown in, and its pieces.
		int Start(out List<GameObject> pieces)
		{
			// A fixed deal, so a run can be repeated (any deal plays the same way).
			UnityEngine.Random.seed = 7;
			Run("load Game02\nwait 2.5");
			int k = Enumerable.Range(0, Scenes.Game02Grids.Length).Single(i => Find("G2_Layout" + i).transform.position == Vector3.zero);
			pieces = Find("G2_Layout" + k).GetComponent<BlockManager>().m_Blocks;
			Assert.All(pieces, p => Assert.Equal("Block:Idle", Inspect.CurrentState(p)));
			return k;
		}

		// The piece on top of the others (a press at its centre takes it).
		static GameObject Top(IEnumerable<GameObject> pieces)
		{
			return pieces.OrderBy(p => p.transform.position.z).First();
		}

		string Drag(GameObject piece, Vector3 to)
		{
			var p = piece.transform.position;
			return Run(string.Format(CultureInfo.InvariantCulture, "drag {0} {1} {2} {3} 0.5\nwait 0.5", p.x, p.y, to.x, to.y));
		}

		// Drags the top piece home until `keep` are left; returns what was printed.
		string PlaceAllBut(int k, List<GameObject> pieces, int keep, List<GameObject> left)
		{
			string said = "";
			while (left.Count > keep) {
				var piece = Top(left);
				var home = Scenes.Game02Home(k, pieces.IndexOf(piece));
				said += Drag(piece, home);
				Assert.Equal("Block:CCBaseState", Inspect.CurrentState(piece));
				Assert.Equal(home, piece.transform.position);
				Assert.False(piece.GetComponent<Block>().SCollider2D.enabled);
				left.Remove(piece);
			}
			return said;
		}

		[Fact]
		public void DraggingEveryPieceHomeCompletesTheLayoutAndTheNextComesIn()
		{
			int k = Start(out var pieces);
			string said = PlaceAllBut(k, pieces, 0, new List<GameObject>(pieces));
			Assert.Equal(pieces.Count, Regex.Matches(said, @"\[audio\] An_045\n\[audio\] An_047").Count);
			Assert.Contains("完成拼图", said);
			Assert.Contains("[audio] An_048", said);
			Assert.DoesNotContain("[celebration]", said);

			Run("wait 4");
			Assert.Equal(10f, Find("G2_Layout" + k).transform.position.y);
			Assert.Single(Enumerable.Range(0, Scenes.Game02Grids.Length), i => Find("G2_Layout" + i).transform.position == Vector3.zero);
		}

		[Fact]
		public void APieceDroppedAwayFromHomeStaysThereUncountedAndCanBeTakenAgain()
		{
			int k = Start(out var pieces);
			var left = new List<GameObject>(pieces);
			PlaceAllBut(k, pieces, 1, left);
			var piece = left[0];
			var home = Scenes.Game02Home(k, pieces.IndexOf(piece));
			// Dropped a unit further out, so the drag never passes near home (which would snap it there).
			var start = piece.transform.position;
			var away = start + (start - home).normalized;
			away = new Vector3(Mathf.Clamp(away.x, -4.9f, 4.9f), Mathf.Clamp(away.y, -3.6f, 3.6f), 0f);
			var said = Drag(piece, away);
			Assert.Contains("[audio] An_045", said);
			Assert.DoesNotContain("An_047", said);
			Assert.DoesNotContain("完成拼图", said);
			Assert.Equal("Block:Idle", Inspect.CurrentState(piece));
			Assert.True(Vector2.Distance(piece.transform.position, away) < 0.01f);
			Assert.True(piece.GetComponent<Block>().SCollider2D.enabled);

			said = Drag(piece, home);
			Assert.Contains("[audio] An_047", said);
			Assert.Equal(home, piece.transform.position);
			Assert.Contains("完成拼图", said);
		}
	}
}
