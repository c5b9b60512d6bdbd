// Book page 11: page 2's food swap and throw again, with this page's own classes.
using System.Collections.Generic;
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		static void BuildSL11()
		{
			var s = new SceneKit();
			s.MainCamera();

			// The ant's throw and the food's flight are one clip length, so they end together.
			var antGo = s.Root("AL11_Player", -1.5f, 0.3f);
			SceneKit.Sprite(antGo, 1.4f, 1.2f, collider: true);
			var ant = SceneKit.Add<AL11_Player>(antGo);
			ant.mAnimator = SceneKit.Anim(antGo, ("SL02_AntB_Standby", 2f, true, null),
				("SL02_AntB_Parabolic", 1.5f, false, "SL02_AntB_Standby"));

			// Three foods: the first is shown at its show position, the others are parked off screen.
			var foods = new List<SL2_Food>();
			for (int i = 1; i <= 3; i++) {
				var go = s.Root("SL11_Food0" + i, i == 1 ? 0.7f : -8f, i == 1 ? 1.22f : 0f);
				SceneKit.Sprite(go, 0.8f, 0.8f, collider: true);
				var food = SceneKit.Add<SL11_Food>(go);
				food.mAnimator = SceneKit.Anim(go, ("idle", 2f, true, null), ("run", 1.5f, false, "idle"), ("init", 0.5f, false, "idle"));
				// Culled off screen, as the scene's animators are: a parked food's idle does not loop and so does not
				// restart the ant's idle in the middle of a throw.
				food.mAnimator.cullingMode = AnimatorCullingMode.BasedOnRenderers;
				foods.Add(food);
			}

			var manager = SceneKit.Add<SL11_Manager>(s.Root("SL11_Manager"));
			manager.m_Foods = foods;
			manager.m_SL2AntB = ant;
			manager.CurrentFood = foods[0];
			s.Done();
		}
	}
}
