// Book page 6: the adult feeds the baby, which follows 0.15 s later; the larva, pupa and young ant sound by
// name.
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		static void BuildSL6()
		{
			var s = new SceneKit();
			s.MainCamera();
			var manager = SceneKit.Add<SL6Manager>(s.Root("SL6Manager"));

			var ant = s.Root("SL06_Ant", -1.5f, 0.6f);
			SceneKit.Sprite(ant, 2f, 1.4f, collider: true);
			SceneKit.Anim(ant, ("idle", 2f, true, null), ("run", 2f, false, "idle"));
			manager.m_Ant = SceneKit.Add<SL6Ant>(ant);

			var baby = s.Root("SL06_Baby", 1f, 0.3f);
			SceneKit.Sprite(baby, 1.2f, 0.8f, collider: true);
			SceneKit.Anim(baby, ("idle", 2f, true, null), ("run", 2f, false, "idle"));
			manager.m_Baby = SceneKit.Add<SL6Baby>(baby);

			// SL6Click picks its sound by these names.
			float x = -3f;
			foreach (var name in new[] { "SL06_LarvaA", "SL06_AntPupa", "SL06_AntInsect" }) {
				var go = s.Root(name, x, -1.7f);
				SceneKit.Sprite(go, 1.2f, 0.7f, collider: true);
				SceneKit.Anim(go, ("idle", 2f, true, null), ("run", 1f, false, "idle"));
				SceneKit.Add<SL6Click>(go);
				x += 3f;
			}
			s.Done();
		}
	}
}
