/*
 * Shows the caught and target sweet counts as two-digit sprite numbers, refreshed every frame from
 * GL11Manager by RunState, and moves and scales itself when the camera is adjusted.
 */
using UnityEngine;

public class GL11Score : AntBase
{
    public SpriteRenderer Num1, Num0, Denominator1, Denominator0;
    public Sprite[] m_NumSprite, m_DenSprite;

    protected override void Start()
    {
        base.Start();
        MainFSM.ChangeState(new RunState());
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        IWGameEventMgr.Instance.AddListener(GameEventKey.KEY_ADJUST_CAMERA, OnEventGameAdjustCamera);
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        IWGameEventMgr.Instance.RemoveListener(GameEventKey.KEY_ADJUST_CAMERA, OnEventGameAdjustCamera);
    }
    void OnEventGameAdjustCamera(IWGameEvent T)
    {
        // Parameter 0 is the camera's top edge, and the score sits 0.4 below it; parameter 1
        // scales x and y.
        float top = T.GetParameter<float>( 0);
        Self.position = new Vector3(0, top-0.4f, -5);
        float scale = T.GetParameter<float>( 1);
        Self.localScale = new Vector3(scale, scale, 1);
    }

    void setScore(int n)
    {
        // Splits n into digits; e.g. 12 uses sprites 1 and 2. n must be 0 to 99, with ten sprites
        // in each array.
        int tens = n / 10;
        int ones = n % 10;
        Num1.sprite = m_NumSprite[tens];
        Num0.sprite = m_NumSprite[ones];
    }
    void setSum(int n)
    {
        int tens = n / 10;
        int ones = n % 10;
        Denominator1.sprite = m_DenSprite[tens];
        Denominator0.sprite = m_DenSprite[ones];
    }

    protected class RunState : SCTouchObject.BaseState<GL11Score>
    {
        public override void Execute(SCTouchObject target)
        {
            Target.setScore(GL11Manager.Single.GetCurrentScore());
            Target.setSum(GL11Manager.Single.GetMaxScore());
        }
    }
}
