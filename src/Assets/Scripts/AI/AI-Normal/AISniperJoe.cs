/*
 * Shooter that faces the target while on camera. When its timer runs out, it jumps 4 straight up
 * and back down if the target is more than 1 above it; otherwise it plays its attack animation.
 * AnimShoot fires slot 0 at the target.
 */
using UnityEngine;

public class AISniperJoe : AI
{
    public override void Awake()
    {
        base.Awake();
        GetShootComponent();
        SetAttackTimerNum(1);
    }

    public override void AutoDecision()
    {
        if (DecAction == false) return;
        if (InCamera() == false) return;
        LookAtTarget(AlertTarget);
        if (attackTimer[0] == 0)
        {
            attackTimer[0] = attackSpeed[0];
            // A jump also uses up the timer, so that cycle fires no attack trigger.
            if (AlertTarget.transform.position.y > (transform.position.y + 1))
            {
                Vector2 v2 = new Vector2(transform.position.x, transform.position.y + 4);
                ActionMoveTowardsV2(v2, Action.jump, v2, 0, Action.jump);
            }
            else
            {
                SetTriggerAttack();
            }
        }
    }

    public override void UpdateAction()
    {
        if (currentAction == Action.jump)
        {
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    // The fall point is measured from where the rise ended, 4 below it.
                    Vector2 v2 = new Vector2(transform.position.x, transform.position.y - 4);
                    ActionMoveTowardsV2(v2, Action.none, v2, 1, Action.jump);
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
    }

    void AnimShoot()
    {
        this.Shoot(0, AlertTarget);
    }
}
