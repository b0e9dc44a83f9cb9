/*
 * Boss loop that flies between fixed EdgePoint positions and shoots at the centre point
 * EdgePoint[4]. fireRingStep orders it: step 0 flies to EdgePoint[0] once, step 1 waits for
 * AutoDecision to trigger the shot, ShootEnd starts step 2 toward EdgePoint[1] or [2], step 3
 * flies at double speed to the other waypoint chosen on arrival, and step 4 drops to EdgePoint[0]
 * or [3] before looping to step 1. AutoDecision only starts or stops movement; UpdateAction
 * advances the steps, and the moving flag gates all of it.
 */
using UnityEngine;

public class AIFirebird : AI
{
    [Header("Firebird")]
    public GameObject[] EdgePoint;
    /// <summary>
    /// Speed passed to LinearTowardsV2: 1 on every leg except step 3, which uses 2.
    /// </summary>
    float movSpd = 1f;
    /// <summary>
    /// Current waypoint for steps 2 to 4, set by ShootEnd and by each step's arrival.
    /// </summary>
    Vector2 v2;
    bool moving = false;
    /// <summary>
    /// Step 1 has no movement branch; it waits for AutoDecision to trigger the shot, and ShootEnd
    /// moves it on to 2.
    /// </summary>
    int fireRingStep = 0;

    public override void Awake()
    {
        base.Awake();
        GetShootComponent();
    }
    public override void AutoDecision()
    {
        if (fireRingStep == 0)
        {
            // Faces the centre point and starts the opening flight to EdgePoint[0].
            LookAtTarget(EdgePoint[4]);
            moving = true;
        }
        else if (fireRingStep == 1)
        {
            SetTriggerShoot();
            // Holds still while the shoot animation runs; ShootEnd turns movement back on.
            moving = false;
        }
    }
    public override void UpdateAction()
    {
        if (moving)
        {
            if (fireRingStep == 0)
            {
                LinearTowardsV2(EdgePoint[0].transform.position, movSpd);
                if (DistanceAbsXY(EdgePoint[0].transform.position) == 0)
                {
                    // Stopping here lets the next AutoDecision see step 1 and fire.
                    moving = false;
                    fireRingStep++;
                }
            }
            else if (fireRingStep == 2)
            {
                LinearTowardsV2(v2, movSpd);
                if (DistanceAbsXY(v2) == 0)
                {
                    // Movement pauses on arrival; step 3 only runs once MoveTrue sets moving
                    // again.
                    moving = false;
                    // Being right of EdgePoint[4] picks EdgePoint[2] as the next waypoint,
                    // otherwise EdgePoint[1].
                    if (gameObject.transform.position.x > EdgePoint[4].transform.position.x)
                        v2 = EdgePoint[2].transform.position;
                    else
                        v2 = EdgePoint[1].transform.position;
                    movSpd = 2f;
                    SetTriggerMove();
                    fireRingStep++;
                }
            }
            else if (fireRingStep == 3)
            {
                LinearTowardsV2(v2, movSpd);
                if (DistanceAbsXY(v2) == 0)
                {
                    LookAtTarget(EdgePoint[4]);
                    if (gameObject.transform.position.x > EdgePoint[4].transform.position.x)
                        v2 = EdgePoint[0].transform.position;
                    else
                        v2 = EdgePoint[3].transform.position;
                    // Back to normal speed; moving stays true, so step 4 starts on the next call.
                    movSpd = 1;
                    SetTriggerIdle();
                    fireRingStep++;
                }
            }
            else if (fireRingStep == 4)
            {
                LinearTowardsV2(v2, movSpd);
                if (DistanceAbsXY(v2) == 0)
                {
                    moving = false;
                    // Loops to the shooting step rather than 0, so the opening flight to
                    // EdgePoint[0] happens only once.
                    fireRingStep = 1;
                }
            }

        }
    }
    void Shoot()
    {
        // Fires pattern 0 aimed at the centre point rather than at the player.
        Shoot(0, EdgePoint[4]);
    }
    /// <summary>
    /// Ends a shot: picks EdgePoint[1] when right of the centre and EdgePoint[2] otherwise, resets
    /// speed to 1 and restarts movement at step 2.
    /// </summary>
    void ShootEnd()
    {
        if (gameObject.transform.position.x > EdgePoint[4].transform.position.x)
            v2 = EdgePoint[1].transform.position;
        else
            v2 = EdgePoint[2].transform.position;
        movSpd = 1;
        moving = true;
        fireRingStep = 2;
    }
    void MoveTrue()
    {
        moving = true;
    }
}
