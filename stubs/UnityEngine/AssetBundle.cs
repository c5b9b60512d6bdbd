// Stand-in for AssetBundle and Caching (UnityEngine): bundles whose content the host registers for a url; the download itself is real; Caching is a file beside the prefs.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		static readonly Dictionary<string, AssetBundle> s_registered = new Dictionary<string, AssetBundle>();

		// Shared by every load of one registered bundle.
		List<KeyValuePair<string, Object>> m_assets = new List<KeyValuePair<string, Object>>();
		bool m_unloaded;

		// --- stand-in-only API (host) ---
		public AssetBundle() { }

		public void Add(string name, Object asset)
		{
			m_assets.Add(new KeyValuePair<string, Object>(name, asset));
			var go = asset as GameObject;
			if (go != null) {
				Engine.MakeAsset(go);
			}
		}

		public static void Register(string url, AssetBundle bundle)
		{
			lock (s_registered) {
				s_registered[url] = bundle;
			}
		}

		internal static AssetBundle Registered(string url)
		{
			AssetBundle b;
			lock (s_registered) {
				return s_registered.TryGetValue(url, out b) ? b : null;
			}
		}

		// Every copy handed out, so that a reset of the engine ends them too.
		static readonly List<AssetBundle> s_loaded = new List<AssetBundle>();

		internal AssetBundle LoadCopy()
		{
			var b = new AssetBundle();
			lock (s_loaded) {
				s_loaded.Add(b);
			}
			b.name = name;
			b.m_assets = m_assets;
			return b;
		}

		internal static void Reset()
		{
			lock (s_registered) {
				s_registered.Clear();
			}
			lock (s_loaded) {
				foreach (var b in s_loaded) {
					b.m_unloaded = true;
					b.m_Destroyed = true;
				}
				s_loaded.Clear();
			}
		}

		// --- Unity 4 API ---
		// The asset of that name whose type fits.
		public Object Load(string name, Type type)
		{
			if (m_unloaded) {
				return null;
			}
			foreach (var a in m_assets) {
				if (a.Key == name && a.Value != null && (type == null || type.IsInstanceOfType(a.Value))) {
					return a.Value;
				}
			}
			return null;
		}

		// The bundle is gone afterwards; the assets stay (the stand-in never destroys them).
		public void Unload(bool unloadAllLoadedObjects)
		{
			m_unloaded = true;
			Destroy(this);
		}
	}

	public static class Caching
	{
		// Kept on disk beside the prefs file (playerprefs.txt -> playerprefs.cache), so a restart keeps it.
		static string FilePath { get { return Path.ChangeExtension(PlayerPrefs.FilePath, "cache"); } }

		static string Key(string url, int version) { return version + "|" + url; }

		internal static void Add(string url, int version)
		{
			if (!IsVersionCached(url, version)) {
				File.AppendAllText(FilePath, Key(url, version) + "\n");
			}
		}

		// True once that url and version were downloaded.
		public static bool IsVersionCached(string url, int version)
		{
			return File.Exists(FilePath) && Array.IndexOf(File.ReadAllLines(FilePath), Key(url, version)) >= 0;
		}

		public static bool CleanCache()
		{
			File.Delete(FilePath);
			return true;
		}
	}
}
