/*
 * Shows a popup digit: Play picks the sprite at index Number, clamped into the array, and
 * ShowState grows it from zero to full scale over about a third of a second before
 * GL10Manager.Single destroys it. For example, 7 with five sprites shows index 4.
 */
using UnityEngine;

public class GL10Number : AntTouchBase
{

    public Sprite[] m_Numbers;

    public SpriteRenderer SpRender;

    [HideInInspector]
    public int Number;

    private void setScaleZero()
    {
        Self.localScale = Vector3.zero;
    }

    protected override void Awake()
    {
        base.Awake();
        // Scale starts at zero so nothing flashes at full size before Play runs.
        setScaleZero();
    }
    protected override void Start()
    {
        base.Start();
    }

    public void Play()
    {
        setScaleZero();
        SpRender.sprite = m_Numbers[Mathf.Clamp(Number, 0, m_Numbers.Length - 1)];
        ChangToState(new ShowState());
    }
    protected class ShowState : SCTouch2D.IBaseState<GL10Number>
    {
        float time = 0;
        public override void Execute(SCTouch2D target)
        {
            // The rate of 3 makes time reach 1 after about 0.33 seconds, and the scale is clamped
            // so it never passes 1.
            time += Time.deltaTime * 3;
            Target.Self.localScale = Vector3.one * Mathf.Clamp01(time);
            if (time > 1)
            {
                GL10Manager.Single.DestroyNumber(Target);
            }
        }
    }
}
