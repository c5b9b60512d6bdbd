// Stand-in for Resources (UnityEngine): assets the host registered by path; blank art/sound placeholders otherwise.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Resources
	{
		static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();
		static readonly Dictionary<string, Object> s_Placeholders = new Dictionary<string, Object>();

		/// Stand-in only: the host registers prefabs and TextAssets. A GameObject becomes a prefab: it leaves
		/// the scene (see Engine.MakeAsset), keeps its activeSelf for the clones, and gets no more messages.
		public static void Register(string path, Object asset)
		{
			s_Assets[path] = asset;
			GameObject go = asset as GameObject;
			if (go != null) Engine.MakeAsset(go);
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type type)
		{
			Object o;
			if (s_Assets.TryGetValue(path, out o) && o && (type == null || type.IsInstanceOfType(o))) return o;
			if (type == typeof(Texture)) type = typeof(Texture2D);
			if (type != typeof(AudioClip) && type != typeof(Sprite) && type != typeof(Texture2D) && type != typeof(Material))
				return null;
			string key = type.Name + ":" + path;
			if (s_Placeholders.TryGetValue(key, out o) && o) return o;
			o = Blank(type);
			int slash = path.LastIndexOf('/');
			o.name = slash >= 0 ? path.Substring(slash + 1) : path;
			s_Placeholders[key] = o;
			return o;
		}

		/// Unity 4's editor-only loader; here it is the registry again.
		public static T LoadAssetAtPath<T>(string assetPath) where T : Object { return Load(assetPath, typeof(T)) as T; }

		public static void UnloadUnusedAssets() { }

		static Object Blank(Type type)
		{
			try {
				return (Object)Activator.CreateInstance(type, true);
			} catch (MissingMethodException) {
				return (Object)RuntimeHelpers.GetUninitializedObject(type);
			}
		}

		internal static void Clear()
		{
			s_Assets.Clear();
			s_Placeholders.Clear();
		}
	}
}
