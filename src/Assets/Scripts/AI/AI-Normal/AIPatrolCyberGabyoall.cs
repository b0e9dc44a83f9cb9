/*
 * Patroller that moves and turns while on camera and plays its move animation whenever the target
 * is within 2 vertically. The patrol itself does not depend on that distance.
 */
using UnityEngine;

public class AIPatrolCyberGabyoall : AIPatrol
{
    public override void AutoDecision()
    {
        if (InCamera())
        {
            moving = true;
        }
        else
        {
            moving = false;
        }
        if (DistanceAbsY(AlertTarget.transform.position) < 2)
        {
            SetTriggerMove();
        }
    }

    public override void UpdateAction()
    {
        if (moving)
        {
            Patrol(true);
        }
    }
}
