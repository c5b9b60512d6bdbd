// Game 10, the ant fight: five drum taps in 4 s make the player's ant punch; the AI punches on a timer; power-ups
// fall from the top; whoever is pushed past ±1.4 falls into the water.
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		static void BuildGL10()
		{
			var s = new SceneKit();
			s.MainCamera();

			// The log over the water: its x is the score. The ants stand on it, A (the player) left, B (the AI) right.
			var fightGo = s.Root("GL10_Fight");
			var fight = SceneKit.Add<GL10_Fight>(fightGo);
			SceneKit.Sprite(SceneKit.Child(fightGo, "Log", 0f, -0.5f, 2f), 3f, 0.3f);
			var a = GL10Ant<GL10PlayerA>(fightGo, "GL10PlayerA", -0.6f, 0f, GL10Manager.ROLE_TYPE.PLAY, fight);
			var b = GL10Ant<GL10PlayerB>(fightGo, "GL10PlayerB", 0.6f, 1f, GL10Manager.ROLE_TYPE.AI, fight);
			fight.m_ReallyPlayAB = new GL10Player[] { a, b };

			// The drum: its own box takes the taps, the drum picture is a child (hidden outside the fight).
			// It jumps between the points of "GuPath" along the bottom of the screen.
			var drumGo = s.Root("GL10Input", 0f, -2f);
			SceneKit.Box(drumGo).size = new Vector2(1.2f, 1.2f);
			var drum = SceneKit.Add<GL10Input>(drumGo);
			drum.m_GuGameObject = SceneKit.Child(drumGo, "Gu");
			SceneKit.Sprite(drum.m_GuGameObject, 1.2f, 1.2f);
			var path = SceneKit.Add<iTweenPath>(s.Root("GuPath"));
			path.pathName = "GuPath";
			path.nodes.AddRange(new[] { new Vector3(-3.8f, -1.6f, 0f), new Vector3(-1.8f, -2.3f, 0f),
				new Vector3(1.8f, -2.3f, 0f), new Vector3(3.8f, -1.6f, 0f) });

			// The intro: "V" "S", then 3-2-1, then "G" "O", centred on the screen.
			var startGo = s.Root("GL10Start");
			var start = SceneKit.Add<GL10Start>(startGo);
			start.theSprite1 = SceneKit.Sprite(SceneKit.Child(startGo, "Sprite1", -0.65f, 0f), 1f, 1f);
			start.theSprite2 = SceneKit.Sprite(SceneKit.Child(startGo, "Sprite2", 0.65f, 0f), 1f, 1f);
			start.theSprite1.transform.localScale = start.theSprite2.transform.localScale = Vector3.zero;
			start.V = UnityEngine.Sprite.Create("GL10_V", 1f, 1f);
			start.S = UnityEngine.Sprite.Create("GL10_S", 1f, 1f);
			start.N1 = UnityEngine.Sprite.Create("GL10_3", 1f, 1f);
			start.N2 = UnityEngine.Sprite.Create("GL10_2", 1f, 1f);
			start.N3 = UnityEngine.Sprite.Create("GL10_1", 1f, 1f);
			start.G = UnityEngine.Sprite.Create("GL10_G", 1f, 1f);
			start.O = UnityEngine.Sprite.Create("GL10_O", 1f, 1f);
			start.VS = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.7f, 1.2f), new Keyframe(1f, 1f));
			start.Fade = AnimationCurve.Linear(0f, 0f, 1f, 1f);

			// The progress bar at the bottom: a marker between the two heads.
			var barGo = s.Root("GL10UIProgress", 0f, -3.2f, -1f);
			var bar = SceneKit.Add<GL10UIProgress>(barGo);
			SceneKit.Sprite(barGo, 6f, 0.15f);
			bar.m_Fight = fight;
			bar.m_Point = SceneKit.Child(barGo, "Point").transform;
			SceneKit.Sprite(bar.m_Point.gameObject, 0.3f, 0.3f);
			bar.A1 = SceneKit.Child(barGo, "A1", -3.4f, 0f, 0f, false);
			SceneKit.Sprite(bar.A1, 0.5f, 0.5f);
			bar.B1 = SceneKit.Child(barGo, "B1", 3.4f, 0f, 0f, false);
			SceneKit.Sprite(bar.B1, 0.5f, 0.5f);

			// The power-up overlays, [0] lightning, [1] poison, [2] strength: active templates kept above the view;
			// a copy goes under the same parent at the ants' height.
			var effectGo = s.Root("GL10_Effect");
			var effect = SceneKit.Add<GL10_Effect>(effectGo);
			effect.GL10Effects = new GameObject[3];
			string[] effectNames = { "GL10_effect_shandian", "GL10_effect_zhongdu", "GL10_effect_dali" };
			for (int i = 0; i < 3; i++) {
				effect.GL10Effects[i] = SceneKit.Child(effectGo, effectNames[i], 0f, 20f, 1f);
				SceneKit.Sprite(effect.GL10Effects[i], 2.5f, 1.5f);
			}

			// The effects GL10Manager copies: active templates under "__", out of sight.
			var res = s.Root("__", 0f, 30f);
			SceneKit.Sprite(SceneKit.Child(res, "GL10_papa"), 0.8f, 0.8f);
			SceneKit.Sprite(SceneKit.Child(res, "GL10_shuihua"), 1.5f, 1f);
			var bolt = SceneKit.Child(res, "GL10_shandian");
			SceneKit.Sprite(bolt, 1f, 3f);
			SceneKit.Anim(bolt, ("dle", 0.6f, false, null));

			// The prefabs sit active under an inactive holder, so a copy comes out active.
			var prefabs = s.Template("Prefabs");
			var numGo = SceneKit.Child(prefabs, "GL10Number");
			var number = SceneKit.Add<GL10Number>(numGo);
			number.SpRender = SceneKit.Sprite(numGo, 0.5f, 0.5f);
			// Indexed by the tap count 1..5; index 0 is never shown.
			number.m_Numbers = new Sprite[6];
			for (int i = 0; i < number.m_Numbers.Length; i++) {
				number.m_Numbers[i] = UnityEngine.Sprite.Create("GL10_num" + i, 0.5f, 0.5f);
			}

			var mgr = SceneKit.Add<GL10Manager>(s.Root("GL10Manager"));
			mgr.m_GL10Number = number;
			mgr.m_GL10Fight = fight;
			mgr.m_GL10Props = new[] {
				GL10PropTemplate(prefabs, "GL10Prop_Shandian", GL10Prop.PTOP_TYPE.T_Shandian),
				GL10PropTemplate(prefabs, "GL10Prop_Dumogu", GL10Prop.PTOP_TYPE.T_Dumogu),
				GL10PropTemplate(prefabs, "GL10Prop_Daliwan", GL10Prop.PTOP_TYPE.T_Daliwan) };

			// End of a round, in front of everything: the LOSE letters (waiting above the view), the win banner,
			// and a screen-wide collider for the replay tap, off until the letters are down.
			var endGo = s.Root("GL10_EndUIText", 0f, 0f, -5f);
			var end = SceneKit.Add<GL10_EndUIText>(endGo);
			var endBox = SceneKit.Box(endGo);
			endBox.size = new Vector2(10.24f, 7.68f);
			endBox.enabled = false;
			end.theCollider2D = endBox;
			var loseGo = SceneKit.Child(endGo, "GL10_Lose");
			var lose = SceneKit.Add<GL10_Lose>(loseGo);
			lose.Curver = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
			var letters = new GameObject[4];
			for (int i = 0; i < 4; i++) {
				letters[i] = SceneKit.Child(loseGo, "LOSE".Substring(i, 1), -1.5f + i, 4.5f, 0f, false);
				SceneKit.Sprite(letters[i], 0.9f, 1f);
			}
			lose.L = letters[0];
			lose.O = letters[1];
			lose.S = letters[2];
			lose.E = letters[3];
			end.m_Lose = lose;
			end.m_Win = SceneKit.Child(endGo, "Win", 0f, 1.5f, 0f, false);
			SceneKit.Sprite(end.m_Win, 5f, 1.5f);
			SceneKit.Anim(end.m_Win, ("run", 1.5f, false, null));

			// The win screen: a black cover and the ant that grows up from the bottom edge.
			var victoryGo = s.Root("GL10Victory", 0f, 0f, -6f);
			var victory = SceneKit.Add<GL10Victory>(victoryGo);
			victory.m_black = SceneKit.Child(victoryGo, "Black", 0f, 0f, 1f);
			SceneKit.Sprite(victory.m_black, 10.24f, 7.68f);
			victory.m_actor = SceneKit.Child(victoryGo, "Actor");
			SceneKit.Sprite(victory.m_actor, 3f, 4f);
			victory.m_actor.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
			victory.mCurver = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.8f, 1.1f), new Keyframe(1f, 1f));
			s.Done();
		}

		// An ant on the log: sprites Normal, Hit, Lose and two idle frames; no collider, taps go to the drum.
		static T GL10Ant<T>(GameObject fight, string name, float x, float z, GL10Manager.ROLE_TYPE role, GL10_Fight f) where T : GL10Player
		{
			var go = SceneKit.Child(fight, name, x, 0f, z);
			var ant = SceneKit.Add<T>(go);
			ant.mSpriteRender = SceneKit.Sprite(go, 1.2f, 1f);
			ant.Normals = new[] { UnityEngine.Sprite.Create(name + "_normal", 1.2f, 1f),
				UnityEngine.Sprite.Create(name + "_hit", 1.2f, 1f), UnityEngine.Sprite.Create(name + "_lose", 1.2f, 1f) };
			ant.IdleSprites = new[] { UnityEngine.Sprite.Create(name + "_idle0", 1.2f, 1f), UnityEngine.Sprite.Create(name + "_idle1", 1.2f, 1f) };
			ant.mRoleType = role;
			ant.m_Fight = f;
			return ant;
		}

		// A falling power-up: a bubble over the prize; a tap pops the bubble and plays the prize's "dle" reveal.
		static GL10Manager.PropClass GL10PropTemplate(GameObject prefabs, string name, GL10Prop.PTOP_TYPE type)
		{
			var go = SceneKit.Child(prefabs, name, 0f, 4.5f, -2f);
			SceneKit.Box(go).size = new Vector2(1.1f, 1.1f);
			var prop = SceneKit.Add<GL10Prop>(go);
			prop.mType = type;
			prop.m_Fuben = SceneKit.Child(go, "Fuben");
			SceneKit.Sprite(prop.m_Fuben, 1.1f, 1.1f);
			var prize = SceneKit.Child(go, "Prize", 0f, 0f, 0f, false);
			SceneKit.Sprite(prize, 0.8f, 0.8f);
			prop.m_ReallyAnimator = SceneKit.Anim(prize, ("dle", 0.5f, false, null));
			return new GL10Manager.PropClass { m_Type = type, m_Object = prop };
		}
	}
}
