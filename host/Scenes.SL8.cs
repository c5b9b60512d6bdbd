// Book page 8: a worker carries food along "SL8PlayerPath" to the store and comes back; the soldier runs when
// tapped.
using System.Collections.Generic;
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		static void BuildSL8()
		{
			var s = new SceneKit();
			s.MainCamera();

			// From where the worker stands down to the store.
			var path = SceneKit.Add<iTweenPath>(s.Root("SL8PlayerPath"));
			path.pathName = "SL8PlayerPath";
			path.nodes = new List<Vector3> {
				new Vector3(-3.5f, 1.6f, 0f), new Vector3(-1.5f, 0.6f, 0f), new Vector3(0.5f, 1f, 0f), new Vector3(3f, 0.2f, 0f)
			};

			// The worker; child 0 is the food it carries.
			var worker = s.Root("SL08_AntA", -3.5f, 1.6f);
			SceneKit.Sprite(worker, 1.6f, 1f, collider: true);
			SceneKit.Add<SL8Player>(worker);
			SceneKit.Sprite(SceneKit.Child(worker, "SL08_Food", 0.8f, 0.1f), 0.5f, 0.4f);

			var soldier = s.Root("SL08_AntB", 2.8f, -1.4f);
			SceneKit.Sprite(soldier, 2f, 1.2f, collider: true);
			SceneKit.Anim(soldier, ("idle", 2f, true, null), ("run", 1.5f, false, "idle"));
			SceneKit.Add<SL08_AntB>(soldier);
			s.Done();
		}
	}
}
