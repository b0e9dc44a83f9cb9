/*
 * Boss that alternates a two-leg jump with one of two shots. A decision with selectAction other
 * than 0 or 1 starts the jump and arms the next shot, flipping preAttack so shots alternate
 * between Attack with pattern 0 and MoveAttack with pattern 1; the following decision fires the
 * armed shot and resets selectAction to -1. UpdateAction drives the jump legs with JumpTowardsV2
 * and ends them in ActionToIdle.
 */
using UnityEngine;

public class AISparkMan : AI
{
    public int selectAction;
    /// <summary>
    /// Flips on every jump; false arms Attack next, true arms MoveAttack.
    /// </summary>
    bool preAttack = false;

    public override void Awake()
    {
        base.Awake();
        SetInitPosition();
        GetShootComponent();
    }
    public override void AutoDecision()
    {
        if (!DecAction)
        {
            return;
        }
        if (selectAction == 0)
        {
            selectAction = -1;
            SetTriggerAttack();
        }
        else if (selectAction == 1)
        {
            selectAction = -1;
            SetTriggerMoveAttack();
        }
        else
        {
            // E.g. from selectAction -1: jump then Attack, jump then MoveAttack, and round again.
            if (preAttack)
            {
                selectAction = 1;
            }
            else
            {
                selectAction = 0;
            }
            preAttack = !preAttack;
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 3, Target.self, 5, 0, Action.jump);
        }
    }

    public override void UpdateAction()
    {
        if (currentAction == Action.jump)
        {
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1f))
                {
                    // Second leg keeps the x offset 3, uses y offset -5 and actionStep 1.
                    ActionMoveTowardsTargetOffset(Target.none, Action.none, Target.self, 3, Target.self, -5, 1, Action.jump);
                }
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1f))
                {
                    ActionToIdle();
                }
            }
        }
    }
    void AnimAttack()
    {
        LookAtTarget(AlertTarget);
        Shoot(0, AlertTarget);
    }
    void AnimMoveAttack()
    {
        LookAtTarget(AlertTarget);
        Shoot(1, AlertTarget);
    }
}
