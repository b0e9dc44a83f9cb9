/*
 * Enemy that, while on camera, copies the target's position each time its timer runs out and flies
 * straight there.
 */
using UnityEngine;

public class AIPukapelly : AI
{
    Vector2 moveV2;

    public override void Awake()
    {
        base.Awake();
        SetAttackTimerNum(1);
    }

    public override void AutoDecision()
    {
        if (DecAction == false) return;
        if (InCamera() == false)
        {
            currentAction = Action.none;
            return;
        }
        if (attackTimer[0] == 0)
        {
            attackTimer[0] = attackSpeed[0];
            // The position is copied once, so the flight does not follow later target movement.
            moveV2 = AlertTarget.transform.position;
            SetTriggerMove();
            currentAction = Action.move;

        }
        else
        {
            // Any later decision made while the timer is running clears the move. The flight
            // therefore lasts only until the next decision that passes the DecAction check.
            currentAction = Action.none;
        }
    }

    public override void UpdateAction()
    {
        if (currentAction == Action.move)
        {
            LinearTowardsV2(moveV2, 1);
            if (DistanceAbsXY(moveV2) == 0)
            {
                SetTriggerIdle();
            }
        }
    }
}
