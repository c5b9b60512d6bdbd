/*
 * Runs the falling-sweets round. Each running frame ticks a command center, whose Workshop command
 * spawns a sweet or bomb at a random top position every 0.6 s and records it in a list; props
 * leave that list through OnDestroyProp. Game events drive the flow: reset unpauses spawning, a
 * bomb pauses it until the recovery event, and each caught sweet adds to the count in
 * GL11GameData. Reaching the target sends loose props away and broadcasts game-complete half a
 * second later. GameData is created in Start, so the sugar and clear handlers rely on Start having
 * run first.
 */
using UnityEngine;
using System.Collections.Generic;

//------------------------------//
// 数据处理
//------------------------------//
public class GL11GameData
{
    public int CurrentSugar;
    public int MaxSugars = 15;

    public bool IsEnough()
    {
        return CurrentSugar >= MaxSugars;
    }
    /// <summary>
    /// Tells whether adding n would reach the target without changing the count; e.g. with 13
    /// caught, NextSugar(2) gives 13 + 2 &gt;= 15, true.
    /// </summary>
    public bool NextSugar(int n)
    {
        return CurrentSugar+n >= MaxSugars;
    }
    public void AddSugar(int n=1)
    {
        CurrentSugar += n;
    }
    public void Clear()
    {
        CurrentSugar = 0;
    }
}

//------------------------------//
// Manager
//------------------------------//
public class GL11Manager : AntBase<GL11Manager>
{
    /// <summary>
    /// Prefab pools: OnAddOneProp uses this one for type 1 and m_Bombs for any other type; each
    /// needs at least one entry, as Random.Range(0, 0) returns 0 and indexing an empty array
    /// throws.
    /// </summary>
    public GL11Prop[] m_TangGuos;
    public GL11Prop[] m_Bombs;

    public GL11BombEffect m_BombEffect;

    /// <summary>
    /// Every spawned prop still alive; OnDestroyProp removes entries, and the hit checks iterate
    /// it.
    /// </summary>
    List<GL11Prop> game_AllProps = new List<GL11Prop>();
    /// <summary>
    /// Runs the Workshop spawner from OnUpdate; the event handlers flip Pause to stop and restart
    /// spawning.
    /// </summary>
    protected SCTouchObject.CommandCenter m_PropFactory = new SCTouchObject.CommandCenter();
    GL11GameData GameData;

    public int GetCurrentScore()
    {
        return GameData.CurrentSugar;
    }
    public int GetMaxScore()
    {
        return GameData.MaxSugars;
    }

    /// <summary>
    /// Type 1 takes a random sweet prefab and any other value a random bomb; x is drawn from -3.5
    /// to 3.5 and y starts at 4, above the play area.
    /// </summary>
    public void OnAddOneProp(int type)
    {
        GL11Prop prefab;
        if (type == 1)
        {
             prefab = m_TangGuos[Random.Range(0, m_TangGuos.Length)];
        }
        else
        {
             prefab = m_Bombs[Random.Range(0, m_Bombs.Length)];
        }
        GL11Prop gameprop = Instantiate(prefab) as GL11Prop;
        gameprop.transform.position = new Vector3(Random.Range(-3.5f, 3.5f), 4f, 0);
        gameprop.BeginToPlay();
        game_AllProps.Add(gameprop);
    }
    public void OnDestroyProp(GL11Prop prop)
    {
        game_AllProps.Remove(prop);
        GameObject.Destroy(prop.gameObject);
    }
    /// <summary>
    /// True when every tracked prop is in the hit state, and also when the list is empty.
    /// </summary>
    public bool IsAllLoseLoopProps()
    {
        foreach (var c in game_AllProps)
            if (!c.IsHitComplete()) return false;
        return true;
    }
    public void ClearNotHitState()
    {
        foreach (var c in game_AllProps)
            if (!c.IsHitComplete())
            {
                // Sends each uncaught prop to y = -10, below the -5 line at which GL11Prop's run
                // state removes it through OnDestroyProp.
                c.Self.position = Vector3.down * 10;
            }
    }
    public GL11BombEffect OnShowBombEffect()
    {
        return Instantiate(m_BombEffect) as GL11BombEffect;
    }
    public void OnDestroyEffect(GL11BombEffect effect)
    {
        GameObject.Destroy(effect.gameObject);
    }

    void OnEventGameInit(IWGameEvent T)
    {
        m_PropFactory.Pause = false;
    }
    void OnEventGameBombGet(IWGameEvent T)
    {
        m_PropFactory.Pause = true;
    }
    void OnEventAntRevert(IWGameEvent T)
    {
        m_PropFactory.Pause = false;
    }
    void OnEventGetOneSugar(IWGameEvent T)
    {
        // The game ends once, on the sweet that reaches the target; sweets landing with it (in the same
        // physics step) are not counted.
        if (GameData.IsEnough()) return;
        GameData.AddSugar(1);
        if (GameData.IsEnough())
        {
            IWGameEventMgr.Instance.Broadcast(GameEventKey.KEY_SCORECOMPLATE);
        }
    }
    void OnEventClearScore(IWGameEvent T)
    {
        GameData.Clear();
    }
    void OnEventGameCompleteBefore(IWGameEvent T)
    {
        // Clearing and pausing the spawner stops new props before loose ones are sent away; the
        // 0.5 s wait comes before game-complete, which this class, the player and the end effect
        // all handle.
        m_PropFactory.Clear();
        m_PropFactory.Pause = true;
        ClearNotHitState();
        WaitGoToDoing(0.5f, () =>
        {
            IWGameEventMgr.Instance.Broadcast(GameEventKey.KEY_GAMECOMPLETE);
        });
    }
    void OnEventGameComplete(IWGameEvent T)
    {
        IWGameFullScreenEffect.Holder(1f, () => { IWSound.JDX_qingzhu(); });
    }

