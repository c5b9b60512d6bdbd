/*
 * Pairs a MonoBehaviour with an Action. IsNull uses Unity's null check on the script, so a
 * destroyed script counts as null, and Doing runs the action only when one was given.
 */
using UnityEngine;
using System;

public class IWDelegate  {

    public IWDelegate(MonoBehaviour script, Action action)
    {
        m_script = script;
        m_action = action;
    }

    public bool IsNull()
    {
        return m_script == null;
    }

    public void Doing()
    {
        if (m_action != null)
        {
            m_action();
        }
    }

    public MonoBehaviour getMono()
    {
        return m_script;
    }
    public Action getAction()
    {
        return m_action;
    }

    private MonoBehaviour m_script;
    private Action m_action;

}
