/*
 * Runs the downloaded panel's behaviour through a CSLE script environment. Start hides the panel's
 * own child Camera when a camera on layer 9 exists, and loads Baby2Data from the bundle handed
 * over by Baby2HomeAd. It then registers the host types the scripts may use, builds every script
 * text asset in that data and evaluates ScriptMain1.Start. Update then forwards language changes
 * to the script.
 */
using System;
using UnityEngine;
using CSLE;

// 在这个地方控制Script的...一些问题，同时，处理的逻辑在这个地方结束吧...
public class Baby2HomeAdAI : MonoBehaviour
{
    string CSUpdateCode;
    Baby2Data mBaby2Data;

    public Baby2Data Data
    {
        get { return mBaby2Data; }
    }

    /// <summary>
    /// Set by Baby2HomeAd.ShowNewPrefab right after AddComponent, before Start runs and reads asset
    /// from it.
    /// </summary>
    public Baby2HomeAd.AssetBundleRef AssetRef {
        get; set;
    }

    string mCurrentLanguage;

    void Start()
    {
        // A camera on layer 9 means the panel's own child named Camera is switched off; the loop
        // stops at the first match.
        foreach ( Camera cam in Camera.allCameras ) {
            if( cam.gameObject.layer == 9 ) {
                this.transform.Find("Camera").gameObject.SetActive(false);
                break;
            }
        }
        mCurrentLanguage = Localization.language;
        mBaby2Data = AssetRef.asset.Load("Baby2Data", typeof(Baby2Data)) as Baby2Data;

        if ( mBaby2Data != null && Debug.isDebugBuild) {
            print("Haha , is ok load Data!!!!");
        }

        // Types are registered before any file is built and before ScriptMain1.Start is evaluated.
        ResetScriptEnv();
        foreach (TextAsset item in mBaby2Data.m_CSAsset) {
            if(Debug.isDebugBuild ) {
                print(item.name+"\n"+item);
            }
            Script.BuildFile(item.name, item.ToString());
        }
        Script.Eval("ScriptMain1.Start();");

    }
    void Update()
    {
        // While timeScale is 0, language changes are not forwarded; mCurrentLanguage keeps the old
        // value, so the change is picked up on the first unpaused frame.
        if (Time.timeScale == 0) return;

        if (mCurrentLanguage != Localization.language) {
            mCurrentLanguage = Localization.language;
            Script.Eval("ScriptMain1.OnLanguageChanged();");
        }
    }
    void ResetScriptEnv()
    {

        Script.Reset();
        // The open generic Dictionary type is looked up by its CLR name and registered under the
        // name "Dictionary".
        Type objType = Type.GetType("System.Collections.Generic.Dictionary`2");
        Script.env.RegType(new RegHelper_Type(objType, "Dictionary"));
        Script.env.RegType(new RegHelper_Type(typeof(UnityEngine.Vector2), null));
        Script.env.RegType(new RegHelper_Type(typeof(UnityEngine.Vector3), null));

        Script.env.RegType(new RegHelper_Type(typeof(UnityEngine.Time), null));
        Script.env.RegType(new RegHelper_Type(typeof(UnityEngine.Application), null));
        Script.env.RegType(new RegHelper_Type(typeof(UnityEngine.Debug), null));
        Script.env.RegType(new RegHelper_Type(typeof(UnityEngine.GameObject), null));
        Script.env.RegType(new RegHelper_Type(typeof(UnityEngine.Component), null));
        Script.env.RegType(new RegHelper_Type(typeof(UnityEngine.Transform), null));
        Script.env.RegType(new RegHelper_Type(typeof(UnityEngine.Object), null));

        Script.env.RegType(new RegHelper_Type(typeof(int[]), "int[]"));
        Script.env.RegType(new RegHelper_Type(typeof(System.Collections.Generic.List<int>), "List<int>"));
        Script.env.RegType(new RegHelper_Type(typeof(string[]), "string[]"));

        // Delegate types are registered with RegHelper_DeleAction so scripts can supply handlers
        // for Action, Action<int>, UIEventListener.VoidDelegate (taking a GameObject) and
        // EventDelegate.Callback.
        Script.env.RegType(new RegHelper_DeleAction(typeof(System.Action), "Action"));
        Script.env.RegType(new RegHelper_DeleAction<int>(typeof(System.Action<int>), "Action<int>"));
        
        Script.env.RegType(new RegHelper_Type(typeof(UIEventListener), null));
        Script.env.RegType(new RegHelper_DeleAction<GameObject>(typeof(UIEventListener.VoidDelegate), "UIEventListener.VoidDelegate"));

        Script.env.RegType(new RegHelper_Type(typeof(EventDelegate), null));
        Script.env.RegType(new RegHelper_DeleAction(typeof(EventDelegate.Callback), "EventDelegate.Callback"));

        Script.env.RegType(new RegHelper_Type(typeof(Localization), null));
        Script.env.RegType(new RegHelper_Type(typeof(UnityEngine.Rect), null));

        Script.env.RegType(new RegHelper_Type(typeof(Baby2HomeAdHelper), null));
        Script.env.RegType(new RegHelper_Type(typeof(IHomeIwawa), null));
    }
    void Clear()
    {
        if (CSUpdateCode == "ScriptMain1.Update();") {
            Script.Eval("ScriptMain1.Exit();");
        }
    } 
}
