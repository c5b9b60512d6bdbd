/*
 * Keeps one persistent object that pauses and resumes all game audio on the application pause
 * event. Single creates the object on first use. Awake records the instance and ensures an
 * AudioListener is attached. OnEnable and OnDisable add and remove the pause handler through
 * IWGameEventMgr.
 */
using UnityEngine;

public class IWSoundListener : MonoBehaviour {


    private static IWSoundListener m_single = null;
    public static IWSoundListener Single
    {
        get
        {
            if (!m_single)
            {
                // Constructing the GameObject with this component type runs Awake, which sets
                // m_single before the getter returns; the instance ID is discarded.
                new GameObject(typeof(IWSoundListener).Name, typeof(IWSoundListener)).GetInstanceID();
            }

            return m_single;
        }
    }

    AudioListener m_AudioListener;


    #region attribute

    public void BeginListener()
    {
        // AudioListener.pause is static, so this affects all audio, not just m_AudioListener.
        AudioListener.pause = false;
    }

    public void StopListener()
    {
        AudioListener.pause = true;
    }

    public bool IsListenerPause()
    {
        return (AudioListener.pause);
    }

    void ListenerApplicationPause(IWGameEvent mEvent)
    {
        // Parameter 0 must be a bool: true pauses, false resumes.
        bool bPause = mEvent.GetParameter<bool>(0);

        if (bPause) StopListener();
        else BeginListener();
    }

    #endregion

    #region set

    void Awake()
    {
        m_single = this;

        m_AudioListener = GetComponent<AudioListener>();
        if (!m_AudioListener) m_AudioListener = gameObject.AddComponent<AudioListener>();
    }

    void Start()
    {
        // The object survives scene loads, so its event subscription stays active.
        DontDestroyOnLoad(gameObject);
    }

    #endregion

    #region event

    void OnEnable()
    {
        // Removing the handler in OnDisable keeps a disabled listener from reacting to pause
        // events.
        IWGameEventMgr.Instance.AddListener(EventType.EVENT_ApplicationPause, ListenerApplicationPause);
    }

    void OnDisable()
    {
        IWGameEventMgr.Instance.RemoveListener(EventType.EVENT_ApplicationPause, ListenerApplicationPause);
    }

    #endregion
}
