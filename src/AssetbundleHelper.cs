using System;
using UnityEngine;

// Stand-in for the download server settings: the Baby2Home bundles are looked for on this
// machine. The address comes from the environment variable ANT_BABY2HOME_URL, else it is
// file://<Application.dataPath>/Baby2Home/ (a folder holding version.json and a folder per
// platform with UIRoot.assetbundle). Nothing is fetched from the internet.
public static class AssetbundleHelper {

	public const string UrlVariable = "ANT_BABY2HOME_URL";

	private static string m_Baby2HomeUrl = null;

	/// <summary>
	/// Folder URL of version.json; always ends with "/". Setting it overrides the environment
	/// variable and the default (null goes back to them).
	/// </summary>
	public static string Baby2HomeUrl {
		get {
			string url = m_Baby2HomeUrl;
			if (string.IsNullOrEmpty(url)) url = Environment.GetEnvironmentVariable(UrlVariable);
			if (string.IsNullOrEmpty(url)) url = "file://" + Application.dataPath + "/Baby2Home/";
			if (!url.EndsWith("/")) url += "/";
			return url;
		}
		set { m_Baby2HomeUrl = value; }
	}

	/// <summary>
	/// Folder URL of this platform's bundles: Baby2HomeUrl + PlatformFolderName() + "/".
	/// </summary>
	public static string getBaby2HomeUrl(){
		return Baby2HomeUrl + PlatformFolderName() + "/";
	}

	/// <summary>
	/// Bundles are built per platform, each in its own folder.
	/// </summary>
	public static string PlatformFolderName(){
		switch (Application.platform) {
		case RuntimePlatform.Android: return "Android";
		case RuntimePlatform.IPhonePlayer: return "iOS";
		default: return "Windows";
		}
	}

	/// <summary>
	/// Content of version.json: {"version": n}.
	/// </summary>
	public class VersionJson {
		public int version;
	}
}
