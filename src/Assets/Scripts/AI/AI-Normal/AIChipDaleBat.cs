/*
 * Patrolling bat that starts moving, turning at each leg, once the target is within 15 in x and
 * the bat is on camera. It stops and idles as soon as it leaves the camera.
 */
using UnityEngine;

public class AIChipDaleBat : AIPatrol
{
    public override void AutoDecision()
    {
        if (DistanceAbsX(AlertTarget.transform.position) < 15 && InCamera())
        {
            SetTriggerMove();
            moving = true;
        }
    }

    public override void UpdateAction()
    {
        if (moving)
        {
            Patrol(true);
            if (InCamera() == false)
            {
                moving = false;
                SetTriggerIdle();
            }
        }
    }
}
