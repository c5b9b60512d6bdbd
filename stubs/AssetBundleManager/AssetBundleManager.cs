// Stand-in for AssetBundleManager (Unify community wiki): downloads asset bundles once and keeps them by url and version.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class AssetBundleManager
{
	static readonly Dictionary<string, AssetBundle> mBundles = new Dictionary<string, AssetBundle>();

	static string Key(string url, int version)
	{
		return url + version.ToString();
	}

	// The bundle loaded for url and version, or null.
	public static AssetBundle getAssetBundle(string url, int version)
	{
		string key = Key(url, version);
		AssetBundle bundle;
		if (!mBundles.TryGetValue(key, out bundle)) return null;
		if (bundle == null) {
			mBundles.Remove(key);
			return null;
		}
		return bundle;
	}

	// Downloads (or takes from the cache) the bundle unless it is already loaded.
	// Throws Exception("WWW download:" + error) when the download fails.
	public static IEnumerator downloadAssetBundle(string url, int version)
	{
		if (getAssetBundle(url, version) != null) yield break;
		WWW www = WWW.LoadFromCacheOrDownload(url, version);
		yield return www;
		if (www.error != null) throw new Exception("WWW download:" + www.error);
		mBundles[Key(url, version)] = www.assetBundle;
	}

	// Unloads the bundle and forgets it.
	public static void Unload(string url, int version, bool allObjects)
	{
		string key = Key(url, version);
		AssetBundle bundle;
		if (!mBundles.TryGetValue(key, out bundle)) return;
		if (bundle != null) bundle.Unload(allObjects);
		mBundles.Remove(key);
	}
}
