// Book page 9: the food is eaten in three taps and comes back after a wait; the parent ant runs when tapped.
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		static void BuildSL9()
		{
			var s = new SceneKit();
			s.MainCamera();

			var parent = s.Root("SL09_AntParent", -2.6f, 0.8f);
			SceneKit.Sprite(parent, 2.2f, 1.4f, collider: true);
			SceneKit.Anim(parent, ("idle", 2f, true, null), ("run", 1.5f, false, "idle"));
			SceneKit.Add<SL09_AntParent>(parent);

			// The food's "run" clip goes from whole to eaten; the script holds it still and scrubs it.
			var food = s.Root("SL09_Food", 2.6f, -1.2f);
			SceneKit.Sprite(food, 1.4f, 1f, collider: true);
			SceneKit.Anim(food, ("run", 1f, false, null));
			SceneKit.Add<SL09_Food>(food);
			s.Done();
		}
	}
}
