// Small helpers for the scene builders: a scene's objects are made inactive, given their components and
// serialized fields, and only then woken together, as the engine does when it loads a scene.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AntHost
{
	public class SceneKit
	{
		readonly List<GameObject> m_roots = new List<GameObject>();
		readonly HashSet<GameObject> m_asleep = new HashSet<GameObject>();

		// A root object of the scene; `active` false keeps it inactive after the load, as the scene saved it.
		public GameObject Root(string name, float x = 0f, float y = 0f, float z = 0f, bool active = true)
		{
			var go = new GameObject(name);
			go.SetActive(false);
			go.transform.position = new Vector3(x, y, z);
			m_roots.Add(go);
			if (!active) {
				m_asleep.Add(go);
			}
			return go;
		}

		// A child at a local position.
		public static GameObject Child(GameObject parent, string name, float x = 0f, float y = 0f, float z = 0f, bool active = true)
		{
			var go = new GameObject(name);
			go.SetActive(false);
			go.transform.parent = parent.transform;
			go.transform.localPosition = new Vector3(x, y, z);
			go.SetActive(active);
			return go;
		}

		// An inactive root that never wakes. Its active children stand for prefabs: the code instantiates them and the
		// copies come out active, as copies of a prefab do; a template made with this alone gives inactive copies.
		public GameObject Template(string name)
		{
			return Root(name, 0f, 0f, 0f, false);
		}

		// Wakes the scene: every root that the scene holds active, in the order they were made.
		public void Done()
		{
			foreach (var go in m_roots) {
				if (!m_asleep.Contains(go)) {
					go.SetActive(true);
				}
			}
		}

		public static T Add<T>(GameObject go) where T : Component
		{
			return go.AddComponent<T>();
		}

		// A blank placeholder sprite of the given size in world units, with a box collider to match when asked.
		public static SpriteRenderer Sprite(GameObject go, float w = 1f, float h = 1f, bool collider = false)
		{
			var r = go.AddComponent<SpriteRenderer>();
			r.sprite = UnityEngine.Sprite.Create(go.name, w, h);
			if (collider) {
				go.AddComponent<BoxCollider2D>();
			}
			return r;
		}

		public static BoxCollider2D Box(GameObject go)
		{
			return go.AddComponent<BoxCollider2D>();
		}

		// An animator standing for its controller asset: (state, clip length, loop, the state that follows).
		public static Animator Anim(GameObject go, params (string name, float length, bool loop, string next)[] states)
		{
			var a = go.AddComponent<Animator>();
			foreach (var s in states) {
				a.AddState(s.name, s.length, s.loop, s.next);
			}
			return a;
		}

		// The main camera: orthographic, tagged MainCamera, with the app's IWCamera.
		public GameObject MainCamera(float size = 3.84f, float x = 0f, float y = 0f)
		{
			var go = Root("Main Camera", x, y, -10f);
			go.tag = "MainCamera";
			var cam = go.AddComponent<Camera>();
			cam.orthographic = true;
			cam.orthographicSize = size;
			go.AddComponent<IWCamera>();
			return go;
		}
	}
}
