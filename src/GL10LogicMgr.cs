/*
 * Drops power-ups on a timer: a lazily built CommandCenter holding one PropDownLoadState advances
 * on each Update and starts paused until BeginToPropDownLoad is called. Each time the timer passes
 * its limit, the next type in a fixed seven-entry cycle goes to the owning GL10Manager's
 * ShowOneProp.
 */
using UnityEngine;

public class GL10LogicMgr : SCFSMBase
{
    private GL10Manager m_MainManager;

    public GL10LogicMgr(GL10Manager main)
    {
        m_MainManager = main;
    }

    public void BeginToPropDownLoad()
    {
        PropDownLoadCenter.Pause = false;
    }

    public void PauseToPropDownLoad()
    {
        PropDownLoadCenter.Pause = true;
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
        PropDownLoadCenter.Update(this);
    }

    private CommandCenter m_propCenter;
    CommandCenter PropDownLoadCenter
    {
        get
        {
            if (m_propCenter == null)
            {
                m_propCenter = new CommandCenter();
                m_propCenter.AddCommand(new PropDownLoadState());
                // Created paused so props only start dropping after the manager unpauses it when
                // the start text ends.
                m_propCenter.Pause = true;
            }
            return m_propCenter;
        }
    }

    protected class PropDownLoadState : Command
    {
        float time = 0;
        int Point = 0;
        /// <summary>
        /// Only the first interval is 2 seconds; every later one is drawn by InitData from 3.3 to
        /// 5.3 seconds.
        /// </summary>
        float maxTime = 2;
        GL10Prop.PTOP_TYPE[] types = {
            GL10Prop.PTOP_TYPE.T_Daliwan,
            GL10Prop.PTOP_TYPE.T_Shandian,
            GL10Prop.PTOP_TYPE.T_Shandian,
            GL10Prop.PTOP_TYPE.T_Daliwan,
            GL10Prop.PTOP_TYPE.T_Shandian,
            GL10Prop.PTOP_TYPE.T_Shandian,
            GL10Prop.PTOP_TYPE.T_Daliwan };

        public override void Execute(SCFSMBase target)
        {
            time += Time.deltaTime;
            if (time > maxTime)
            {
                InitData();
                // Point advances before it is used, so the first drop is types[1], Shandian, and
                // after index 6 the cycle wraps to index 0.
                Point = (Point + 1) % types.Length;
                (target as GL10LogicMgr).m_MainManager.ShowOneProp(types[Point]);
            }
        }

        private void InitData()
        {
            time = 0;
            maxTime = Random.Range(3.3f, 5.3f);
        }
    }
}
