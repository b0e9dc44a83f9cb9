/*
 * Patroller that moves and turns at each leg while on camera and stands still otherwise, with no
 * DecAction check.
 */
using UnityEngine;

public class AIPatrolWhirligig : AIPatrol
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
    }

    public override void UpdateAction()
    {
        if (moving)
        {
            Patrol(true);
        }
    }
}
