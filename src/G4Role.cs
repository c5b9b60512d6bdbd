/*
 * Base for the chasing characters. It provides a jittered anchor point, a lerped move toward a
 * target with optional screen clamping, and a strive ratio based on the distance from the anchor
 * toward LimitedRight. CompleteState marks a finished role, and isCompleteRun tests for it.
 */
using UnityEngine;

public class G4Role : AntTouchBase
{
    /// <summary>
    /// 原始位置
    /// </summary>
    protected RandomPositionTime OriginalPosition;
    /// <summary>
    /// 限定右边的距离
    /// </summary>
    protected float LimitedRight = 4;

    /// <summary>
    /// 动画速度 正负代表方向
    /// </summary>
    public virtual void setAnimSpeed(float t) { }

    /// <summary>
    /// 获取距离
    /// </summary>
    protected float getDistanceFixedToLimit()
    {
        if (OriginalPosition != null) return LimitedRight - OriginalPosition.FixedPosition.x;
        return 0;
    }
    /// <summary>
    /// 追赶力度, 最大为1
    /// </summary>
    protected float getStriveSpeed()
    {
        if (OriginalPosition != null)
        {
            float fixedX = OriginalPosition.FixedPosition.x;
            // The ratio is 1 exactly at LimitedRight and 0 at the anchor. Left of the anchor, Abs
            // still gives a positive value.
            return Mathf.Abs(Position.x - fixedX) / (LimitedRight - fixedX);
        }
        return 0;
    }
    /// <summary>
    /// 移动到位置
    /// </summary>
    /// <param name="p">目的地</param>
    /// <param name="scale">速度比例</param>
    protected void FlyToPosition(Vector3 p, float scale = 4, bool clampToScreen = true)
    {
        // The target is clamped through G4Manager using LimitedRight. Then z is copied from the
        // current position so moves stay in the same layer.
        if (clampToScreen) p = G4Manager.Single.ClampScreenWidth(p, LimitedRight);
        p.z = Self.position.z;
        // Each frame covers deltaTime*scale of the remaining distance. At 60 fps with scale 4 that
        // is about 6.7%, so movement eases in rather than arriving.
        Self.position = Vector3.Lerp(Self.position, p, Time.deltaTime * scale);
    }

    /// <summary>
    /// 完成追赶基本
    /// </summary>
    public bool isCompleteRun() { return getCurrentState() is CompleteState; }

    /// <summary>
    /// 随机的点 只有X一个方向
    /// </summary>
    protected class RandomPositionTime
    {
        float time;
        public Vector3 FixedPosition = new Vector3(-3, 0);
        Vector3 PointOff = Vector3.zero;
        float dx = 0.1f;
        public RandomPositionTime() { }
        public RandomPositionTime(Vector3 init, float d)
        {
            FixedPosition = init;
            dx = d;
        }
        public Vector3 RandomPosition
        {
            get
            {
                // The offset is rerolled at most once per second, each axis in [-dx, dx]. Between
                // rerolls every read returns the same point.
                if (Time.time - time > 1)
                {
                    time = Time.time;
                    PointOff = new Vector3(Rnd, Rnd);
                }
                return FixedPosition + PointOff;
            }
        }
        float Rnd { get { return Random.Range(-dx, dx); } }
    }

    /// <summary>
    /// 完成追赶
    /// </summary>
    protected class CompleteState : SCTouch2D.IBaseState<G4Player>
    {
    }
}
