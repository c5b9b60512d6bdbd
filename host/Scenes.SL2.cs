// Book page 2: the ant throws the food and a tap on the food swaps it; an ant walks its path; the dinosaur roars.
using System.Collections.Generic;
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		static void BuildSL2()
		{
			var s = new SceneKit();
			s.MainCamera();

			// The ant's throw and the food's flight are one clip length, so they end together.
			var antB = s.Root("SL02_AntB", -1.5f, 0.3f);
			SceneKit.Sprite(antB, 1.4f, 1.2f, collider: true);
			var thrower = SceneKit.Add<SL2_AntB>(antB);
			thrower.mAnimator = SceneKit.Anim(antB, ("SL02_AntB_Standby", 2f, true, null),
				("SL02_AntB_Parabolic", 1.5f, false, "SL02_AntB_Standby"));

			// Three foods: the first is shown, the others are parked off screen.
			var foods = new List<SL2_Food>();
			for (int i = 1; i <= 3; i++) {
				var go = s.Root("SL02_Food0" + i, i == 1 ? 0.7f : -8f, i == 1 ? 1.22f : 0f);
				SceneKit.Sprite(go, 0.8f, 0.8f, collider: true);
				var food = SceneKit.Add<SL2_Food>(go);
				food.mAnimator = SceneKit.Anim(go, ("idle", 2f, true, null), ("run", 1.5f, false, "idle"), ("init", 0.5f, false, "idle"));
				// Culled off screen (Unity 4's "Based On Renderers"): a parked food stands still, so its idle mark does
				// not cut the ant's throw short.
				food.mAnimator.cullingMode = AnimatorCullingMode.BasedOnRenderers;
				foods.Add(food);
			}

			var manager = SceneKit.Add<SL2_Manager>(s.Root("SL2_Manager"));
			manager.m_Foods = foods;
			manager.m_SL2AntB = thrower;
			manager.CurrentFood = foods[0];

			// The walking ant starts at its path's first node; its crawling sound lasts until the walk stops it.
			var path = SceneKit.Add<iTweenPath>(s.Root("SL02_AntA_Path"));
			path.pathName = "SL02_AntA_Path";
			path.nodes = new List<Vector3> { new Vector3(-4.3f, -0.9f, 0f), new Vector3(-2.8f, -0.7f, 0f),
				new Vector3(-1f, -0.95f, 0f), new Vector3(0.8f, -0.75f, 0f) };
			var antA = s.Root("SL02_AntA", -4.3f, -0.9f);
			SceneKit.Sprite(antA, 1.2f, 0.6f, collider: true);
			var walker = SceneKit.Add<AL2_RAnt>(antA);
			walker.mAnimator = SceneKit.Anim(antA, ("SL12_AntA_Standby", 2f, true, null),
				("SL12_AntA_Action", 1f, false, "SL12_AntA_Standby"), ("SL12_AntA_Walk", 0.5f, true, null));
			var crawl = SceneKit.Add<AudioSource>(antA);
			crawl.playOnAwake = false;
			crawl.loop = true;

			var dino = s.Root("SL02_Dinosaur", 3.6f, 0.8f);
			SceneKit.Sprite(dino, 2.4f, 2.4f, collider: true);
			var d = SceneKit.Add<SL02_Dinosaur>(dino);
			d.Current = "SL02_Dinosaur_Standby";
			d.Click = "SL02_Dinosaur_Click";
			d.mAnimator = SceneKit.Anim(dino, (d.Current, 2f, true, null), (d.Click, 1.5f, false, d.Current));
			s.Done();
		}
	}
}
