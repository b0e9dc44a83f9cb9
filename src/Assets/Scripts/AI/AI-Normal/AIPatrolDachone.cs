/*
 * Enemy that slides along its spawn row, following the target's x within the band from
 * initPosition.x to initPosition.x + PatrolV2.x. While on camera it also turns to the target and
 * fires shoot slot 0 whenever its timer runs out.
 */
using UnityEngine;

public class AIPatrolDachone : AIPatrol
{
    Vector2 moveV2;
    float moveV2x;

    public override void Awake()
    {
        base.Awake();
        GetShootComponent();
        SetInitPosition();
        SetAttackTimerNum(1);
    }

    public override void AutoDecision()
    {
        if (DecAction == false) return;
        if (InCamera() == false) return;
        if (DistanceAbsX(AlertTarget.transform.position) > 3)
        {
            // Following starts only when the target is more than 3 away in x and its x lies inside
            // the band.
            if (AlertTarget.transform.position.x < initPosition.x) return;
            if (AlertTarget.transform.position.x > initPosition.x + PatrolV2.x) return;
            SetTriggerMove();
            currentAction = Action.move;
        }
    }

    public override void UpdateAction()
    {
        // Shooting is checked on every call, whatever the current action.
        if (attackTimer[0] == 0 && InCamera())
        {
            attackTimer[0] = attackSpeed[0];
            LookAtTarget(AlertTarget);
            this.Shoot(0, null);
        }

        if (currentAction == Action.move)
        {
            // Example: init x 10, PatrolV2.x 6 and target at 20 give 16, so the enemy waits at the
            // band edge. currentAction stays move, so tracking continues after the idle trigger.
            moveV2x = Mathf.Clamp(AlertTarget.transform.position.x, initPosition.x, initPosition.x + PatrolV2.x);
            moveV2 = new Vector2(moveV2x, initPosition.y);
            LinearTowardsV2(moveV2, 1);
            if (DistanceAbsX(moveV2) < 1)
            {
                SetTriggerIdle();
            }
        }
    }
}
