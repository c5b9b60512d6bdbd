/*
 * A grid tile that switches among three sprites by MaskLight and grows in from a curve when shown.
 * On the game-complete event it falls at one of five random speeds, until the reset event stops it
 * and restores the first sprite.
 */
using UnityEngine;

public class GL12Block :AntBase
{
    public AnimationCurve m_ShowCurve;
    public Sprite[] m_Sprites;
    public SpriteRenderer mRender;

    /// <summary>
    /// Set by the parameterless Mask and read by IsMask; OnEventResetGame does not reset it.
    /// </summary>
    private bool m_IsMask;

    /// <summary>
    /// Fall speeds in units per second, drawn per block so tiles drop unevenly.
    /// </summary>
    float[] fallSpeeds = new float[] { 5, 5.5f, 6, 6.5f, 7 };

    public enum MaskLight { Source, Blue, Yellow }

    public bool IsMask()
    {
        return m_IsMask;
    }
    public void Mask(MaskLight m)
    {
        // Source, Blue and Yellow map to sprites 0, 1 and 2, so m_Sprites needs three entries.
        switch (m)
        {
            case MaskLight.Source: SetSourceSprite(); break;
            case MaskLight.Blue: SetLightSprite(); break;
            case MaskLight.Yellow: SetMaskSprite(); break;
        }
    }
    public void Mask()
    {
        m_IsMask = true;
    }
    void AtProcessCurver(float p)
    {
        Self.localScale = Vector3.one * m_ShowCurve.Evaluate(p);
    }
    public void SetSourceSprite()
    {
        mRender.sprite = m_Sprites[0];
    }
    public void SetLightSprite()
    {
        mRender.sprite = m_Sprites[1];
    }
    public void SetMaskSprite()
    {
        mRender.sprite = m_Sprites[2];
    }
    public void SetSpriteAlpha(float a)
    {
        Color color = mRender.color;
        color.a = a;
        mRender.color = color;
    }

    public void OnShowBlock(Vector3 p)
    {
        AtProcessCurver(0);
        Self.position = p;
        MainFSM.ChangeState(new ShowState());
    }

    protected class ShowState : SCTouchObject.BaseState<GL12Block>
    {
        float time;
        public override void Execute(SCTouchObject target)
        {
            // At double speed the curve finishes in half a second; the scale is then set to
            // exactly 1 whatever the curve's end value.
            time += Time.deltaTime*2;
            Target.Self.localScale = Vector3.one * Target.m_ShowCurve.Evaluate(Mathf.Clamp01(time));
            if (time > 1)
            {
                Target.Self.localScale = Vector3.one;
                Target.MainFSM.ChangeState(null);
            }
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        IWGameEventMgr.Instance.AddListener(GameEventKey.KEY_GAMECOMPLETE, OnEventWrongLater);
        IWGameEventMgr.Instance.AddListener(GameEventKey.KEY_RESETGAME, OnEventResetGame);
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        IWGameEventMgr.Instance.RemoveListener(GameEventKey.KEY_GAMECOMPLETE, OnEventWrongLater);
        IWGameEventMgr.Instance.RemoveListener(GameEventKey.KEY_RESETGAME, OnEventResetGame);
    }

    protected virtual void OnEventWrongLater(IWGameEvent T)
    {
        DownState state = new DownState();
        state.speed = fallSpeeds[Random.Range(0, fallSpeeds.Length)];
        MainFSM.ChangeState(state);
    }
    protected virtual void OnEventResetGame(IWGameEvent T)
    {
        // Clearing the state stops the fall, but the block keeps its lowered position.
        MainFSM.ChangeState(null);
        SetSourceSprite();
    }

    protected class DownState : SCTouchObject.BaseState<GL12Block>
    {
        public float speed = 1;
        public override void Execute(SCTouchObject target)
        {
            Target.Self.position += Vector3.down * Time.deltaTime * speed;
        }
    }

}
