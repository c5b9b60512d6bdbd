/*
 * Drives a home screen with static state. Start finds UIRoot, registers two panels by name, routes
 * three buttons to one click handler, shows the language variant of the ad panel and shows the
 * home panel. Click tells the buttons apart by comparing the sender with the stored objects, then
 * shows or hides panels or calls the helper.
 */
using System;
using System.Collections.Generic;
using UnityEngine; 

public class ScriptMain1
{
    private static Transform m_Root;
    private static GameObject buttonHome;
    private static GameObject buttonExitAd;
    private static GameObject buttonDown;

    /// <summary>
    /// Dictionary.Add throws on a duplicate key, so running Start a second time against the same
    /// dictionary throws before any button is bound.
    /// </summary>
    private static Dictionary<string, GameObject> mPanelDic = new Dictionary<string, GameObject>();

    //启动
    private static void Start()
    {
        //拿到UI界面
        m_Root = GameObject.Find("UIRoot").transform;

        //添加Pannel物体到字典里。
        mPanelDic.Add("PanelAd", m_Root.Find("PanelAd").gameObject);
        mPanelDic.Add("PanelHome", m_Root.Find("PanelHome").gameObject);


        buttonHome = m_Root.Find("PanelHome/btn_home").gameObject;
        buttonExitAd = m_Root.Find("PanelAd/btn_exit").gameObject;
        buttonDown = m_Root.Find("PanelAd/btn_down").gameObject;


        // Assigning onClick replaces any delegate already on each listener, so the single Click
        // method handles all three buttons.
        UIEventListener.Get(buttonHome).onClick = Click;
        UIEventListener.Get(buttonExitAd).onClick = Click;
        UIEventListener.Get(buttonDown).onClick = Click;

        OnLanguageChanged();
        ShowPanel("PanelHome", true, false);
     
    }

    private static void OnLanguageChanged()
    {
        // Only the exact name "Chinese" selects the Chinese block; any other language shows the
        // English one.
        string curName = Localization.language;


        if (curName == "Chinese")
        {
            if (Debug.isDebugBuild)
                Debug.Log("中文");
            m_Root.Find("PanelAd/English").gameObject.SetActive(false);
            m_Root.Find("PanelAd/Chinese").gameObject.SetActive(true);
        }
        else
        {
            if (Debug.isDebugBuild)
                Debug.Log("英文");

            m_Root.Find("PanelAd/English").gameObject.SetActive(true);
            m_Root.Find("PanelAd/Chinese").gameObject.SetActive(false);
        }


    }

    private static void Update()
    {
    }

    private static void Exit()
    {
    }

    private static void Click(GameObject go)
    {
        if (go.Equals(buttonHome))
        {
            if (Debug.isDebugBuild)
                Debug.Log("Click btn Home");


            // If the helper reports the other app is not installed, the ad panel is shown. If it
            // is installed and running, this application quits; if it is installed but not
            // running, the helper starts it.
            var home = Baby2HomeAdHelper.Zenreno;
            if (!home.IsInstallationZenreno())
            {
                ShowPanel("PanelAd", true, false);
            }
            else
            {
                if (home.IsZenrenoRun())
                {
                    Application.Quit();
                }
                else
                {
                    home.StarttheZenreno();
                }
            }
            

        }
        else if (go.Equals(buttonExitAd))
        {
            if (Debug.isDebugBuild)
                Debug.Log("Click btn Exit");


            // Only PanelAd is hidden here. With modal false, PanelHome keeps whatever state it had
            // underneath.
            ShowPanel("PanelAd", false, false);
        }
        else if (go.Equals(buttonDown))
        {

           var home = Baby2HomeAdHelper.Zenreno;

            home.ChoosedMarket();
        }     
    }

    /// <summary>
    /// An unknown panelName toggles nothing. When modal is true, every other registered panel is
    /// hidden regardless of active.
    /// </summary>
    static void ShowPanel(string panelName, bool active, bool modal)
    {

        if (mPanelDic.ContainsKey(panelName))
        {
            mPanelDic[panelName].SetActive(active);
        }
        // Other panels are hidden even when active is false, so a modal hide leaves every
        // registered panel hidden.
        if (modal)//需要显示背景遮罩。
        {
            foreach (KeyValuePair<string, GameObject> item in mPanelDic)
            {
                if (item.Key == panelName)
                {

                }
                else
                {
                    item.Value.SetActive(false);
                }
            }
        }
    }

}
