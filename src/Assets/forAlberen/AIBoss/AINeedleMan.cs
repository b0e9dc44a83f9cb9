/*
 * Boss that chooses its next action by horizontal distance to the target and never repeats the
 * same distance band twice running, falling back to a plain jump instead. Each choice is set up
 * through ActionMoveTowardsTargetOffset, and UpdateAction plays it in two actionStep legs, each
 * finished when JumpTowardsV2 returns true. The second leg keeps the x offset and negates the y
 * offset, then ends in ActionToIdle. AnimJumpAttack fires pattern 0 at the target.
 */
using UnityEngine;

public class AINeedleMan : AI
{
    /// <summary>
    /// Last choice: 0 close attack, 1 plain jump, 2 jump attack, 3 jumpJump.
    /// </summary>
    public int selectAction;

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
        float tempDis = DistanceAbsX(AlertTarget.transform.position);
        // Bands are strict, so exactly 3 or 7, or 11 and beyond, fall to the jump; e.g. 5 units
        // gives 2, but if the last choice was already 2 it gives 1.
        if (tempDis < 3 && selectAction != 0)
        {
            selectAction = 0;
        }
        else if (tempDis > 3 && tempDis < 7 && selectAction != 2)
        {
            selectAction = 2;
        }
        else if (tempDis > 7 && tempDis < 11 && selectAction != 3)
        {
            selectAction = 3;
        }
        else
        {
            selectAction = 1;
        }
        if (selectAction == 0)
        {
            LookAtTarget(AlertTarget);
            SetTriggerAttack();
        }
        else if (selectAction == 1)
        {
            // Actions 2 and 3 differ from 1 by x offset 0, y offset 4 or 8, and jumpAttack or
            // jumpJump as the last argument, against x 2, y 5 and jump here.
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 2, Target.self, 5, 0, Action.jump);
        }
        else if (selectAction == 2)
        {
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 0, Target.self, 4, 0, Action.jumpAttack);
        }
        else if (selectAction == 3)
        {
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 0, Target.self, 8, 0, Action.jumpJump);
        }
    }
    public override void UpdateAction()
    {
        if (currentAction == Action.jump)
        {
            if (currentAction == Action.jump)
            {
                if (actionStep == 0)
                {
                    if (JumpTowardsV2(actionPoint, 1f))
                    {
                        // Second leg mirrors the first: same x offset, y offset negated,
                        // actionStep 1.
                        ActionMoveTowardsTargetOffset(Target.none, Action.none, Target.self, 2, Target.self, -5, 1, Action.jump);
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
        else if (currentAction == Action.jumpAttack)
        {
            if (currentAction == Action.jumpAttack)
            {
                if (actionStep == 0)
                {
                    if (JumpTowardsV2(actionPoint, 1f))
                    {
                        // Both jump attacks pass Action.jumpAttack for their return leg, where the
                        // plain jump passes Action.none.
                        ActionMoveTowardsTargetOffset(Target.none, Action.jumpAttack, Target.self, 0, Target.self, -4, 1, Action.jumpAttack);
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
        else if (currentAction == Action.jumpJump)
        {
            if (currentAction == Action.jumpJump)
            {
                if (actionStep == 0)
                {
                    if (JumpTowardsV2(actionPoint, 1f))
                    {
                        ActionMoveTowardsTargetOffset(Target.none, Action.jumpAttack, Target.self, 0, Target.self, -8, 1, Action.jumpJump);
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
    }
    void AnimJumpAttack()
    {
        Shoot(0, AlertTarget);
    }
}
