/*
 * Shows a downloadable home-screen panel held in an asset bundle, and keeps that bundle current.
 * On Awake, a single persistent instance builds the remote and streaming-assets bundle paths.
 * FirstTimeToDownLoadBundle then loads the packaged bundle, swaps in a newer cached version if one
 * is still in the cache, instantiates the "UIRoot" object as a child and starts AsynToAskUpdate.
 * That coroutine is throttled through Baby2HomeAdStorage: it reads a version JSON and downloads a
 * higher version into m_AssetRef. The new panel is only instantiated on the next OnLevelWasLoaded
 * for the scene recorded at Awake.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 拉取资源负责，然后显示对应的页面
/// 处理完了就开始进行检测更新，这个内部有功能可以防止频繁的进行检测更新
/// 检测更新，然后拉取资源长期缓存到本地，进行显示
/// 
/// </summary>
public class Baby2HomeAd : MonoBehaviour
{
    [Header("需要debug打印信息吗")]
    public bool mIsDebug = false;

    string m_jsonUrl;                   // 更新的地址
    
    string m_assetUrl;                  // 拉取资源的地址
    string m_defaultPath;                // 配置文件夹里面的地址

    string CurrentLevel;                // 当前的Level关卡信息
    Baby2HomeAdStorage m_VAO;           // 本地缓存控制句柄
    AssetBundleRef m_AssetRef;          // 资源包的引用

    /// <summary>
    /// Set only by the first instance that passes the checks in Awake; later instances destroy
    /// themselves.
    /// </summary>
    private static Baby2HomeAd mSingle = null;

    public static Baby2HomeAd getSingle
    {
        get { return mSingle; }
    }

    /// <summary>
    /// Logging needs both the inspector flag and a development build.
    /// </summary>
    private bool IsDebug { get { return mIsDebug && Debug.isDebugBuild; } }
    // 根据不同的平台获取 streamingAsset 的目录
    private string PathURL {
        get
        {
            string path = string.Empty;
            if (Application.platform == RuntimePlatform.Android)
            {
                path = "jar:file://" + Application.dataPath + "!/assets/";
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                path = Application.dataPath + "/Raw/";
            }
            else
            {
                path = "file://" + Application.dataPath + "/StreamingAssets/";
            }
            return path;
        }
    }

    void Awake()
    {
        // On iOS, and when Iwawa.isInstallationSimba() returns true, the object is removed before
        // any state is set, so it never becomes the single instance.
        if(Application.platform == RuntimePlatform.IPhonePlayer){
            Destroy(this.gameObject);
            return;
        }
        if( Baby2HomeAdHelper.Iwawa.isInstallationSimba() ) {
            Destroy(this.gameObject);
            return;
        }
           
         
        // A second copy, for example from reloading the scene that holds this object, destroys
        // itself so only the first one keeps running across scenes.
        if(mSingle){
            Destroy(this.gameObject);
        }else{
            mSingle = this;
            DontDestroyOnLoad(this.gameObject);

            // The scene active now is the only one where the panel is shown again after later
            // scene loads.
            CurrentLevel = Application.loadedLevelName;

            if (IsDebug)
            {
                Debug.Log("Baby2HomeAd ... Aeake");
            }

            m_jsonUrl = AssetbundleHelper.Baby2HomeUrl + "version.json";
            m_assetUrl = AssetbundleHelper.getBaby2HomeUrl() + "UIRoot.assetbundle";
            // The packaged fallback bundle lives under the platform folder in streaming assets and
            // is tracked with version 0; remote bundles use the version from storage or from the
            // JSON.
            m_defaultPath = PathURL + AssetbundleHelper.PlatformFolderName() + "/UIRoot.assetbundle";

            m_VAO = new Baby2HomeAdStorage();
            // 0.1 minutes gives 60000 * 0.1 = 6000 ms between update checks, replacing the
            // one-hour default.
            m_VAO.SetUpdateTime(0.1f);
            m_AssetRef = new AssetBundleRef(m_defaultPath, 0);
            StartCoroutine(FirstTimeToDownLoadBundle());
        }

    }

    void OnDisable()
    {
        // Unloads the current bundle through the manager and drops the reference, so the panel's
        // source bundle is released once this component is disabled.
        if(m_AssetRef != null)
        {
            m_AssetRef.Unload();
            m_AssetRef = null;
        }
        Resources.UnloadUnusedAssets();
    }

    void OnLevelWasLoaded(int level)
    {
        if(IsDebug)
        {
            Debug.Log("Baby2HomeAd ... OnLevelWasLoaded + " + level);
        }
        // 如果刷新到当前的关卡，那么显示新的用户获取的数据，否则隐藏
        if(Application.loadedLevelName == this.CurrentLevel){
            // 显示新面板啊
            ShowPanel();
        }else{
            HidePanel();
        }
    }
    /// <summary>
    /// Runs once from Awake; the packaged bundle is loaded first so there is something to show even
    /// when no cached download exists.
    /// </summary>
    private IEnumerator FirstTimeToDownLoadBundle()
    {
        // 1. 首先默认直接加载配置文件的内容....，加载完成了这个就OK了，显示出来...
        yield return StartCoroutine(DownLoadAssetBundle(m_AssetRef));

        // A stored version of 0 or less, or one whose remote URL is no longer in the cache, is
        // reset to 0, so the next update check treats any published version above 0 as new.
        int version = m_VAO.getVersionFromStorage();
        // 如果什么东西都没有需要从配置拿下来
        if(version <= 0){
            m_VAO.setVersionToStorage(0);
            m_VAO.SaveStorage();
            yield return null;
        } else if( !Caching.IsVersionCached(m_assetUrl, version))
        {
            m_VAO.setVersionToStorage(0);
            m_VAO.SaveStorage();
            yield return null;
        }else 
        {   // 如果检测到了版本号发生了更新就是用新的资源先顶做缓存 
            AssetBundleRef nRef = new AssetBundleRef(m_assetUrl, version);
            yield return StartCoroutine(DownLoadAssetBundle(nRef));
            // The packaged bundle is unloaded only when the cached one actually loaded; otherwise
            // it stays as the fallback.
            if(nRef.asset != null){
                m_AssetRef.Unload();
                m_AssetRef = nRef;
            }
        }

        yield return StartCoroutine(LoadObjectFromBundle(m_AssetRef, "UIRoot"));
        ShowPanel();
        // The update check runs after the panel is shown, so a slow or failed request never delays
        // the first display.
        yield return StartCoroutine(AsynToAskUpdate());
    }

    // 显示这个面板
    private void ShowPanel()
    {
        if(IsDebug){
            Debug.Log("显示这个封面");
        }
        // Nothing is shown until LoadObjectFromBundle has filled mainObject.
        if(m_AssetRef != null && m_AssetRef.mainObject != null)
        {
            ShowNewPrefab(Instantiate(m_AssetRef.mainObject) as GameObject);
        }
    }
    // 隐藏 封面
    private void HidePanel()
    {

        if (IsDebug)
        {
            Debug.Log("隐藏这个封面");
        }

        // Every child panel is destroyed, while this component and its persistent object stay.
        foreach (Transform t in transform)
        {
            Destroy(t.gameObject);
        }
    }
    private void ShowNewPrefab(GameObject prefab)
    {
        // The loop runs before the new prefab is parented, so only earlier panels are destroyed.
        foreach (Transform t in transform)
        {
            Destroy(t.gameObject);
        }
        prefab.name = "UIRoot";
        prefab.transform.parent = this.transform;
        // The script component gets the bundle reference that is current at this moment, and reads
        // its data and scripts from it in its Start.
        Baby2HomeAdAI ai = prefab.AddComponent<Baby2HomeAdAI>();
        ai.AssetRef = m_AssetRef;
    }
    private IEnumerator AsynToAskUpdate()
    {
        if (IsDebug)
        {
            Debug.Log("AsynToAskUpdate ... ...");
        }  
        // 如果没有达到更新的条件... 就在这个地方结束
        if (!m_VAO.CanUpdateInTime()){
            if(IsDebug){
                Debug.Log(m_VAO.DebugUpdateTime());
            }       
            yield break;
        }
        // The check time is stored before the request, so a failed request still starts a new
        // waiting interval.
        m_VAO.setUpdateDateToStorage();

        WWW www = new WWW(m_jsonUrl);
        yield return www;

        if ( !string.IsNullOrEmpty(www.error)) {
            if(IsDebug){
                Debug.Log("AsynToAskUpdate Error " + www.error);
            }        
            www.Dispose();
            yield break;
        }
        if (IsDebug)
        {
            Debug.Log(www.text);
        }
        AssetbundleHelper.VersionJson checkVersion = LitJson.JsonMapper.ToObject<AssetbundleHelper.VersionJson>(www.text);
        int mVersion = checkVersion.version;
        if (IsDebug)
        {
            Debug.Log("check new version : " + mVersion + " old ver: " + m_VAO.getVersionFromStorage());
        }

        // Only a strictly higher version is fetched; e.g. with stored 3, a JSON version of 3
        // downloads nothing and a JSON version of 4 downloads version 4 from m_assetUrl.
        if (mVersion > m_VAO.getVersionFromStorage())
        {
            if(IsDebug){
                Debug.Log("update new version ");
            }
            // 下载最新的文件
            AssetBundleRef nRef = new AssetBundleRef(m_assetUrl, mVersion);
            yield return StartCoroutine(DownLoadAssetBundle(nRef));
            // On a failed download, the old bundle and stored version stay, and the same version
            // is tried again after the next interval.
            if (nRef.asset != null)
            {
                // unload old Ref
                if (m_AssetRef != null)
                {
                    m_AssetRef.Unload();
                }
                m_AssetRef = nRef;
                // Save new Dates
                m_VAO.setVersionToStorage(mVersion);
                m_VAO.setUpdateDateToStorage();
                m_VAO.SaveStorage();
                // register Ref
                yield return StartCoroutine(LoadObjectFromBundle(m_AssetRef, "UIRoot"));
            }

        }
        www.Dispose();
    }
    // 直接在Manager中读取文件
    private IEnumerator DownLoadAssetBundle(AssetBundleRef mRef)
    {
        // The manager is asked first for an already loaded bundle with this url and version; only
        // when it returns none is a download started and the lookup repeated. asset can still be
        // null afterwards, which callers check.
        mRef.asset = AssetBundleManager.getAssetBundle(mRef.url, mRef.version);
        if (!mRef.asset)
        {
            yield return StartCoroutine(AssetBundleManager.downloadAssetBundle(mRef.url, mRef.version));
            mRef.asset = AssetBundleManager.getAssetBundle(mRef.url, mRef.version);
        }
        yield return null;
    }
    // 从资源包中加载对象
    public static IEnumerator LoadObjectFromBundle(AssetBundleRef mRef, string ObjectName = "UIRoot")
    {
        // With no bundle loaded, mainObject keeps its previous value; otherwise it is set to the
        // named GameObject, or null if the bundle lacks it.
        if (mRef.asset != null)
        {
            mRef.mainObject = mRef.asset.Load(ObjectName, typeof(GameObject));
        }
        yield return null;
    }
    // 自定义规则的资源Bundle
    public class AssetBundleRef
    {
        /// <summary>
        /// Pairs a bundle's url and version, the key passed to the manager, with the loaded bundle
        /// and the object loaded from it.
        /// </summary>
        public UnityEngine.Object mainObject;
        public AssetBundle asset;
        public string url;
        public int version;
        public AssetBundleRef(String u, int v)
        {
            url = u;
            version = v;
        }
        public void Unload()
        {
            // asset is cleared after unloading so a second call does nothing; url and version are
            // kept.
            if (asset)
            {
                AssetBundleManager.Unload(url, version, false);
                asset = null;
            }
        }
    }
}
