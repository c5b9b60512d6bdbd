// Game 12, follow the path: a guide ant walks a path on a 7x12 grid and the player taps the same tiles.
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		static void BuildGL12()
		{
			var s = new SceneKit();
			s.MainCamera();
			SceneKit.Add<GL12Manager>(s.Root("GL12Manager"));

			// The tile prefab: its sprites are the plain tile, the lit one (the path shown) and the stepped one. It sits
			// active under an inactive holder, so a copy comes out active.
			var prefabs = s.Template("Prefabs");
			var tile = SceneKit.Child(prefabs, "Block");
			var block = SceneKit.Add<GL12Block>(tile);
			block.mRender = SceneKit.Sprite(tile, 0.56f, 0.56f);
			block.m_Sprites = new[] { UnityEngine.Sprite.Create("tile", 0.56f, 0.56f), UnityEngine.Sprite.Create("tile_lit", 0.56f, 0.56f),
				UnityEngine.Sprite.Create("tile_step", 0.56f, 0.56f) };
			block.mRender.sprite = block.m_Sprites[0];
			block.m_ShowCurve = GL12Pop();

			var res = SceneKit.Add<GL12Resource>(s.Root("GL12Resource"));
			res.mMap = s.Root("Map").transform;
			res.m_IClass = block;
			// The foods at the ends of paths A and B, hidden until shown.
			res.m_TwoFoods = new[] { GL12MakeFood(s, "FoodSugar", GL12Food.FoodType.SUGGER), GL12MakeFood(s, "FoodFruit", GL12Food.FoodType.FRUIT) };
			res.m_AI = GL12Ant<GL12AI>(s, "GL12AI");
			res.m_Player = GL12Ant<GL12Player>(s, "GL12Player");
			// The nest on cell (3, 5), where the paths begin; the ants go into it 0.2 below its centre.
			var hole = s.Root("GL12Hole", -0.28f, -0.03f, -0.5f, active: false);
			SceneKit.Sprite(hole, 0.7f, 0.5f);
			res.m_Hole = SceneKit.Add<GL12Hole>(hole);

			// The pair that carries the food home: the ant, its partner and the food between them.
			var pair = GL12Ant<GL12Together>(s, "GL12Together");
			var partner = SceneKit.Child(pair.gameObject, "Partner", 0.3f, 0f);
			SceneKit.Sprite(partner, 0.5f, 0.4f);
			pair.m_otherAnimator = SceneKit.Anim(partner, ("idle", 1f, true, null), ("run", 0.5f, true, null));
			var food = SceneKit.Child(pair.gameObject, "Food", 0.15f, 0.25f);
			pair.m_FoodRender = SceneKit.Sprite(food, 0.3f, 0.3f);
			pair.m_Food = new[] { UnityEngine.Sprite.Create("sugar", 0.3f, 0.3f), UnityEngine.Sprite.Create("fruit", 0.3f, 0.3f) };
			pair.mCurver = GL12Pop();
			res.m_Together = pair;

			// The closing scene: a boy and a girl ant, popped in at the bottom of the screen. Active from the start, at
			// scale 0 until then.
			var end = s.Root("GL12LevelEffect", 0f, -3.2f, -2f);
			end.transform.localScale = Vector3.zero;
			var effect = SceneKit.Add<GL12LevelEffect>(end);
			effect.mCurver = GL12Pop();
			effect.mBoy = GL12Dancer(end, "Boy", -0.6f);
			effect.mGirl = GL12Dancer(end, "Girl", 0.6f);
			s.Done();
		}

		// Pop-in: from nothing, a little past full size, then full size.
		static AnimationCurve GL12Pop()
		{
			return new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.7f, 1.15f), new Keyframe(1f, 1f));
		}

		static GL12Food GL12MakeFood(SceneKit s, string name, GL12Food.FoodType type)
		{
			var go = s.Root(name, 0f, 0f, -1f, active: false);
			SceneKit.Sprite(go, 0.5f, 0.5f);
			var f = SceneKit.Add<GL12Food>(go);
			f.m_Type = type;
			f.mCurver = GL12Pop();
			return f;
		}

		// An ant, hidden until shown; its picture is a child, which the fades reach.
		static T GL12Ant<T>(SceneKit s, string name) where T : GL12Role
		{
			var go = s.Root(name, 0f, 0f, -1.5f, active: false);
			SceneKit.Sprite(SceneKit.Child(go, "Body"), 0.5f, 0.4f);
			var role = SceneKit.Add<T>(go);
			role.mSelfAnimator = SceneKit.Anim(go, ("idle", 1f, true, null), ("run", 0.5f, true, null));
			return role;
		}

		static Animator GL12Dancer(GameObject parent, string name, float x)
		{
			var go = SceneKit.Child(parent, name, x, 0f);
			SceneKit.Sprite(go, 0.8f, 1f);
			return SceneKit.Anim(go, ("idle", 2f, true, null), ("run", 1f, true, null));
		}
	}
}
