/*
 * Patroller with its own leg logic. At the end of each leg it plays the jump animation and sets
 * the next target as AIPatrol does, but it never turns toward the target; facing flips only in
 * AnimTurnaround.
 */
using UnityEngine;

public class AIPatrolShieldAttacker : AIPatrol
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
        if (moving == false) return;
        LinearTowardsV2(v2, 1);
        if (DistanceAbsXY(v2) == 0)
        {
            SetTriggerJump();
            int a = moveToA ? 1 : -1;
            v2 = new Vector2(transform.position.x + a * PatrolV2.x, transform.position.y + a * PatrolV2.y);
            if (FacingV2.x != 0 || FacingV2.y != 0) {
                int b = isFacingRight ? 1 : -1;
                // Unlike AIPatrol.Patrol, the y part of FacingV2 is also signed by facing.
                v2 = new Vector2(transform.position.x + a * PatrolV2.x + b * FacingV2.x, transform.position.y + a * PatrolV2.y + b * FacingV2.y);
            }
            moveToA = !moveToA;
        }
    }

    void AnimTurnaround()
    {
        // Toggles facing and applies it again through ResetDirection.
        isFacingRight = !isFacingRight;
        ResetDirection();
    }
}
