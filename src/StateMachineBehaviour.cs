/*
 * Fires callbacks at chosen normalized times within Animator states. Callers get the component
 * through Get or Create and register marks with addStateEvent, which files them by layer and by
 * state hash. Each frame, Update reads every layer's current state and hands it to that layer's
 * LayerAnimator. LayerAnimator takes the window from last frame's normalized time to this frame's
 * and passes it to LoopTime, which fires each mark the window covered. When a state changes, the
 * old state's window is run out first so its late marks still fire.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class StateMachineBehaviour : MonoBehaviour
{

    //统一管理播放的状态机
    private Animator m_thisAnimator;

    //主要负责的动画层
    private Dictionary<int, LayerAnimator> m_layers = new Dictionary<int, LayerAnimator>();

    public static StateMachineBehaviour Create(Animator m)
    {
        //增加一个挂载到动画的状态机
        var behaviour = m.gameObject.AddComponent<StateMachineBehaviour>();
        behaviour.m_thisAnimator = m;
        return behaviour;
    }

    /// <summary>
    /// Reuses a component already on the animator's GameObject and rebinds it to the given
    /// Animator, so repeated calls never stack components.
    /// </summary>
    public static StateMachineBehaviour Get(Animator m)
    {
        var ret = m.GetComponent<StateMachineBehaviour>();

        if (ret == null)
        {
            ret = Create(m);
        }
        else
        {
            ret.m_thisAnimator = m;
        }
        return ret;
    }




    protected virtual void Update()
    {
        // Unity's bool check on an Object is false for null and destroyed objects, so this also
        // covers the moment before Create sets the field.
        if (!m_thisAnimator)
        {
            return;
        }
        int n = m_thisAnimator.layerCount;
        while (n-- > 0)
        {
            var info = m_thisAnimator.GetCurrentAnimatorStateInfo(n);
            // The state info is read for every layer, but layers with no registered marks are
            // skipped.
            if (m_layers.ContainsKey(n))
            {
                m_layers[n].Update(ref info);
            }
        }
    }

    //注册每层的状态
    public void addStateEvent(int namehash, float t, Action enter, bool mLoop = true, int layer = 0)
    {
        if (!m_layers.ContainsKey(layer))
        {
            m_layers.Add(layer, new LayerAnimator());
        }
        // Marks are appended to a list, so registering the same hash and time twice fires both
        // callbacks.
        addStateEventTime(m_layers[layer].TimeEventList, namehash, t, enter, mLoop);
    }

    static void AddEvent(Dictionary<int, StateEvent> events, int namehash, Action enter)
    {
        if (events.ContainsKey(namehash))
        {
            events[namehash].doing = enter;
        }
        else
        {
            events.Add(namehash, new StateEvent(namehash, enter));
        }
    }

    static void addStateEventTime(Dictionary<int, List<FrameStateEvent>> events, int namehash, float t, Action enter, bool mLoop)
    {
        if (!events.ContainsKey(namehash)) { events.Add(namehash, new List<FrameStateEvent>()); }
        events[namehash].Add(new FrameStateEvent(t, enter, mLoop));
    }
    protected class StateEvent
    {
        public int nameHash;
        public Action doing;
        public StateEvent() { }

        public StateEvent(int hash, Action action) { nameHash = hash; doing = action; }
    }

    //每帧的执行时间
    protected class FrameStateEvent
    {
        public bool loop;
        //执行时间
        public float mTime;

        public Action doing;

        public FrameStateEvent() { }
        public FrameStateEvent(float ratio, Action func, bool mLoop)
        {
            // Only looping marks are clamped to 0..1, because they are compared with the
            // fractional part of normalized time. A non-looping mark keeps a value like 2.5, which
            // means halfway through the third play.
            if (mLoop)
            {
                ratio = Mathf.Clamp01(ratio);
            }
            mTime = ratio;
            doing = func;
            loop = mLoop;
        }

    }

    //计算单词执行
    static void Loop(Dictionary<int, StateEvent> events, int mhash)
    {
        StateEvent stateEvent; Action action;
        if (events.TryGetValue(mhash, out stateEvent))
        {
            if ((action = stateEvent.doing) != null)
            {
                action();
            }
        }
    }

    static void LoopTime(List<FrameStateEvent> events, float p, float t)
    {
        //处理循环
        var t1 = t % 1;
        // The list is walked backwards, so marks registered later fire first within a frame.
        int n = events.Count;
        while (n-- > 0)
        {
            FrameStateEvent e = events[n];
            if (!e.loop)
            {
                // Non-looping marks are compared with raw normalized times: with p=1.8 and t=2.1,
                // a mark at 2.0 fires once and never again.
                if (p <= e.mTime && e.mTime < t)
                {
                    if (e.doing != null)
                    {
                        e.doing();
                    }
                }
            }
            else
            {
                // The window's start within one cycle; p stays raw for the non-looping marks.
                var p1 = p % 1f;
                // The window crossed a cycle boundary. With p=0.9 and t=1.1, t1=0.1, so marks in
                // [0.9, 1.1) or [-0.1, 0.1) fire and a mark at 0.05 is not missed. A window that ends
                // on a whole cycle (t1=0) takes in a mark at 1, which the next one, from 0, leaves out.
                if (p1 > t1)
                {
                    //当前帧后期
                    if (p1 <= e.mTime && (e.mTime < t1 + 1 || t1 == 0))
                    {
                        if (e.doing != null)
                        {
                            e.doing();
                        }
                    }
                    else if (p1 - 1 <= e.mTime && e.mTime < t1)
                    {
                        if (e.doing != null)
                        {
                            e.doing();
                        }
                    }
                }
                else if (p1 <= e.mTime && e.mTime < t1)
                {
                    if (e.doing != null)
                    {
                        e.doing();
                    }
                }
            }
        }
    }
    protected class LayerAnimator
    {
        int m_preID;
        int m_curID;

        float m_preTime;
        float m_curTime;
        float m_curLength;
        float m_preLength = 10000f;
        //所有的状态机播放
        Dictionary<int, List<FrameStateEvent>> TimeEvent = new Dictionary<int, List<FrameStateEvent>>();
        public Dictionary<int, List<FrameStateEvent>> TimeEventList { get { return TimeEvent; } }

        public void Update(ref AnimatorStateInfo info)
        {
            //常规状态机
            m_curID = info.nameHash;

            m_curTime = info.normalizedTime;

            m_curLength = info.length;
            if (m_preID != m_curID)
            {
                //更新上一个动画播放到end
                if (TimeEvent.ContainsKey(m_preID))
                {
                    // Extends the old state's window past its last sample by one frame's time in
                    // the old state's units, plus the time already spent in the new state rescaled
                    // by the length ratio. With an old length of 2s, deltaTime 0.02, new
                    // normalizedTime 0.1 and new length 1s, nt = 0.01 + 0.05 = 0.06.
                    var nt = m_preLength == 0 ? 0 : Time.deltaTime / m_preLength + m_curTime * m_curLength / m_preLength;
                    LoopTime(TimeEvent[m_preID], m_preTime, m_preTime + nt);
                }
                // The new state counts as starting from 0, so its marks between 0 and its first
                // sampled time fire this frame.
                m_preTime = 0;
            }

            //更新当前动画
            if (TimeEvent.ContainsKey(m_curID))
            {
                LoopTime(TimeEvent[m_curID], m_preTime, m_curTime);
            }

            // These values become the start of next frame's window and feed the flush on the next
            // state change.
            m_preID = m_curID;
            m_preTime = m_curTime;
            m_preLength = m_curLength;

        }
    }
}
