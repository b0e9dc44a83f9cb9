/*
 * Enemy that alternates a two-leg jump attack with a straight move attack toward the target.
 * AutoDecision only fires the animation trigger. The Anim* methods set up the first leg, and
 * UpdateAction moves along it and chains the next leg through actionStep.
 */
using UnityEngine;

public class AICandle : AI
{
    public override void Awake()
    {
        base.Awake();
        SetInitPosition();
    }

    public override void AutoDecision()
    {
        if (DecAction == false) return;
        // actionSelect flips between 0 and 1 on every decision, so jump and move attacks
        // alternate.
        if (actionSelect == 0)
        {
            actionSelect = 1;
        }
        else
        {
            actionSelect = 0;
        }
        if (actionSelect == 0)
        {
            SetTriggerJump();
        }
        else if (actionSelect == 1)
        {
            SetTriggerMoveAttack();
        }
    }

    public override void UpdateAction()
    {
        if (currentAction == Action.jumpAttack)
        {
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    // The second leg is self-relative with x offset 2 and y offset -2, reversing
                    // the +2 y offset that AnimJumpAttack gives the first leg. It uses step 1.
                    ActionMoveTowardsTargetOffsetNL(Target.none, Action.none, Target.self, 2, Target.self, -2, 1, Action.jumpAttack);
                }
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    ActionToIdle();
                }
            }
        }
        else if (currentAction == Action.moveAttack)
        {
            if (actionStep == 0)
            {
                if (StraightTowardsV2(actionPoint, 1, 0))
                {
                    ActionToIdle();
                }
            }
        }
    }

    void AnimJumpAttack()
    {
        // Starts the jump attack at step 0 with self-relative offsets of 2 in both x and y.
        ActionMoveTowardsTargetOffsetNL(Target.alertTarget, Action.none, Target.self, 2, Target.self, 2, 0, Action.jumpAttack);
    }

    void AnimMoveAttack()
    {
        // Uses the target as x reference and self as y reference, both with offset 0, and then
        // runs a single straight leg at step 0.
        ActionMoveTowardsTargetOffsetNL(Target.alertTarget, Action.none, Target.alertTarget, 0, Target.self, 0, 0, Action.moveAttack);
    }

}
