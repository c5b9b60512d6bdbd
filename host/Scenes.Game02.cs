// Game02, the jigsaw: one BlockManager per layout (its pieces at their solved places), the board, the sweep
// effect and the game's manager. Every BlockManager is made before Game02Mgr, so their Starts run first
// (Game02Mgr.Start deals a layout at once and needs its pieces already made into Blocks).
using System.Collections.Generic;
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		// The picture fills the box the scatter keeps clear (±2.83 x ±1.98). Each layout cuts it into a grid
		// (columns, rows); piece i's solved place is Game02Home(layout, i).
		public static readonly int[][] Game02Grids = { new[] { 2, 2 }, new[] { 3, 2 }, new[] { 2, 3 } };
		const float PictureW = 5.66f, PictureH = 3.96f;

		public static Vector3 Game02Home(int layout, int piece)
		{
			int cols = Game02Grids[layout][0], rows = Game02Grids[layout][1];
			float w = PictureW / cols, h = PictureH / rows;
			return new Vector3(-PictureW / 2 + w * (piece % cols + 0.5f), PictureH / 2 - h * (piece / cols + 0.5f), 0f);
		}

		static void BuildGame02()
		{
			var s = new SceneKit();
			s.MainCamera();
			SceneKit.Sprite(s.Root("G2_Background", 0f, 0f, 2f), 10.24f, 7.68f);
			SceneKit.Sprite(s.Root("G2_Board", 0f, 0f, 1f), PictureW + 0.2f, PictureH + 0.2f);

			// Layouts wait off screen, where OnExitSelf puts a finished one; OnEnterSelf brings one to the origin.
			var layouts = new List<BlockManager>();
			int most = 0;
			for (int k = 0; k < Game02Grids.Length; k++) {
				var root = s.Root("G2_Layout" + k, 0f, 10f);
				var mgr = root.AddComponent<BlockManager>();
				mgr.m_Blocks = new List<GameObject>();
				int cols = Game02Grids[k][0], rows = Game02Grids[k][1];
				for (int i = 0; i < cols * rows; i++) {
					var home = Game02Home(k, i);
					var piece = SceneKit.Child(root, "Piece" + i, home.x, home.y);
					SceneKit.Sprite(piece, PictureW / cols, PictureH / rows);
					mgr.m_Blocks.Add(piece);
				}
				most = Mathf.Max(most, cols * rows);
				layouts.Add(mgr);
			}

			var fx = s.Root("G2Effect", -6f, 4.5f, -5f);
			fx.AddComponent<ParticleSystem>();
			var effect = fx.AddComponent<G2Effect>();
			// Offsets along the screen diagonal: from just before the top-left corner to past the bottom-right.
			effect.m_left = -2f;
			effect.m_right = 18f;

			var game = s.Root("Game02Mgr").AddComponent<Game02Mgr>();
			game.m_BlockManager = layouts;
			// Piece i's shadow, whatever the layout.
			game.m_TextureBg = new Texture2D[most];
			for (int i = 0; i < most; i++) {
				game.m_TextureBg[i] = new Texture2D(190, 132) { name = "G2_shadow" + i };
			}
			game.m_G2Effect = effect;
			s.Done();
		}
	}
}
