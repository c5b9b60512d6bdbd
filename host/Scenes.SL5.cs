// Book page 5: the queen lays an egg at her run clip's mark, two larvae run when tapped.
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		static void BuildSL5()
		{
			var s = new SceneKit();
			s.MainCamera();

			// The egg prefab: kinematic until the manager lets it fall. It sits active under an inactive holder, so a
			// copy comes out active, as an instance of a prefab asset does.
			var prefabs = s.Template("Prefabs");
			var egg = SceneKit.Child(prefabs, "SL05_Egg");
			SceneKit.Sprite(egg, 0.3f, 0.4f);
			SceneKit.Add<Rigidbody2D>(egg).isKinematic = true;

			var manager = s.Root("SL5Manager");
			SceneKit.Add<SL5Manager>(manager).m_SL5Egg = egg;

			// The queen: her run clip lays the egg at 0.7 from child "p", at her tail.
			var queen = s.Root("SL05_Ant", 1.5f, 0.8f);
			SceneKit.Sprite(queen, 2.4f, 1.6f, collider: true);
			var ant = SceneKit.Add<SL5Ant>(queen);
			ant.mAnimator = SceneKit.Anim(queen, ("idle", 2f, true, null), ("run", 2f, false, "idle"));
			SceneKit.Child(queen, "p", -1.1f, -0.4f);

			// Larva A walks between its marks "p1" and "p2": its looping run clip calls OnMoveStep four times a cycle
			// and UpdateMoveDirection at its start, so it faces the way it goes.
			var larvaA = s.Root("SL05_LarvaA", -2.5f, -1.6f);
			SceneKit.Sprite(larvaA, 1.2f, 0.6f, collider: true);
			SceneKit.Add<SL05_LarvaA>(larvaA);
			var animA = SceneKit.Anim(larvaA, ("idle", 2f, true, null), ("run", 0.5f, true, null));
			animA.AddEvent("run", 0f, "UpdateMoveDirection");
			foreach (var t in new[] { 0f, 0.25f, 0.5f, 0.75f }) {
				animA.AddEvent("run", t, "OnMoveStep");
			}
			SceneKit.Child(larvaA, "p1", -1.5f, 0f);
			SceneKit.Child(larvaA, "p2", 1.5f, 0f);

			var larvaB = s.Root("SL05_LarvaB", 2.5f, -1.6f);
			SceneKit.Sprite(larvaB, 1.2f, 0.6f, collider: true);
			SceneKit.Add<SL05_LarvaB>(larvaB);
			SceneKit.Anim(larvaB, ("idle", 2f, true, null), ("run", 1.5f, false, "idle"));
			s.Done();
		}
	}
}
