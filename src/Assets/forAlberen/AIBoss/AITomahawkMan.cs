/*
 * Boss that repeats a fixed four-decision cycle driven by the flags selectJump and selectBullet:
 * MoveAttack, jump, Attack, jump. Each decision first faces the target; UpdateAction drives only
 * the two-leg jump, and the animation handlers fire shooting pattern 0 for Attack and patterns 1,
 * 2 and 3 together for MoveAttack, each with no target.
 */
using UnityEngine;

public class AITomahawkMan : AI
{
    int selectAction;
    bool selectJump = false;
    bool selectBullet = false;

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
        // From both flags false: MoveAttack leaves both true, jump leaves false and true, Attack
        // leaves true and false, jump leaves both false, and the cycle restarts.
        if (selectJump)
        {
            selectJump = !selectJump;
            selectAction = 0;
        }
        else if (selectBullet)
        {
            selectJump = !selectJump;
            selectBullet = !selectBullet;
            selectAction = 1;
        }
        else
        {
            selectJump = !selectJump;
            selectBullet = !selectBullet;
            selectAction = 2;
        }
        LookAtTarget(AlertTarget);
        if (selectAction == 0)
        {
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 4, Target.self, 4, 0, Action.jump);
        }
        else if (selectAction == 1)
        {
            SetTriggerAttack();
        }
        else if (selectAction == 2)
        {
            SetTriggerMoveAttack();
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
                    // Second leg keeps the x offset 4 with y offset -4 and actionStep 1.
                    ActionMoveTowardsTargetOffset(Target.none, Action.none, Target.self, 4, Target.self, -4, 1, Action.jump);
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
        Shoot(0, null);
    }
    void AnimMoveAttack()
    {
        Shoot(1, null);
        Shoot(2, null);
        Shoot(3, null);
    }
}
