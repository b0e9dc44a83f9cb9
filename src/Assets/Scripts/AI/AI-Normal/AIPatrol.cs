/*
 * Base for enemies that shuttle back and forth. Patrol moves toward v2 and, on arrival, sets the
 * next target PatrolV2 ahead of or behind the current position, alternating each time, with an
 * optional FacingV2 offset.
 */
using UnityEngine;

public class AIPatrol : AI
{
    [Header("AIPatrol")]
    public Vector2 PatrolV2;
    public Vector2 FacingV2;

    protected bool moveToA = true;
    /// <summary>
    /// Starts at the spawn point, so the first Patrol call arrives at once and sets the first leg.
    /// </summary>
    protected Vector2 v2;
    protected bool moving;

    public override void Awake()
    {
        base.Awake();
        SetInitPosition();
        v2 = initPosition;
    }

    protected void Patrol(bool turn)
    {
        LinearTowardsV2(v2, 1);
        if (DistanceAbsXY(v2) == 0)
        {
            int a = moveToA? 1 : -1;
            // Example: from (0,0) with PatrolV2 (4,0), the legs go to (4,0) and then back to
            // (0,0). FacingV2's x is signed by facing, but its y is added unsigned; FacingV2 (1,0)
            // while facing right gives (5,0).
            v2 = new Vector2(transform.position.x + a * PatrolV2.x, transform.position.y + a * PatrolV2.y);

            if (FacingV2.x != 0 || FacingV2.y != 0) {
                int b = isFacingRight? 1 : -1;
                v2 = new Vector2(transform.position.x + a * PatrolV2.x + b * FacingV2.x, transform.position.y + a * PatrolV2.y + FacingV2.y);
            }

            if (turn == true)
            {
                // When turn is set, the enemy faces the new target before the next leg starts.
                LookAtVector2(v2);
            }
            moveToA = !moveToA;
        }
    }

}
