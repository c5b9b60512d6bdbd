/*
 * A pupa that loops its run clip. Tapping during run plays a sound and restarts the clip. After
 * the third end of run it switches to walk, and the end of walk plays a sound and tells
 * GL06Manager to show the last baby.
 */
using UnityEngine;

public class GL06AntPupa : AntTouchBase
{
    const string run = "run";
    const string walk = "walk";

    SPAnimStateMgr runAnim;

    int Count;
    int MaxCount = 3;

    public GL06AntPupa() { }

    protected override void Start()
    {
        base.Start();
        runAnim = new SPAnimStateMgr(gameObject);
        runAnim.RunStateAnimAdd(new string[] { run, walk }, 0);
        runAnim[run].addStateEvent(1, OnEndRun);
        runAnim[walk].addStateEvent(1, OnEndWalk);
    }

    void OnEndRun()
    {
        // Count is never reset, so walk starts on the third end of run and on every end after it.
        if ((++Count) >= MaxCount)
        {
            runAnim[walk].Play();
        }
    }
    void OnEndWalk()
    {
        IWSound.weishi_mayitiao();
        // 显示最后一个baby
        GL06Manager.Single.OnShowLastBaby();
    }

    public override bool OnTouchDown(Vector3 T)
    {
        if (runAnim[run].IsRunning())
        {
            IWSound.weishi_dianjiyong();
            runAnim[run].Play(0);
        }
        return base.OnTouchDown(T);
    }
}
