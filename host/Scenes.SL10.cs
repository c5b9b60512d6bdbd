// Book page 10: two ants fight; tapping either starts both with one sound, and ant B's shadow follows its head.
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		static void BuildSL10()
		{
			var s = new SceneKit();
			s.MainCamera();

			var antA = s.Root("SL10_AntA", -2f, -0.5f);
			SceneKit.Sprite(antA, 2.2f, 1.4f, collider: true);
			SceneKit.Add<SL10_AntA>(antA);
			SceneKit.Anim(antA, ("idle", 2f, true, null), ("run", 1.5f, false, "idle"));

			// Ant B's head is found by name (m_Head left empty); its run clip swings the head from local x 0.5 to -2
			// and back, and the shadow on the ground follows it.
			var antB = s.Root("SL10_AntB", 2f, -0.5f);
			SceneKit.Sprite(antB, 2.2f, 1.4f, collider: true);
			var b = SceneKit.Add<SL10_AntB>(antB);
			var animB = SceneKit.Anim(antB, ("idle", 2f, true, null), ("run", 1.5f, false, "idle"));
			var head = SceneKit.Child(antB, "SL10_AntHead", 0.5f, 0.2f);
			SceneKit.Sprite(head, 0.6f, 0.6f);
			var clip = SceneKit.Add<HeadClip>(antB);
			clip.anim = animB;
			clip.head = head.transform;
			var shadow = s.Root("SL10_Shadow", 2f, -1.4f);
			SceneKit.Sprite(shadow, 2f, 0.3f);
			b.m_Shadow = shadow.transform;

			var manager = s.Root("SL10Manager");
			var m = SceneKit.Add<SL10Manager>(manager);
			m.m_AntA = antA.GetComponent<SL10_AntA>();
			m.m_AntB = b;
			s.Done();
		}
	}
}
