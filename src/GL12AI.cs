/*
 * Walks a computer-controlled role along a grid path. OnShowBegin places it on the first point and
 * fades it in, then starts AIGotoState. That state moves it toward each point in turn, marks each
 * reached cell blue, and reports to GL12Manager after the last point.
 */
using UnityEngine;

public class GL12AI : GL12Role
{
    public override void OnShowBegin(int[,] path)
    {
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
            Self.localScale = Vector3.one;
        }
        MapPath = path;
        Point = 0;
        PLength = MapPath.GetLength(0);
        setPosition2D(getPointFromAtPosition(Point));
        AdjustDirectionForward(); 
        
        SCSpriteFadeIn.FadeIn(this, 0.4f, () => {
            runAnim[A_RUN].Play();
            MainFSM.ChangeState(new AIGotoState());
        });
    }

    protected class AIGotoState : SCTouchObject.BaseState<GL12AI>
    {
        Vector3 nextStep;
        public override void Enter(SCTouchObject target)
        {
            base.Enter(target);
            // Starting at the current position makes the first frame arrive at once, marking point
            // 0 before heading to point 1.
            nextStep = Target.Self.position;
        }
        public override void Execute(SCTouchObject target)
        {
            GL12Manager.Single.PlayAntStepSound();
            // Moves at one unit per second. The exact equality check works because MoveTowards
            // returns the target itself once it is within a step.
            Target.Self.position = Vector3.MoveTowards(Target.Self.position, nextStep, Time.deltaTime);
            if (Target.Self.position == nextStep)
            {
                GL12Manager.Single.MaskLight(Target.Point, GL12Block.MaskLight.Blue);
                Target.Point++;
                if (Target.Point >= Target.PLength)
                {
                    Target.MainFSM.ChangeState(null);
                    Target.runAnim["idle"].Play();
                    GL12Manager.Single.MSGOnAIFirstFinish();
                }
                else
                {
                    nextStep = Target.getPointFromAtPosition(Target.Point);
                }
                Target.AdjustDirectionNextPoint(nextStep.x);
            }
        }
    }
}
