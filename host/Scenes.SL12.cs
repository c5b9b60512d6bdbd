// Book page 12: a tapped ant walks the "gohome" path, talks with the other ant and walks back; tapping the hole
// sends the creatures in it out for a peek.
using System.Collections.Generic;
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		static void BuildSL12()
		{
			var s = new SceneKit();
			s.MainCamera();

			var path = SceneKit.Add<iTweenPath>(s.Root("gohome"));
			path.pathName = "gohome";
			path.nodes = new List<Vector3> { new Vector3(-4f, -2.2f, 0f), new Vector3(-2.5f, -1.4f, 0f),
				new Vector3(-0.8f, -1.8f, 0f), new Vector3(0.6f, -1.2f, 0f) };

			// The walker starts on the path's first node; the ant it meets stands past the path's end and is not
			// tappable itself (no collider).
			var walker = Ant12(s, "SL12_AntA", -4f, -2.2f);
			SceneKit.Box(walker.gameObject);
			var other = Ant12(s, "SL12_AntB", 1.9f, -1.2f);
			other.transform.localEulerAngles = new Vector3(0f, 0f, 180f);

			// The hole and the two creatures in it, placed where they peek out to; each starts half a unit back
			// along its own x, inside the hole.
			var hole = s.Root("SL12_DongKou", 2.8f, 1.6f);
			SceneKit.Sprite(hole, 1.6f, 1.2f, collider: true);
			SceneKit.Add<SL12_ClickDongKou>(hole);
			var hides = new List<SL12_Hamster>();
			foreach (var (name, x, angle) in new[] { ("SL12_HamsterA", 2.3f, 180f), ("SL12_HamsterB", 3.3f, 0f) }) {
				var go = s.Root(name, x, 1.6f);
				go.transform.localEulerAngles = new Vector3(0f, 0f, angle);
				SceneKit.Sprite(go, 0.6f, 0.5f);
				var h = SceneKit.Add<SL12_Hamster>(go);
				h.mAnimator = WalkActStand(go);
				hides.Add(h);
			}

			var m = SceneKit.Add<SL12_Manager>(s.Root("SL12_Manager"));
			m.m_CurrentPlayer = walker;
			m.m_OtherPlayer = other;
			m.m_Hides = hides;
			s.Done();
		}

		static SL12_Ant Ant12(SceneKit s, string name, float x, float y)
		{
			var go = s.Root(name, x, y);
			SceneKit.Sprite(go, 1.2f, 0.6f);
			var ant = SceneKit.Add<SL12_Ant>(go);
			ant.mAnimator = WalkActStand(go);
			return ant;
		}

		// The three SL12_AntA_* clips the ants and the creatures share; the controller returns from the action to
		// standing (the creatures never ask for it).
		static Animator WalkActStand(GameObject go)
		{
			return SceneKit.Anim(go, ("SL12_AntA_Standby", 2f, true, null), ("SL12_AntA_Walk", 0.5f, true, null),
				("SL12_AntA_Action", 1f, false, "SL12_AntA_Standby"));
		}
	}
}
