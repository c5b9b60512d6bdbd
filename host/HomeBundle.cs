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

		// The bundle of the update server (AssetbundleHelper's setting): UIRoot.assetbundle in the platform's folder.
		public static string UpdateUrl()
		{
			return AssetbundleHelper.getBaby2HomeUrl() + "UIRoot.assetbundle";
		}

		// An updated panel is told apart by a child "Updated".
		public static void Register(string url, bool updated)
		{
			var bundle = new AssetBundle();
			bundle.name = "UIRoot";
			var root = new GameObject("UIRoot");
			root.SetActive(false);
			var home = SceneKit.Child(root, "PanelHome");
			Widget(home, "btn_home", 0.9f, 0.75f);
			var ad = SceneKit.Child(root, "PanelAd", 0f, 0f, 0f, false);
			Widget(ad, "btn_exit", 0.9f, 0.75f);
			Widget(ad, "btn_down", 0f, 0.4f);
			SceneKit.Child(ad, "English");
			SceneKit.Child(ad, "Chinese");
			SceneKit.Child(root, "Camera").AddComponent<Camera>();
			if (updated) {
				SceneKit.Child(root, "Updated");
			}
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

		static void Widget(GameObject parent, string name, float x, float y)
		{
			var go = SceneKit.Child(parent, name, x, y);
			go.AddComponent<UISprite>();
			go.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 1f);
		}
	}
}
