/*
 * A memory-game card that flips through a y-axis rotation with an exSprite shear. In RunState, a
 * tap that GL7Manager allows registers the card and plays TurnFront, whose completion reports back
 * to the manager. TurnBack turns the card face down and can return it to RunState. Matched cards
 * switch their material to a flow-light shader and sweep its offset once. Each card holds a
 * destination used for its dealing path and for sorting cards top row first, then left to right.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GL7Card : AntTouchBase
{
    public Texture2D m_FlowTexture2D;
    private Vector3 m_DesPosition;

    private exSprite exsprite;

    protected override void Start()
    {
        base.Start();

        // TurnBack and TurnFront shear this component, so they need Start to have run.
        exsprite = GetComponent <exSprite>();

    }

    public Vector3 DesPosition
    {
        get { return m_DesPosition; } set { m_DesPosition = value; }
    }

    Material mMat;
    
    public void SetMainTexture2D(Texture2D texture)
    {
        // The material is fetched once and cached; SetFlowOffset and SetGameCardComplete use mMat,
        // so a texture must be set first.
        if (!mMat)
            mMat = renderer.material;
        mMat.mainTexture = texture;
    }
    public void SetFlowOffset(float p)
    {
        // The offset runs from 0.5 at p = 0 to -0.5 at p = 1 or more.
        mMat.SetFloat("_uvaddspeed", 0.5f - Mathf.Clamp01(p));
    }


    /// <summary>
    /// -1 means no number assigned, and IsEqualNumber never matches such a card.
    /// </summary>
    int TextureNo = -1;
    public int CardNumber
    {
        get { return TextureNo; } set { TextureNo = value; }
    }
    public void SetGamePlay()
    {
        ChangToState(new RunState());
    }
    public void SetTurnBackState(bool toPlay = false)
    {
        TurnBack tb = new TurnBack();
        if (toPlay)
        {
            tb.doing = () =>
            {
                SetGamePlay();
            };
        }
        ChangToState(tb);
    }

    bool m_isComplete = false;
    public void SetGameCardComplete()
    {
        m_isComplete = true;
        mMat.shader = Shader.Find("Custom/GL7Flow");
        mMat.SetTexture("_LightTex", m_FlowTexture2D);
        SetFlowOffset(0);
        ChangToState(new FlowLightState());
    }

    

    public bool IsTurnComplete()
    {
        return m_isComplete;
    }
    public static bool IsEqualNumber(GL7Card a,GL7Card b)
    {
        return a.TextureNo != -1 && b.TextureNo != -1 && a.TextureNo == b.TextureNo;
    }
    public static void SortListCard(List<GL7Card> Cards)
    {
        // The list is sorted in place, so callers see the new order.
        Cards.Sort(new PosiComparer());
        if (Debug.isDebugBuild)
        {
            foreach (var c in Cards)
            {
                Debug.Log(c.DesPosition);
            }
        }

    }

    public Vector3[] getPointsPath()
    {
        Vector3 p = Self.position;
        // The middle point is a third of the way in x and 0.3 above the destination, for example
        // (0,0,0) to (3,1,0) passes (1,1.3,0); z is forced to 0.
        return new Vector3[]{p,
            new Vector3(p.x +(DesPosition.x - p.x)/3.0f,DesPosition.y + 0.3f,0),
            DesPosition};
    }
    public Vector3[] getOutPointsPath()
    {
        Vector3 p = Self.position;
        // Cards leave toward (-4,-5,0), below the -4.3 line that GL7Manager.CheckAllCardHide waits
        // for.
        Vector3 end = new Vector3(-4, -5, 0);
        return new Vector3[]{p,
            new Vector3(p.x +(end.x - p.x)/3.0f,p.y + 0.3f,0),
            end};
    }


    protected class PosiComparer : IComparer<GL7Card>
    {
        public int Compare(GL7Card x, GL7Card y)
        {
            var a = x.DesPosition; var b = y.DesPosition;
            // A higher y sorts first; on equal y a smaller x sorts first, and equal positions
            // compare as 0.
            if (a.y > b.y) return -1;
            else if (a.y < b.y) return 1;
            else
            {
                if (a.x > b.x) return 1;
                else if (a.x < b.x) return -1;
                return 0;
            }
        }
    }


    protected class TurnBack : SCTouch2D.IBaseState<GL7Card>
    {
        float time = 0;
        public System.Action doing;
        public override void Execute(SCTouch2D target)
        {
            // The rate of 2.5 makes the flip take 0.4 seconds; the shear rises to 0.2 at 90
            // degrees and falls back to 0 at 180.
            time += Time.deltaTime * 2.5f;
            float p = Mathf.Clamp01(time);
            float angle = 180 * p;
            if (angle < 90)
                Target.exsprite.shear = new Vector2(0, 0.2f * (angle / 90));
            else if (angle >= 90)
                Target.exsprite.shear = new Vector2(0, 0.2f * ((180 - angle) / 90));

            Target.Self.localEulerAngles = Vector3.up * angle;

            if (time > 1)
            {
                Target.exsprite.shear = Vector2.zero;
                Target.Self.localEulerAngles = new Vector3(0, 180, 0);

                // The state is cleared before the callback so a state it sets, such as RunState,
                // is not overwritten.
                Target.ChangToState(null);
                if (doing != null)
                    doing();


            }
        }

    }

    protected class TurnFront : SCTouch2D.IBaseState<GL7Card>
    {

        /// <summary>
        /// desAngle keeps its default 0 here, so the card turns from -180 to 0.
        /// </summary>
        float desAngle;
        float time = 0;
        public System.Action doing;
        public override void Enter(SCTouch2D target)
        {
            base.Enter(target);
            IWSound.fanpai_zipai_fanpai();
        }
        public override void Execute(SCTouch2D target)
        {
            time += Time.deltaTime * 2.5f;
            float p = Mathf.Clamp01(time);
            float angle = Mathf.Lerp(-180, desAngle, p);
            Target.Self.localEulerAngles = Vector3.up * angle;
            // The shear is 0 at -180, 0.2 at -90 and 0 again at 0.
            Target.exsprite.shear = new Vector2(0, 0.2f * (1 - Mathf.Abs(angle + 90) / 90));
            if (time > 1)
            {
                Target.exsprite.shear = Vector2.zero;
                Target.Self.localEulerAngles = new Vector3(0, 0, 0);

                Target.ChangToState(null);
                if (doing != null)
                    doing();


            }
        }

    }

    protected class RunState : SCTouch2D.IBaseState<GL7Card>
    {
        public override bool touchDown(Vector3 t)
        {
            if (!GL7Manager.Single.IsCanTurnTouch())
                return false;
            TurnFront tf = new TurnFront();

            // The card is registered before the flip starts, so taps during the flip are already
            // counted against the two open slots.
            GL7Manager.Single.TurnOneCard(Target);
            tf.doing = () =>
            {
                GL7Manager.Single.TurnOneComplete(Target);
            };

            Target.ChangToState(tf);

            return false;
        }

    }


    protected class FlowLightState : SCTouch2D.IBaseState<GL7Card>
    {
        float time = 0;
        public override void Execute(SCTouch2D target)
        {
            // The rate of 2.3 makes the sweep take about 0.43 seconds.
            time += Time.deltaTime * 2.3f;

            Target.SetFlowOffset(time);
            if (time > 1)
            {

                Target.ChangToState(null);

            }
        }
    }
}
