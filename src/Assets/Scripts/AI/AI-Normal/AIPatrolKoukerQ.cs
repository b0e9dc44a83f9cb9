/*
 * Enemy that patrols while on camera and, if Faller is set, drops once onto a target below it,
 * then destroys itself; a fall overrides patrolling.
 */
using UnityEngine;

public class AIPatrolKoukerQ : AIPatrol
{
    [Header("Falling")]
    public bool Faller;
    public float multSpeed;

    bool isFalling;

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
        // Needs the target within 2 units horizontally and between 0 and 10 units lower: 7 below
        // passes, 12 below does not.
        if (Faller && !isFalling
            && DistanceAbsX(AlertTarget.transform.position) < 2
            && (AlertTarget.transform.position.y - transform.position.y) < 0
            && (AlertTarget.transform.position.y - transform.position.y) > -10
            )
        {
            SetTriggerAttack();
            // Fall target is a fixed point 30 units below; UpdateAction destroys the object once
            // within 1 unit of it.
            v2 = new Vector2(transform.position.x, transform.position.y - 30);
            isFalling = true;
        }
    }

    public override void UpdateAction()
    {
        if (isFalling)
        {
            LinearTowardsV2(v2, multSpeed);
            if (DistanceAbsXY(v2) < 1)
            {
                isFalling = false;
                Destroy(this.gameObject);
            }
        }
        else if (moving)
        {
            Patrol(true);
        }
    }
}
