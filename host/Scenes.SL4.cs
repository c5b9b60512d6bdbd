// Book page 4: the tree sparkles where it is tapped, the flying ants fly, and tapped things fall and come back.
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		static void BuildSL4()
		{
			var s = new SceneKit();
			s.MainCamera();

			// The tree's effect prefab: active under an inactive holder, so a copy comes out active.
			var prefabs = s.Template("Prefabs");
			var effect = SceneKit.Child(prefabs, "SL04_TreeEffect");
			SceneKit.Sprite(effect, 0.6f, 0.6f);

			SceneKit.Add<SL4Manager>(s.Root("SL4Manager")).m_TreeEffect = effect;

			var tree = s.Root("SL04_Tree", -3f, 0.8f);
			SceneKit.Sprite(tree, 3f, 3.8f, collider: true);
			SceneKit.Add<SL4Tree>(tree);

			// The flying ants: the plain one, the male and the female share one behaviour.
			Flyer<SL4Ant>(s, "SL04_Ant", 0.3f, 2.6f);
			Flyer<SL4Male>(s, "SL04_Male", 2.2f, 2.9f);
			Flyer<SL4Female>(s, "SL04_Female", 4f, 2.4f);

			// The things that fall when tapped: each rests on a Rigidbody2D without gravity. The last is an ant whose
			// own animation pauses while it falls (SL4Other, with the empty second layer it starts on).
			var foll = s.Root("SL04_Foll");
			var items = new Transform[3];
			for (int i = 0; i < items.Length; i++) {
				var item = SceneKit.Child(foll, "SL04_Foll0" + (i + 1), 0.3f + 1.9f * i, 0.4f);
				SceneKit.Sprite(item, 0.7f, 0.6f, collider: true);
				SceneKit.Add<Rigidbody2D>(item).gravityScale = 0f;
				items[i] = item.transform;
			}
			var other = items[2].gameObject;
			var anim = SceneKit.Anim(other, ("idle", 2f, true, null));
			anim.AddState("Empty", 1f, true, null, 1);
			SceneKit.Add<SL4Other>(other).mAnim = anim;
			SceneKit.Add<SL4Foll>(foll).m_AllFolls = items;
			s.Done();
		}

		static void Flyer<T>(SceneKit s, string name, float x, float y) where T : SL4Ant
		{
			var go = s.Root(name, x, y);
			SceneKit.Sprite(go, 1f, 0.8f, collider: true);
			SceneKit.Add<T>(go);
			SceneKit.Anim(go, ("idle", 2f, true, null), ("run", 2f, false, "idle"));
		}
	}
}
