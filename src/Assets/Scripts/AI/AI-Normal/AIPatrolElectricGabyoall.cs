/*
 * Patroller that plays its move animation and moves without turning while on camera, and stops
 * when off camera.
 */
using UnityEngine;

public class AIPatrolElectricGabyoall : AIPatrol
{
    public override void AutoDecision()
    {
        if (InCamera())
        {
            SetTriggerMove();
            moving = true;
        }
        else
        {
            moving = false;
        }
    }

    public override void UpdateAction()
    {
        if (moving)
        {
            Patrol(false);
        }
    }
}
