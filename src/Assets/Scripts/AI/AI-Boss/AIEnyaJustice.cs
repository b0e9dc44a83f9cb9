/*
 * Drives the Justice companion. On each decision it cycles through three moves: a standing shot, a
 * dive that goes 5 down and back up at the player's x, and a jump attack that fires two guns.
 */
using UnityEngine;

public class AIEnyaJustice : AI
{
    public override void Awake()
    {
        base.Awake();
        SetInitPosition();
        GetShootComponent();
    }

    public override void AutoDecision()
    {
        if (!DecAction)
            return;

        if (actionSelect == 0)
            actionSelect = 1;
        else if (actionSelect == 1)
            actionSelect = 2;
        else
            actionSelect = 0;

        if (actionSelect == 0)
            SetTriggerAttack();
        else if (actionSelect == 1)
            ActionMoveTowardsTargetOffsetNL(Target.alertTarget, Action.moveAttack, Target.alertTarget, 0, Target.self, -5, 0, Action.moveAttack);
        else if (actionSelect == 2)
            SetTriggerJumpAttack();
    }

    public override void UpdateAction()
    {
        if (currentAction == Action.moveAttack)
        {
            if (actionStep == 0)
            {
                // The dive is one action in two steps. Step 0 goes to 5 below its own height at
                // the player's x, and step 1 comes back up 5 before idling.
                if (StraightTowardsV2(actionPoint, 1, 0))
                    ActionMoveTowardsTargetOffsetNL(Target.none, Action.moveAttack, Target.alertTarget, 0, Target.self, 5, 1, Action.moveAttack);
            }
            else if (actionStep == 1)
            {
                if (StraightTowardsV2(actionPoint, 1, 0))
                    ActionToIdle();
            }
        }
    }

    void AnimAttack()
    {
        Shoot(0, AlertTarget);
    }

    void AnimJumpAttack()
    {
        Shoot(1, AlertTarget);
        Shoot(2, AlertTarget);
    }
}
