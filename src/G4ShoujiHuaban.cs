/*
 * A tray of petal slots that the player fills in order. The slot list is reversed so the next slot
 * is its last element: CheckOutCurrent peeks at it and NextOut removes it. CompleteCurrent swaps
 * in the filled sprite and queues a CmdBig scale pulse, and each finished pulse calls
 * CheckIsCompleteGame. Completion fires once, only when no slots remain and no pulses are pending.
 * The tray's root eases to bottom-centre on BeginToPlay and spins away downward on ExitToPlay.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 待收集的花瓣
/// </summary>
public class G4ShoujiHuaban : AntTouchBase
{
    /// <summary>
    /// 放大缩小
    /// </summary>
    public AnimationCurve m_BigCurve;

    /// <summary>
    /// 集合
    /// </summary>
    public Transform[] m_HuaGroups;

    /// <summary>
    /// 替换物
    /// </summary>
    public Sprite m_Replace;

    /// <summary>
    /// 花瓣集合
    /// </summary>
    List<Transform> HuaLists;

    /// <summary>
    /// 目标点
    /// </summary>
    Vector3 targetPosition;

    /// <summary>
    /// 允许收集的花瓣
    /// </summary>
    int Commands = 0;

    /// <summary>
    /// 动画正在运行
    /// </summary>
    bool m_canComplete = true;

    protected override void Start()
    {
        base.Start();
        HuaLists = new List<Transform>(m_HuaGroups);
        // After reversing, removing from the end yields the slots in their m_HuaGroups order.
        HuaLists.Reverse(); // 反顺序
        targetPosition = new Vector3(0, -G4Manager.Single.HalfScreenHeight(), -5);
    }


    /// <summary>
    /// 初始挪入
    /// </summary>
    public void BeginToPlay()
    {
        ChangToState(new MoveState());
    }

    /// <summary>
    /// 退出
    /// </summary>
    public void ExitToPlay()
    {
        targetPosition = new Vector3(0, -G4Manager.Single.HalfScreenHeight() - 2, -5);
        ChangToState(new MoveOutState());
    }


    /// <summary>
    /// 当前待收集的花瓣
    /// </summary>
    public Transform CheckOutCurrent()
    {
        if(HuaLists.Count > 0)
        {
            return HuaLists[HuaLists.Count-1];
        }
        return null;
    }
    /// <summary>
    /// 下个待收集
    /// </summary>
    public void NextOut()
    {
        if(HuaLists.Count > 0)
        {
            HuaLists.RemoveAt(HuaLists.Count - 1);
        }
    }

    /// <summary>
    /// 检测是否为完成游戏
    /// </summary>
    public void CheckIsCompleteGame()
    {
        // Commands counts pulses still running; it is raised in CompleteCurrent and lowered here
        // when a pulse ends. Calling this from anywhere else would let completion fire early.
        Commands--;
        if(HuaLists.Count <= 0 && Commands <= 0 && m_canComplete)
        {
            G4Manager.Single.CompleteCollectionOfPetals();
            IWSound.feixing_huaban_wancheng();
            // This flag keeps completion from firing a second time.
            m_canComplete = false;
        }
    }

    /// <summary>
    /// 当前可处理的进行收集
    /// </summary>
    public void CompleteCurrent(Transform slot)
    {
        slot.gameObject.GetComponent<SpriteRenderer>().sprite = m_Replace;
        SCCommandCenter.AddCommand(new CmdBig { m_target = slot , mono = this});
        Commands++;
        IWSound.feixing_huaban_pengzhang();
    }
    float getBigCurveY(float p)
    {
        return m_BigCurve.Evaluate(Mathf.Clamp01(p));
    }
    /// <summary>
    /// 真正需要移动的对象
    /// </summary>
    Transform Root { get { return Self.root; } }

    /// <summary>
    /// 移动到目标位置
    /// </summary>
    void MoveToTargetPos(float speed = 8)
    {
        // Moving the root carries the whole hierarchy this object belongs to.
        Root.position = Vector3.Lerp(Root.position, targetPosition, Time.deltaTime * speed);
    }


    /// <summary>
    /// 初始进入移动状态
    /// </summary>
    protected class MoveState : SCTouch2D.IBaseState<G4ShoujiHuaban>{
        public override void Execute(SCTouch2D target)
        {
            Target.MoveToTargetPos();
        }
    }
    /// <summary>
    /// 退出
    /// </summary>
    protected class MoveOutState : SCTouch2D.IBaseState<G4ShoujiHuaban>
    {
        public override void Execute(SCTouch2D target)
        {
            // Rotation is 5 degrees per call and is not scaled by deltaTime.
            Target.Self.Rotate(Vector3.forward * -5);
            Target.MoveToTargetPos(1);
        }
    }

    protected class CmdBig : SCCommand
    {
        public G4ShoujiHuaban mono;
        public Transform m_target;
        float time;
        public override void Execute(MonoBehaviour target)
        {
            // The pulse lasts half a second and samples m_BigCurve over 0 to 1. After that it
            // reports completion and closes itself.
            time += Time.deltaTime * 2;
            m_target.localScale = Vector3.one * mono.getBigCurveY(time);
            if (time > 1)
            {
                mono.CheckIsCompleteGame();
                Close();
            }
        }
    }
}