    protected override void Start()
    {
        base.Start();

        // On screens wider than 1.5:1, moves the camera by 3.2 minus its orthographic size and
        // broadcasts the new top edge and a scale of 1.5 / aspect; e.g. aspect 2 gives scale 0.75.
        // GL11Score uses both values to place and shrink itself.
        if (Camera.main.aspect > 1.5f)
        {
            float cameraSize = Camera.main.orthographicSize;
            //实践里证明 上面那个点不动 OrthographicSize越大 高度越大
            Camera.main.transform.position += Vector3.down * (3.2f - cameraSize);
            float shangmian = Camera.main.transform.position.y + cameraSize;
            float suofang = 1.5f / Camera.main.aspect;
            IWGameEventMgr.Instance.Broadcast(GameEventKey.KEY_ADJUST_CAMERA, shangmian, suofang);
        }

        // Spawning stays paused until the reset event, broadcast 0.5 s later, reaches
        // OnEventGameInit and unpauses it.
        m_PropFactory.Pause = true;
        m_PropFactory.AddCommand(new Workshop());
        GameData = new GL11GameData();

        WaitGoToDoing(0.5f, () => {
            IWGameEventMgr.Instance.Broadcast(GameEventKey.KEY_RESRT);
        });
    }
    public override void OnUpdate()
    {
        // Nothing, the spawner included, advances while the game is not running.
        if (!IsIWGameRunning()) return;

        base.OnUpdate();
        m_PropFactory.Update(this);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        IWGameEventMgr.Instance.AddListener(GameEventKey.KEY_RESRT, OnEventGameInit);
        IWGameEventMgr.Instance.AddListener(GameEventKey.KEY_GAMEGETBOMB, OnEventGameBombGet);
        IWGameEventMgr.Instance.AddListener(GameEventKey.KEY_BOMBREVERT, OnEventAntRevert);
        IWGameEventMgr.Instance.AddListener(GameEventKey.KEY_ADDONECOIN, OnEventGetOneSugar);
        IWGameEventMgr.Instance.AddListener(GameEventKey.KEY_CLEARCOIN, OnEventClearScore);
        IWGameEventMgr.Instance.AddListener(GameEventKey.KEY_SCORECOMPLATE, OnEventGameCompleteBefore);
        IWGameEventMgr.Instance.AddListener(GameEventKey.KEY_GAMECOMPLETE, OnEventGameComplete);

    }
    protected override void OnDisable()
    {
        base.OnDisable();
        IWGameEventMgr.Instance.RemoveListener(GameEventKey.KEY_RESRT, OnEventGameInit);
        IWGameEventMgr.Instance.RemoveListener(GameEventKey.KEY_GAMEGETBOMB, OnEventGameBombGet);
        IWGameEventMgr.Instance.RemoveListener(GameEventKey.KEY_BOMBREVERT, OnEventAntRevert);
        IWGameEventMgr.Instance.RemoveListener(GameEventKey.KEY_ADDONECOIN, OnEventGetOneSugar);
        IWGameEventMgr.Instance.RemoveListener(GameEventKey.KEY_CLEARCOIN, OnEventClearScore);
        IWGameEventMgr.Instance.RemoveListener(GameEventKey.KEY_SCORECOMPLATE, OnEventGameCompleteBefore);
        IWGameEventMgr.Instance.RemoveListener(GameEventKey.KEY_GAMECOMPLETE, OnEventGameComplete);
    }

    //------------------------------//
    // 开启 协处理空白
    //------------------------------//
    protected class Workshop : SCTouchObject.Command
    {
        private float time;
        List<int> mBag = new List<int>();
        /// <summary>
        /// Four type-0 and six type-1 entries, so each refill of the bag yields four bombs and six
        /// sweets over ten spawns.
        /// </summary>
        int[] type = new int[]{  0, 0, 0, 0,    1, 1, 1, 1, 1, 1, };

        public override void Execute(SCTouchObject target)
        {
            time += Time.deltaTime;
            if (time > 0.6f)
            {
                // Resetting to 0 instead of subtracting 0.6 drops the overshoot, so spawns come
                // slightly more than 0.6 s apart.
                time = 0;
                Add();
            }
        }
        void Add()
        {
            // Draws from the bag without replacement, taking the last or the first entry with
            // equal chance; once the bag is empty it is refilled from the type list, so every run
            // of ten spawns keeps the fixed mix.
            if (mBag.Count <= 0) mBag = new List<int>(type);

            if (Random.value > 0.5f )
            {
                int p = mBag[mBag.Count - 1];
                mBag.RemoveAt(mBag.Count - 1);
                Single.OnAddOneProp(p);
            }
            else
            {
                int p = mBag[0];
                mBag.RemoveAt(0);
                Single.OnAddOneProp(p);
            }
            
        }
    }
}
