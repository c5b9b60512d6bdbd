// Book page 7: two soldiers fight, the shadow of the second follows its head; workers and a male ant run when
// tapped; eggs appear one by one.
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		// Stands for the curve of a fighter's run clip that moves its head (pages 7 and 10): local x goes out from 0.5
		// to -2 and back over the clip, after the animator's update as a clip's curve is applied; at rest it is 0.5.
		class HeadClip : MonoBehaviour
		{
			public Animator anim;
			public Transform head;

			void LateUpdate()
			{
				var info = anim.GetCurrentAnimatorStateInfo(0);
				float t = info.IsName("run") ? Mathf.Clamp01(info.normalizedTime) : 0f;
				var p = head.localPosition;
				p.x = 0.5f - 2.5f * Mathf.Sin(t * Mathf.PI);
				head.localPosition = p;
			}
		}

		static void BuildSL7()
		{
			var s = new SceneKit();
			s.MainCamera();
			var manager = SceneKit.Add<SL7_Manager>(s.Root("SL7_Manager"));

			var soldierA = s.Root("SL07_SoldierA", -3f, 1.2f);
			SceneKit.Sprite(soldierA, 2f, 1.2f, collider: true);
			SceneKit.Anim(soldierA, ("idle", 2f, true, null), ("run", 2f, false, "idle"));
			manager.m_AntA = SceneKit.Add<SL7_AntA>(soldierA);

			// The second soldier faces the first; its shadow is placed in world x from its head's local x.
			var soldierB = s.Root("SL07_SoldierB", 0f, 1.2f);
			SceneKit.Sprite(soldierB, 2f, 1.2f, collider: true);
			var animB = SceneKit.Anim(soldierB, ("idle", 2f, true, null), ("run", 2f, false, "idle"));
			var b = SceneKit.Add<SL7_AntB>(soldierB);
			b.m_Head = SceneKit.Child(soldierB, "SL07_SoldierHead", 0.5f, 0.2f).transform;
			b.m_Shadow = SceneKit.Child(soldierB, "SL07_SoldierShadow", 0.5f, -0.6f).transform;
			var clip = SceneKit.Add<HeadClip>(soldierB);
			clip.anim = animB;
			clip.head = b.m_Head;
			manager.m_AntB = b;

			// SL7AntB picks its sound by these names; the male ant (SL7AntD) has one of its own.
			float x = -3.6f;
			foreach (var name in new[] { "SL07_AntB", "SL07_AntC", "SL07_AntD" }) {
				var go = s.Root(name, x, -1.5f);
				SceneKit.Sprite(go, 1.6f, 1f, collider: true);
				SceneKit.Anim(go, ("idle", 2f, true, null), ("run", 1.5f, false, "idle"));
				if (name == "SL07_AntD") {
					SceneKit.Add<SL7AntD>(go);
				} else {
					SceneKit.Add<SL7AntB>(go);
				}
				x += 2.4f;
			}

			// The queen's eggs: hidden at start, shown one by one after a tap.
			var queen = s.Root("SL07_Eggs", 3.6f, -1.2f);
			SceneKit.Sprite(queen, 1.6f, 1.2f, collider: true);
			var eggs = new GameObject[6];
			for (int i = 0; i < eggs.Length; i++) {
				eggs[i] = SceneKit.Child(queen, "SL07_Egg" + (i + 1), -0.75f + 0.3f * i, -0.7f + 0.15f * (i % 2));
				SceneKit.Sprite(eggs[i], 0.2f, 0.28f);
			}
			SceneKit.Add<SL7_Eggs>(queen).eggs = eggs;
			s.Done();
		}
	}
}
