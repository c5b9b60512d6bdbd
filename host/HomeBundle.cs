// The cross-promotion bundle's content. A bundle is the ad service's asset, not the app's: the host registers,
// for the bundle URLs, a plain stand-in of what it holds (the "UIRoot" panel and the Baby2Data asset). The file
// behind the URL is read for real.
using UnityEngine;

namespace AntHost
{
	public static class HomeBundle
	{
		// The bundle that ships with the app: StreamingAssets/<platform folder>/UIRoot.assetbundle.
		public static string ShippedUrl()
		{
			return "file://" + Application.dataPath + "/StreamingAssets/" + AssetbundleHelper.PlatformFolderName() + "/UIRoot.assetbundle";
		}

		public static void Register(string url, string tag)
		{
			var bundle = new AssetBundle();
			bundle.name = "UIRoot" + tag;
			var root = new GameObject("UIRoot");
			root.SetActive(false);
			var home = SceneKit.Child(root, "PanelHome");
			Widget(home, "btn_home");
			var ad = SceneKit.Child(root, "PanelAd", 0f, 0f, 0f, false);
			Widget(ad, "btn_exit");
			Widget(ad, "btn_down");
			SceneKit.Child(ad, "English");
			SceneKit.Child(ad, "Chinese");
			SceneKit.Child(root, "Camera").AddComponent<Camera>();
			SceneKit.Child(root, "Version" + tag);
			Scenes.SetLayer(root.transform, Scenes.UILayer);
			root.SetActive(true);
			bundle.Add("UIRoot", root);
			var data = ScriptableObject.CreateInstance<Baby2Data>();
			data.name = "Baby2Data";
			var script = new TextAsset { text = "// ScriptMain1 is compiled into the app" };
			script.name = "ScriptMain1";
			data.m_CSAsset = new[] { script };
			bundle.Add("Baby2Data", data);
			AssetBundle.Register(url, bundle);
		}

		static void Widget(GameObject parent, string name)
		{
			var go = SceneKit.Child(parent, name);
			go.AddComponent<UISprite>();
			go.AddComponent<BoxCollider>();
		}
	}
}
