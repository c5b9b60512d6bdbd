/*
 * Keeps an AssetBundle looked up by url and version from AssetBundleManager. If it isn't cached, a
 * coroutine downloads it, and the cache entry is unloaded when the component is disabled.
 */
using UnityEngine;
using System.Collections;
 ///演示如何加载资源包二进制数据中的资源
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(BoxCollider))]
public class ManagedAssetBundleExample : MonoBehaviour {
    public string url;
    public int version;
    AssetBundle bundle;

    void OnGUI01() {
 
		bundle = AssetBundleManager.getAssetBundle(url, version);
		 
          // Unity's bool conversion is false for a null or destroyed object, which triggers the
          // download.
          if (!bundle )
            StartCoroutine(DownloadAB ( )) ;
    }
 

    IEnumerator DownloadAB ( ) {
        yield return StartCoroutine(AssetBundleManager.downloadAssetBundle(url, version));
       //直接储存到字典里了。
        bundle = AssetBundleManager.getAssetBundle(url, version);
    

    }
    
    void OnDisable( ) {
       //恢复到最初
        AssetBundleManager.Unload( url, version, false);
    }
}
