// Stand-in for Resources (UnityEngine): blank art/sound placeholders named after the path.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Resources
	{
		static readonly Dictionary<string, Object> s_Placeholders = new Dictionary<string, Object>();

		/// <summary>
		/// For the four listed types, any path yields a cached blank placeholder named after its
		/// last segment, where Unity gives null if no asset is there.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			Object o;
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

		/// Unity 4's editor-only loader; here it is Load again.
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
			s_Placeholders.Clear();
		}
	}
}
