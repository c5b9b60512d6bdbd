/*
 * Runs the fight mini game. Start hands WaitGoToDoing a 0.75 delay for the game-start broadcast
 * and creates the GL10LogicMgr, which OnUpdate advances only while the game runs. When the start
 * text ends, prop drops resume and the fight-start event goes out. Tap events then spawn a splash
 * clone and a number popup. Spawned props are held in m_PropBox. Tapping one broadcasts a power-up
 * event by type, and for lightning that broadcast waits for the bolt animation. Game over pauses
 * drops and removes pending props and bolts. Effects are clones of children of a root object
 * looked up by name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// 游戏逻辑部分
/// </summary>
public class GL10Manager : AntTouchBase<GL10Manager>
{
    #region PropClass
    [Serializable]
    public class PropClass
    {
        public GL10Prop.PTOP_TYPE m_Type;
        public GL10Prop m_Object;
    }
    #endregion

    public enum ROLE_TYPE
    {
        PLAY,AI
    }

    // 数字
    public GL10Number m_GL10Number;

    public PropClass[] m_GL10Props;
    // Game Logic
    private GL10LogicMgr m_GL10LogicMgr;

    protected override void Start()
    {
        base.Start();
        WaitGoToDoing(0.75f, () =>
        {
            IWGameEventMgr.Instance.Broadcast(MyEventType.EVENT_SDM_GAME_START);
        });
        // CompleteStartText, OnLoseOrWinPassPoint and OnUpdate all dereference m_GL10LogicMgr, so
        // they rely on Start having run.
        m_GL10LogicMgr = new GL10LogicMgr(this);
    }

    public override void OnUpdate()
    {
        // While the game is not running, neither the base update nor the drop timer advances, so
        // the interval to the next prop freezes.
        if (this.IsIWGameRunning())
        {
            base.OnUpdate();
            m_GL10LogicMgr.Update(Time.deltaTime);
        }
    }

    #region Event CallBack

    void CompleteStartText(IWGameEvent mEvent)
    {
        m_GL10LogicMgr.BeginToPropDownLoad();
        IWGameEventMgr.Instance.Broadcast(MyEventType.EVENT_SDM_FIGHT_START);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        IWGameEventMgr.Instance.AddListener(MyEventType.EVENT_SDM_START_TEXT_END, CompleteStartText);
        IWGameEventMgr.Instance.AddListener(MyEventType.EVENT_SDM_FIGHT_CLICK, OnClickEffectAtPosition);
        IWGameEventMgr.Instance.AddListener(MyEventType.EVENT_SDM_FIGHT_WATER_EFFECT, OnWaterEffectAtPosition);
        IWGameEventMgr.Instance.AddListener(MyEventType.EVENT_SDM_GAME_OVER, OnLoseOrWinPassPoint);
        IWGameEventMgr.Instance.AddListener(MyEventType.EVENT_SDM_GAME_SUCCESS, OnEventWin);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        IWGameEventMgr.Instance.RemoveListener(MyEventType.EVENT_SDM_START_TEXT_END, CompleteStartText);
        IWGameEventMgr.Instance.RemoveListener(MyEventType.EVENT_SDM_FIGHT_CLICK, OnClickEffectAtPosition);
        IWGameEventMgr.Instance.RemoveListener(MyEventType.EVENT_SDM_FIGHT_WATER_EFFECT, OnWaterEffectAtPosition);
        IWGameEventMgr.Instance.RemoveListener(MyEventType.EVENT_SDM_GAME_OVER, OnLoseOrWinPassPoint);
        IWGameEventMgr.Instance.RemoveListener(MyEventType.EVENT_SDM_GAME_SUCCESS, OnEventWin);
    }

    void OnLoseOrWinPassPoint(IWGameEvent T)
    {
        m_GL10LogicMgr.PauseToPropDownLoad();
        // Lightnings still on their way would strike the falling loser, so they go with the props and are
        // forgotten at once: Destroy waits for the frame's end, and only a bolt in m_Bolts strikes (see below).
        foreach (GameObject b in m_Bolts) Destroy(b);
        m_Bolts.Clear();
        // OnDestroyProp removes from m_PropBox, so the list is copied to an array and cleared
        // before the loop instead of being changed while it is walked.
        GL10Prop[] ps = m_PropBox.ToArray();
        m_PropBox.Clear();
        int i = ps.Length;
        while (i-- > 0)
        {
            // The Unity null test skips entries whose object has already been destroyed.
            if (ps[i]) OnDestroyProp(ps[i]);
        }
    }

    void OnWaterEffectAtPosition(IWGameEvent T)
    {
        // Parameter 0 is the landing point that GL10Player broadcasts when a fighter reaches the
        // water.
        Vector3 p = T.GetParameter<Vector3>(0);
        GameObject go = WaterEffect;
        go.transform.position = p;
        // Each splash clone is destroyed 2 seconds after it appears.
        Destroy(go, 2);
        IWSound.gedou_mayi_luoshui();
    }
    void OnClickEffectAtPosition(IWGameEvent T)
    {
        Vector3 p = T.GetParameter<Vector3>(0);
        OnClickEffectAtPosition(p);
        // Parameter 1 is the tap count sent by GL10Input, shown as a popup number next to the
        // splash.
        this.GetOneNumber(p, T.GetParameter<int>(1));
    }
    void OnEventWin(IWGameEvent T)
    {
        
    }
    #endregion

    #region Effect Other

    private GameObject m_ClickEffect;
    GameObject ClickEffect
    {
        get
        {
            // The template is looked up once and cached; every read of ClickEffect makes a new
            // clone, so callers read it once per effect.
            if (!m_ClickEffect)
            {
                m_ClickEffect = ResRoot.transform.Find("GL10_papa").gameObject;
            }
            return GameObject.Instantiate(m_ClickEffect) as GameObject;
        }
    }

    private GameObject m_ResRoot;
    GameObject ResRoot
    {
        get
        {
            if (!m_ResRoot)
            {
                // The root lookup by name is cached after the first success, and all three effect
                // templates are children of it.
                m_ResRoot = GameObject.Find("__");
            }
            return m_ResRoot;
        }
    }
    public void OnClickEffectAtPosition(Vector3 p)
    {
        GameObject obj = this.ClickEffect;
        obj.transform.position = p;
        Destroy(obj, 2);
    }
    private GL10Number GetOneNumber(Vector3 initPosition,int count)
    {
        // The popup appears half a unit up and right of the tap, for example (1,2,0) becomes
        // (1.5,2.5,0).
        initPosition += new Vector3(0.5f, 0.5f, 0);
        var number = GameObject.Instantiate(m_GL10Number, initPosition, Quaternion.identity) as GL10Number;
        // Number must be set before Play, because Play chooses the sprite from it.
        number.Number = count;
        number.Play();
        return number;
    }


    private GameObject m_WaterEffect;
    GameObject WaterEffect
    {
        get
        {
            if (!m_WaterEffect)
            {
                m_WaterEffect = ResRoot.transform.Find("GL10_shuihua").gameObject;
            }
            return GameObject.Instantiate(m_WaterEffect) as GameObject;
        }
    }

    #endregion
    #region prop

    public void ShowOneProp(GL10Prop.PTOP_TYPE type)
    {
        int  i = -1;

        // Only the first entry whose type matches is spawned; if none matches, nothing is created
        // and m_PropBox is unchanged.
        while (++i < m_GL10Props.Length)
        {
            if (m_GL10Props[i].m_Type == type)
            {
                var prop = GameObject.Instantiate(m_GL10Props[i].m_Object) as GL10Prop;
                prop.BeginToPlay();
                m_PropBox.Add(prop);
                break;
            }
        }
    }

    private List<GL10Prop> m_PropBox = new List<GL10Prop>();

    public void OnDestroyPropFromOnClick(GL10Prop prop)
    {
        // A type with no case here gives no power-up but is still destroyed below.
        switch (prop.mType)
        {
            case GL10Prop.PTOP_TYPE.T_Daliwan:
                OnInitDaliwan();
                break;
            case GL10Prop.PTOP_TYPE.T_Shandian:
                OnInitShandian();
                break;
            case GL10Prop.PTOP_TYPE.T_Dumogu:
                OnInitDumogu();
                break;
        }
        OnDestroyProp(prop);
    }

    void OnInitDaliwan()
    {
        IWSound.gedou_fennu();
        IWGameEventMgr.Instance.Broadcast(MyEventType.EVENT_SDM_FIGHT_FIRST_PROPER);
    }
    void OnInitShandian()
    {
        IWSound.gedou_shandian();
        GameObject bolt = ShanDianEffect;
        m_Bolts.Add(bolt);
        // The bolt appears at the fighter's x with y 0.5 and z -1.
        bolt.transform.position = new Vector3(m_GL10Fight.Self.position.x, 0.5f, -1);

        SPAnimStateMgr anim = new SPAnimStateMgr(bolt);
        string s = "dle";
        anim.RunStateAnimAdd(s, s, 0);

        // When the "dle" animation event fires, the second power-up is broadcast (unless the game
        // ended meanwhile, which forgets the bolts) and the effect is destroyed.
        anim[s].addStateEvent(1, () =>
        {
            if (m_Bolts.Remove(bolt)) IWGameEventMgr.Instance.Broadcast(MyEventType.EVENT_SDM_FIGHT_SECOND_PROPER);
            DestroySomething(bolt);
        }, false);

    }
    void OnInitDumogu()
    {
        IWGameEventMgr.Instance.Broadcast(MyEventType.EVENT_SDM_FIGHT_THIRD_PROPER);
    }

    public void OnDestroyProp(GL10Prop prop)
    {
        // Removing a prop that is not in the box leaves the list unchanged, so a second call for
        // the same prop does no harm to it.
        m_PropBox.Remove(prop);
        Destroy(prop.gameObject);
    }

    public GL10_Fight m_GL10Fight;

    /// <summary>
    /// GL10Number calls this when its grow-in animation finishes.
    /// </summary>
    public void DestroyNumber(GL10Number p)
    {
        Destroy(p.gameObject);
    }
    public void DestroySomething(GameObject g)
    {
        Destroy(g);
    }

    // The lightnings struck, each until its animation ends.
    private List<GameObject> m_Bolts = new List<GameObject>();
    private GameObject m_ShandianEffect;
    GameObject ShanDianEffect
    {
        get
        {
            if (!m_ShandianEffect)
            {
                m_ShandianEffect = ResRoot.transform.Find("GL10_shandian").gameObject;
            }
            return GameObject.Instantiate(m_ShandianEffect) as GameObject;
        }
    }
    #endregion

}
