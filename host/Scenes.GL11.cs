// Game 11, catch the sweets: an ant with a basket catches falling sweets and dodges bombs.
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		static void BuildGL11()
		{
			var s = new SceneKit();
			s.MainCamera();

			// The prefabs sit active under an inactive holder, so a copy comes out active. A prop falls at the
			// velocity the code gives it (gravity 0) and plays its "run" clip once it lands on the ground.
			var prefabs = s.Template("Prefabs");
			var sweets = new GL11Prop[2];
			for (int i = 0; i < sweets.Length; i++) {
				sweets[i] = MakeGL11Prop<GL11Sugar>(prefabs, "Sugar" + i);
			}
			var bomb = MakeGL11Prop<GL11Bomb>(prefabs, "Bomb");
			// The explosion: its clip ticks three times, blasts at 0.37 and removes the effect at its end.
			var blast = SceneKit.Child(prefabs, "BombEffect");
			SceneKit.Sprite(blast, 1.2f, 1.2f);
			var effect = SceneKit.Add<GL11BombEffect>(blast);
			effect.mSelfAnimator = SceneKit.Anim(blast, ("run", 1.5f, false, null));

			var manager = SceneKit.Add<GL11Manager>(s.Root("GL11Manager"));
			manager.m_TangGuos = sweets;
			manager.m_Bombs = new GL11Prop[] { bomb };
			manager.m_BombEffect = effect;

			// The catcher, dragged by its body (by its upper half: the shell's navigation bar covers the bottom of the
			// screen). The basket above its head has a bottom named "BecomeStatic", which takes the caught sweets as
			// children, and two walls named "Basket".
			var ant = s.Root("GL11Player", 0f, -2.6f);
			SceneKit.Sprite(ant, 1.2f, 1f, collider: true);
			var player = SceneKit.Add<GL11Player>(ant);
			player.mAnimtorSelf = SceneKit.Anim(ant, ("idle", 1f, true, null), ("run", 0.6f, true, null), ("bomb", 2f, false, "idle"));
			var bottom = SceneKit.Child(ant, "BecomeStatic", 0f, 0.6f);
			SceneKit.Box(bottom).size = new Vector2(1f, 0.2f);
			var left = SceneKit.Child(ant, "Basket", -0.6f, 0.85f);
			SceneKit.Box(left).size = new Vector2(0.1f, 0.5f);
			var right = SceneKit.Child(ant, "Basket", 0.6f, 0.85f);
			SceneKit.Box(right).size = new Vector2(0.1f, 0.5f);
			player.m_AllCollider2DS = new Collider2D[] { ant.GetComponent<Collider2D>(), bottom.GetComponent<Collider2D>(),
				left.GetComponent<Collider2D>(), right.GetComponent<Collider2D>() };

			var ground = s.Root("GroundCollision", 0f, -3.7f);
			SceneKit.Box(ground).size = new Vector2(11f, 0.3f);
			SceneKit.Add<GL11GroundCollision>(ground);

			// The counter "caught / wanted", two digits each.
			var board = s.Root("GL11Score", 0f, 3.3f);
			var score = SceneKit.Add<GL11Score>(board);
			score.Num1 = SceneKit.Sprite(SceneKit.Child(board, "Num1", -1.2f, 0f), 0.4f, 0.5f);
			score.Num0 = SceneKit.Sprite(SceneKit.Child(board, "Num0", -0.7f, 0f), 0.4f, 0.5f);
			score.Denominator1 = SceneKit.Sprite(SceneKit.Child(board, "Denominator1", 0.7f, 0f), 0.4f, 0.5f);
			score.Denominator0 = SceneKit.Sprite(SceneKit.Child(board, "Denominator0", 1.2f, 0f), 0.4f, 0.5f);
			score.m_NumSprite = new Sprite[10];
			score.m_DenSprite = new Sprite[10];
			for (int i = 0; i < 10; i++) {
				score.m_NumSprite[i] = UnityEngine.Sprite.Create("num" + i, 0.4f, 0.5f);
				score.m_DenSprite[i] = UnityEngine.Sprite.Create("den" + i, 0.4f, 0.5f);
			}

			// The closing pop-in: a mask over the screen and the ant scaled in along the curve. Active from the start.
			var end = s.Root("GL11GameCompleteEffect", 0f, 0f, -2f);
			var complete = SceneKit.Add<GL11GameCompleteEffect>(end);
			var mask = SceneKit.Child(end, "Mask", 0f, 0f, 0f, false);
			SceneKit.Sprite(mask, 10.24f, 7.68f);
			complete.m_Mask = mask;
			var role = SceneKit.Child(end, "Role");
			SceneKit.Sprite(role, 2f, 2f);
			role.transform.localScale = Vector3.zero;
			complete.m_Role = role.transform;
			complete.mCurver = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.7f, 1.2f), new Keyframe(1f, 1f));
			s.Done();
		}

		static T MakeGL11Prop<T>(GameObject prefabs, string name) where T : GL11Prop
		{
			var go = SceneKit.Child(prefabs, name);
			SceneKit.Sprite(go, 0.4f, 0.4f, collider: true);
			SceneKit.Add<Rigidbody2D>(go).gravityScale = 0f;
			SceneKit.Anim(go, ("idle", 1f, true, null), ("run", 0.5f, false, null));
			return SceneKit.Add<T>(go);
		}
	}
}
