// Game 06, feed the larva: foods are dragged from a sliding tray onto the larva's mouth; a full meter turns it into
// a pupa, then an adult ant, and the celebration ends the game.
using System.Collections.Generic;
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		// The tray's foods, left to right.
		static readonly GL06Food.FOODTYPE[] GL06Foods = {
			GL06Food.FOODTYPE.Apple, GL06Food.FOODTYPE.Suger, GL06Food.FOODTYPE.LeafA,
			GL06Food.FOODTYPE.Choco, GL06Food.FOODTYPE.Water, GL06Food.FOODTYPE.LeafB };

		static void BuildGL06()
		{
			var s = new SceneKit();
			s.MainCamera();

			// The bite effect prefab: active under an inactive holder, so a copy comes out active.
			var prefabs = s.Template("Prefabs");
			var effect = SceneKit.Child(prefabs, "GL06_EatEffect");
			SceneKit.Sprite(effect, 0.8f, 0.8f);

			// The larva: its mouth, at its left end, is where the bite effect shows. Layer 0, so only the touch
			// framework's tap reaches its OnClick (the UI camera sees layer 9).
			var larva = s.Root("GL06_AntBady", 1f, 0.6f);
			SceneKit.Sprite(larva, 3f, 2f, collider: true);
			var player = larva.AddComponent<GL06Player>();
			player.m_BeforeAnimator = SceneKit.Anim(larva,
				("idle1", 1f, true, null), ("idle2", 2f, false, "idle1"), ("click", 1f, false, "idle1"),
				("hope", 0.8f, false, "hope_2"), ("hope_2", 1f, true, null), ("angry", 1f, false, "idle1"),
				("happy", 1.5f, false, "idle1"), ("smile", 1.5f, false, "idle1"), ("vomit", 1.5f, false, "idle1"),
				("eat", 0.4f, true, null), ("change", 2f, false, null));
			SceneKit.Child(larva, "Mouth", -1f, -0.49f);

			// The tray starts off screen to the right and slides in when play begins; its pivot is its middle,
			// which GL06UI puts on the bottom edge. Foods sit in front of it.
			var trayGo = s.Root("GL06_UI", 14f, -3.84f);
			SceneKit.Sprite(trayGo, 18f, 3.6f, collider: true);
			var tray = trayGo.AddComponent<GL06UI>();
			var foods = new List<GL06Food>();
			for (int i = 0; i < GL06Foods.Length; i++) {
				var go = SceneKit.Child(trayGo, "Food" + i + "_" + GL06Foods[i], -7.5f + 3f * i, 0.9f, -1f);
				SceneKit.Sprite(go, 1.4f, 1.4f, collider: true);
				SceneKit.Anim(go, ("run", 1f, false, null));
				var food = go.AddComponent<GL06Food>();
				food.m_FOODTYPE = GL06Foods[i];
				foods.Add(food);
			}
			tray.m_FoodCollider2D = foods.ConvertAll(f => f.GetComponent<Collider2D>()).ToArray();

			// The meter stands at the left edge (GL06EatUI places it): turned upright, so the fill rises.
			var meter = s.Root("GL06_EatUI");
			meter.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
			SceneKit.Sprite(meter, 3f, 0.5f);
			var fill = SceneKit.Child(meter, "Process", -1.5f, 0f, -0.1f);
			SceneKit.Sprite(fill, 3f, 0.4f);
			meter.AddComponent<GL06EatUI>().m_Process = fill.transform;

			var managerGo = s.Root("GL06Manager");
			var manager = managerGo.AddComponent<GL06Manager>();
			manager.m_Player = player;
			manager.m_GLFoods = foods;
			manager.m_EatEffect = effect;

			// "__" holds what the transformation shows, inactive until then.
			var holder = s.Root("__");
			SceneKit.Sprite(SceneKit.Child(holder, "GL06_AntBadyFX4", 1f, 0.6f, -1f, false), 3f, 3f);
			// The pupa runs three times, then walks off; once off screen it stays out of sight.
			var pupaGo = SceneKit.Child(holder, "GL06_AntPupa", 1f, 0.6f, 0f, false);
			SceneKit.Sprite(pupaGo, 2f, 1.2f, collider: true);
			SceneKit.Anim(pupaGo, ("run", 1f, true, null), ("walk", 2f, false, "out"), ("out", 1f, true, null));
			pupaGo.AddComponent<GL06AntPupa>();
			var adult = SceneKit.Child(holder, "GL06_AdultAntBady", -1f, 0.6f, 0f, false);
			SceneKit.Sprite(adult, 2f, 1.5f);
			adult.AddComponent<GL06Ant>().m_SelfAnimation = SceneKit.Anim(adult,
				("idle1", 2f, false, "idle2"), ("idle2", 3f, false, "idle1"), ("run", 1f, true, null), ("walk", 1f, true, null));
			SceneKit.Sprite(SceneKit.Child(holder, "GL06_AntBadyFX3", 0f, 0.5f, -1f, false), 2f, 3f);
			s.Done();
		}
	}
}
