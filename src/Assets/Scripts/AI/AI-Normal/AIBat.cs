/*
 * Bat that waits at its spawn point until the target is near and below it. It then dives at the
 * target, climbs to a point 4 above where it reached it, and dives again. It returns home once it
 * is more than 12 from its spawn. UpdateAction checks the three bools in priority order: going
 * home, then climbing, then diving.
 */
using UnityEngine;

public class AIBat : AI
{
    public override void Awake()
    {
        base.Awake();
        SetInitPosition();
    }
 
    public override void AutoDecision()
    {
        // Triggers only when the target is within 4 in x, within 6 in y and lower than the bat,
        // with no DecAction check. If this fires while the bat is going home, moveToInitPosition
        // is checked first, so the chase resumes only after home is reached.
        if (DistanceAbsX(AlertTarget.transform.position) < 4 && DistanceAbsY(AlertTarget.transform.position) < 6 && (transform.position.y > AlertTarget.transform.position.y))
        {
            SetTriggerMove();
            moveToPlayer = true;
        }
    }

    public override void UpdateAction()
    {
        if (moveToInitPosition)
        {
            if (DistanceAbsXY(initPosition) == 0)
            {
                moveToInitPosition = false;
                SetTriggerIdle();
            }
            else
            {
                LinearTowardsV2(initPosition, 1);
            }
        }
        else if (moveToOverhead)
        {
            if (DistanceAbsXY(OverheadPosition) == 0)
            {
                moveToOverhead = false;
                moveToPlayer = true;
            }
            else
            {
                LinearTowardsV2(OverheadPosition, 1);
            }
        }
        else if (moveToPlayer)
        {
            // The leash is measured from the spawn point, not from the target.
            if (DistanceAbsXY(initPosition) > 12)
            {
                moveToInitPosition = true;
                moveToPlayer = false;
            }
            else
            {
                if (DistanceAbsXY(AlertTarget.transform.position) < 0.5f)
                {
                    // The climb point is fixed once the bat gets within 0.5 of the target, so the
                    // climb does not follow later target movement.
                    OverheadPosition = new Vector2(AlertTarget.transform.position.x, AlertTarget.transform.position.y + 4);
                    moveToOverhead = true;
                    moveToPlayer = false;
                }
                else
                {
                    LinearTowardsV2(AlertTarget.transform.position, 1);
                }
            }
        }
    }

    bool moveToInitPosition;
    bool moveToPlayer;
    bool moveToOverhead;
    Vector2 OverheadPosition;
}
