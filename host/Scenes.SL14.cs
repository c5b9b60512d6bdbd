// Book page 14: an ant eats the mushroom, which grows back; an ant milks the aphid, which blows a bubble; a mushroom
// to tap; the page's text picture in the book's language.
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		static void BuildSL14()
		{
			var s = new SceneKit();
			s.MainCamera();

			// The bubble effect the aphid copies: under "__", a holder kept out of the camera's view.
			var holder = s.Root("__", -20f, 0f);
			SceneKit.Sprite(SceneKit.Child(holder, "SL14_FX"), 0.8f, 0.8f);

			var aphid = s.Root("SL14_Aphid", -2.8f, 0.4f);
			SceneKit.Sprite(aphid, 1.2f, 0.9f, collider: true);
			var a = SceneKit.Add<SL14_Aphid>(aphid);
			SceneKit.Anim(aphid, ("idle", 2f, true, null), ("run", 1.5f, false, "idle"));

			var antB = s.Root("SL14_AntB", -0.9f, 0f);
			SceneKit.Sprite(antB, 1.4f, 0.8f, collider: true);
			SceneKit.Add<SL14_AntB>(antB).m_Aphid = a;
			SceneKit.Anim(antB, ("idle", 2f, true, null), ("run", 1.5f, false, "idle"));

			// The mushroom: its picture is the child "SL14_MushFood", hidden while eaten.
			var food = s.Root("SL14_FoodMush", 3f, -1.6f);
			SceneKit.Box(food).size = new Vector2(1.2f, 1.2f);
			var f = SceneKit.Add<SL14_FoodMush>(food);
			f.game = SceneKit.Child(food, "SL14_MushFood");
			SceneKit.Sprite(f.game, 1.2f, 1.2f);
			SceneKit.Anim(food, ("idle", 2f, true, null), ("run", 1f, false, "idle"), ("growth", 1f, false, "idle"));

			var antA = s.Root("SL14_AntA", 1.2f, -1.8f);
			SceneKit.Sprite(antA, 1.6f, 0.9f, collider: true);
			SceneKit.Add<SL14_AntA>(antA).m_Food = f;
			SceneKit.Anim(antA, ("idle", 2f, true, null), ("run", 2f, false, "idle"));

			var mush = s.Root("SL14_Mush", 3.8f, 1.5f);
			SceneKit.Sprite(mush, 1f, 1.2f, collider: true);
			SceneKit.Add<SL14_Mush>(mush);
			SceneKit.Anim(mush, ("idle", 2f, true, null), ("run", 1f, false, "idle"));

			// The page's text as a picture, one per language: 0 English, 1 the other.
			var text = s.Root("L14Texture", 0f, 3.1f);
			var t = SceneKit.Add<L14Texture>(text);
			t.text = SceneKit.Sprite(text, 6f, 1f);
			t.sprites = new[] { Sprite.Create("SL14_Text_English", 6f, 1f), Sprite.Create("SL14_Text_Chinese", 6f, 1f) };
			s.Done();
		}
	}
}
