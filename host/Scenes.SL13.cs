// Book page 13: ants lift a caterpillar together; a tap while they stand plays every one's run clip at once.
using System.Collections.Generic;
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		static void BuildSL13()
		{
			var s = new SceneKit();
			s.MainCamera();

			var group = s.Root("SL13_Sprite", 0f, -1f);
			SceneKit.Sprite(group, 4f, 1.2f, collider: true);
			var sprite = SceneKit.Add<SL13_Sprite>(group);
			sprite.m_selfAnimator = SceneKit.Anim(group, ("idle", 2f, true, null), ("run", 2f, false, "idle"));
			var others = new List<Animator>();
			foreach (var (name, x) in new[] { ("SL13_AntA", -1.4f), ("SL13_AntB", 0f), ("SL13_AntC", 1.4f) }) {
				var ant = SceneKit.Child(group, name, x, -0.3f);
				SceneKit.Sprite(ant, 1f, 0.6f);
				others.Add(SceneKit.Anim(ant, ("idle", 2f, true, null), ("run", 2f, false, "idle")));
			}
			sprite.somethings = others.ToArray();
			s.Done();
		}
	}
}
