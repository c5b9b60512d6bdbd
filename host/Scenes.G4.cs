// Game 04, the flight chase: the male ant flies right, dodges clouds and tornadoes, bursts dandelions and
// collects petals into the tray, then catches up with the female ant.
using System.Collections.Generic;
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		// Enemies fly left this far a frame (the code's default 0.01 moves them right).
		public const float G4EnemySpeed = -0.05f;

		static void BuildG4()
		{
			var s = new SceneKit();
			var cam = s.MainCamera();
			cam.AddComponent<G4Camera>();

			// The background strip: tiles every 9.6 units, scrolled and wrapped by G4SplitJointMap.
			var bg = s.Root("BackGround", 0f, 0f, 10f);
			var map = bg.AddComponent<G4SplitJointMap>();
			for (int i = 0; i < 4; i++) {
				SceneKit.Sprite(SceneKit.Child(bg, "GL04_bg" + i, 9.6f * (i - 1)), 9.6f, 7.68f);
			}

			// The intro flight: the main ant comes in from the left, two others fly past and leave.
			var player = G4Ant(s, "Player", -8f, 0.5f);
			var other1 = G4Ant(s, "Ant1", 1.8f, 2.2f);
			var other2 = G4Ant(s, "Ant2", 1.2f, -2.3f);

			var wifeGo = s.Root("PlayerWife", -7f, -0.55f);
			var wife = wifeGo.AddComponent<G4PlayerWife>();
			var wifeBody = SceneKit.Child(wifeGo, "Body");
			SceneKit.Sprite(wifeBody, 1.4f, 1.1f);
			wife.mAnimator = SceneKit.Anim(wifeBody, ("run", 0.5f, true, null));
			wife.mCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

			// The finger guide, parked out of sight until the player arrives.
			var guide = s.Root("Guidelines", 0f, 13f);
			guide.AddComponent<G4Guidelines>();
			SceneKit.Sprite(SceneKit.Child(guide, "GL04_jiantou", 2.4f, 0f), 3f, 0.6f);
			SceneKit.Sprite(SceneKit.Child(guide, "GL04_shouzhi0000", 0.77f, -0.5f), 0.6f, 0.8f);

			// The tray: five petal slots round a flower's heart; it slides up from below the screen.
			var trayGo = s.Root("ShoujiHuaban", 0f, -6f, -5f);
			var tray = trayGo.AddComponent<G4ShoujiHuaban>();
			SceneKit.Sprite(trayGo, 3f, 1.6f);
			var slots = new Transform[5];
			for (int i = 0; i < slots.Length; i++) {
				float a = i * 72f;
				var slot = SceneKit.Child(trayGo, "Hua" + i, 0.45f * Mathf.Sin(a * Mathf.Deg2Rad), 0.6f + 0.45f * Mathf.Cos(a * Mathf.Deg2Rad), -0.1f);
				slot.transform.localEulerAngles = new Vector3(0f, 0f, -a);
				SceneKit.Sprite(slot, 0.3f, 0.5f);
				slots[i] = slot.transform;
			}
			tray.m_HuaGroups = slots;
			tray.m_Replace = UnityEngine.Sprite.Create("GL04_huaban_full", 0.3f, 0.5f);
			tray.m_BigCurve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(0.5f, 1.5f), new Keyframe(1f, 1f));

			var hearts = s.Root("G4_HeartSystem", 0f, 0.5f, -2f);

			// The enemy prefabs, in EnemyType order.
			var cloud = G4EnemyTemplate<G4Wuyun>(s, "Wuyun", 1.6f, 1f);
			cloud.IdleObject = SceneKit.Child(cloud.gameObject, "Idle");
			SceneKit.Sprite(cloud.IdleObject, 1.6f, 1f);
			cloud.LightningObject = SceneKit.Child(cloud.gameObject, "Lightning", 0f, 0f, 0f, false);
			SceneKit.Sprite(cloud.LightningObject, 1.6f, 1.6f);
			SceneKit.Anim(cloud.LightningObject, ("run", 0.8f, true, null));

			var tornado = G4EnemyTemplate<G4Longjuanfeng>(s, "Longjuanfeng", 1f, 1.8f);
			SceneKit.Sprite(SceneKit.Child(tornado.gameObject, "Body"), 1f, 1.8f);

			var dandelion = G4EnemyTemplate<G4Pugongying>(s, "Pugongying", 1f, 1f);
			var puff = SceneKit.Child(dandelion.gameObject, "Body");
			SceneKit.Sprite(puff, 1f, 1f);
			dandelion.mAniamtor = SceneKit.Anim(puff, ("idle", 1f, true, null), ("run", 1f, false, null));

			var petal = G4EnemyTemplate<G4Huaban>(s, "Huaban", 0.6f, 0.8f);
			SceneKit.Sprite(SceneKit.Child(petal.gameObject, "Body"), 0.6f, 0.8f);

			var mgr = s.Root("G4Manager").AddComponent<G4Manager>();
			mgr.mBackGround = map;
			mgr.m_Player = player;
			mgr.mManys = new[] { player, other1, other2 };
			mgr.m_Wife = wife;
			mgr.m_Enemys = new List<G4Enemy> { cloud, tornado, dandelion, petal };
			mgr.m_G4ShoujiHuaban = tray;
			mgr.G4_HeartSystem = hearts.AddComponent<ParticleSystem>();

			s.Root("CurvePath").AddComponent<G4CurvePath>().mCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
			s.Done();
		}

		// A flying ant: its own box takes the finger, "PlayerPosition" is the body the enemies hit.
		static G4Player G4Ant(SceneKit s, string name, float x, float y)
		{
			var go = s.Root(name, x, y);
			var p = go.AddComponent<G4Player>();
			var box = SceneKit.Box(go);
			box.size = new Vector2(1.6f, 1.2f);
			p.IdleObject = SceneKit.Child(go, "Idle");
			SceneKit.Sprite(SceneKit.Child(p.IdleObject, "Body"), 1.2f, 0.8f);
			SceneKit.Sprite(SceneKit.Child(p.IdleObject, "Wings", 0f, 0.4f), 0.8f, 0.5f);
			p.mAnimator = SceneKit.Anim(p.IdleObject, ("run", 0.5f, true, null), ("feixing", 0.5f, true, null));
			p.DianObject = SceneKit.Child(go, "Dian", 0f, 0f, 0f, false);
			SceneKit.Sprite(p.DianObject, 1.2f, 1f);
			SceneKit.Anim(p.DianObject, ("run", 0.6f, true, null));
			p.HitCollider2D = SceneKit.Child(go, "PlayerPosition");
			SceneKit.Box(p.HitCollider2D).size = new Vector2(0.9f, 0.6f);
			p.firstFlightCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
			return p;
		}

		// An enemy prefab: a trigger box on a kinematic body, so it meets the player's body.
		static T G4EnemyTemplate<T>(SceneKit s, string name, float w, float h) where T : G4Enemy
		{
			var go = s.Template(name);
			var e = go.AddComponent<T>();
			e.MoveLeftSpeed = G4EnemySpeed;
			var box = SceneKit.Box(go);
			box.size = new Vector2(w, h);
			box.isTrigger = true;
			go.AddComponent<Rigidbody2D>().isKinematic = true;
			return e;
		}
	}
}
