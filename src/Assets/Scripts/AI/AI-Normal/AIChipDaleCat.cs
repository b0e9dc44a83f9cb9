/*
 * Enemy that alternates a standing shot with moves between two sides of the arena. A move is
 * either a plain three-point move or a four-point move that plays an attack midway. AutoDecision
 * fills moveV2 from the moveP or moveAttackP transforms according to onTheRight, and UpdateAction
 * walks step through those points. Every standing shot also spawns a wind object chosen by side.
 */
using UnityEngine;

public class AIChipDaleCat : AI
{
    [Header("ChipDaleCat")]
    public GameObject attackBullet;
    public Transform attackPoint;
    public GameObject[] wind;
    public Transform windPoint;
    public Transform[] moveP;
    public Transform[] moveAttackP;

    Vector2[] moveV2 = new Vector2[6];
    /// <summary>
    /// Starts at 2, so the first move is a plain move. After that, two move attacks follow each
    /// plain move.
    /// </summary>
    int moveAttackCount = 2;
    /// <summary>
    /// Side the cat is on. Each move flips it, and it selects both the wind prefab and the waypoint
    /// set.
    /// </summary>
    bool onTheRight = true;
    /// <summary>
    /// Index in moveV2 of the waypoint being approached.
    /// </summary>
    int step = -1;
    int selectAction = -1;

    public override void AutoDecision()
    {
        if (DecAction == false) return;
        // Decisions alternate with the shot (0). Trace: -1 gives a shot; counter 2 gives a move
        // and resets the counter to 0; shot; counter 0→1 gives a move attack; shot; counter 1→2
        // gives a move attack; shot; counter 2 gives a move again.
        if (selectAction == 0)
        {
            if (moveAttackCount == 2)
            {
                moveAttackCount = 0;
                selectAction = 1;
            }
            else
            {
                moveAttackCount++;
                selectAction = 2;
            }
        }
        else selectAction = 0;
        if (selectAction == 0)
        {
            LookAtTarget(AlertTarget);
            SetTriggerAttack();
            if (onTheRight == true) Instantiate<GameObject>(wind[0], windPoint.position, Quaternion.identity);
            else Instantiate<GameObject>(wind[1], windPoint.position, Quaternion.identity);
        }
        else if (selectAction == 1)
        {
            if (onTheRight == true)
            {
                // The right side uses moveP 0, 1, 3 and the left side uses 1, 0, 2. The first two
                // points swap and the last point differs per side.
                moveV2[0] = moveP[0].position;
                moveV2[1] = moveP[1].position;
                moveV2[2] = moveP[3].position;
            }
            else
            {
                moveV2[0] = moveP[1].position;
                moveV2[1] = moveP[0].position;
                moveV2[2] = moveP[2].position;
            }
            onTheRight = !onTheRight;
            LookAtVector2(moveV2[0]);
            SetTriggerMove();
            step = 0;
            currentAction = Action.move;
        }
        else if (selectAction == 2)
        {
            if (onTheRight == true)
            {
                moveV2[0] = moveAttackP[0].position;
                moveV2[1] = moveAttackP[4].position;
                moveV2[2] = moveAttackP[7].position;
                moveV2[3] = moveAttackP[3].position;
            }
            else
            {
                moveV2[0] = moveAttackP[1].position;
                moveV2[1] = moveAttackP[5].position;
                moveV2[2] = moveAttackP[6].position;
                moveV2[3] = moveAttackP[2].position;
            }
            onTheRight = !onTheRight;
            LookAtVector2(moveV2[0]);
            SetTriggerMove();
            step = 0;
            currentAction = Action.moveAttack;
        }
    }

    public override void UpdateAction()
    {
        if (currentAction == Action.move)
        {
            LinearTowardsV2(moveV2[step], 1);
            // Step advances only on a call where the cat has reached the point exactly. Arriving
            // at point 2 ends the move.
            if (DistanceAbsXY(moveV2[step]) == 0)
            {
                if (step == 2)
                {
                    ActionToIdle();
                }
                else step++;
            }
        }
        else if (currentAction == Action.moveAttack)
        {
            LinearTowardsV2(moveV2[step], 1);
            if (DistanceAbsXY(moveV2[step]) == 0)
            {
                // At point 1 the attack animation starts. At point 2 the cat turns back toward
                // moveV2[0] and resumes the move animation. Reaching point 3 ends the move attack.
                if (step == 3)
                {
                    ActionToIdle();
                }
                else if (step == 1)
                {
                    SetTriggerMoveAttack();
                    step++;
                }
                else if (step == 2)
                {
                    LookAtVector2(moveV2[0]);
                    SetTriggerMove();
                    step++;
                }
                else step++;
            }
        }
    }

    void AnimAttack()
    {
        // The bullet receives this cat and the target through StartMove on its BulletChipDaleCat
        // component.
        Instantiate<GameObject>(attackBullet, attackPoint.position, Quaternion.identity).GetComponent<BulletChipDaleCat>().StartMove(gameObject, AlertTarget);
    }
}
