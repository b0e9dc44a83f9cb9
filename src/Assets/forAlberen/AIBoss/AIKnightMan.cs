/*
 * Boss whose AutoDecision alternates a two-leg jump with a follow-up: a bullet throw when the
 * target is within 8 units along x, or a move otherwise. UpdateAction drives the jump's two
 * actionStep legs with JumpTowardsV2 and the move with StraightTowardsV2, ending each in
 * ActionToIdle. The thrown BulletKnightMan is given the player's position and its own start as
 * waypoints, and at the end of its path it sets this boss's MoveAttack trigger.
 */
using UnityEngine;

public class AIKnightMan : AI
{
    [Header("AIKnightMan")]
    public GameObject bullet;
    public Transform shootPoint;
    /// <summary>
    /// -1 so the first decision lands on 0, the jump.
    /// </summary>
    int selectAction = -1;

    public override void Awake()
    {
        base.Awake();
        SetInitPosition();
    }
    public override void AutoDecision()
    {
        if (!DecAction)
        {
            return;
        }
        if (selectAction == 0)
        {
            // Under 8 units picks the throw; e.g. 6 units away throws, 10 units away moves.
            if (DistanceAbsX(AlertTarget.transform.position) < 8)
            {
                selectAction = 1;
            }
            else
            {
                selectAction = 2;
            }
        }
        else
        {
            selectAction = 0;
        }
        if (selectAction == 0)
        {
            // First jump leg uses offsets 4 and 4 from self; UpdateAction sets up the second leg
            // with 4 and -4.
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 4, Target.self, 4, 0, Action.jump);
        }
        else if (selectAction == 1)
        {
            LookAtTarget(AlertTarget);
            SetTriggerAttack();
        }
        else if (selectAction == 2)
        {
            // The move passes the alert target, not self, with the offset 3, and no second offset.
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.move, Target.alertTarget, 3, Target.self, 0, 0, Action.move);
        }
    }
    public override void UpdateAction()
    {
        if (currentAction == Action.jump)
        {
            if (currentAction == Action.jump)
            {
                if (actionStep == 0)
                {
                    if (JumpTowardsV2(actionPoint, 1f))
                    {
                        // Reaching the peak queues actionStep 1 with the y offset negated, so the
                        // second leg mirrors the first.
                        ActionMoveTowardsTargetOffset(Target.none, Action.none, Target.self, 4, Target.self, -4, 1, Action.jump);
                    }
                }
                else if (actionStep == 1)
                {
                    if (JumpTowardsV2(actionPoint, 1f))
                    {
                        ActionToIdle();
                    }
                }
            }
        }
        else if (currentAction == Action.move)
        {
            if (StraightTowardsV2(actionPoint, 1f, 0))
            {
                ActionToIdle();
            }
        }
    }
    void AnimAttack()
    {
        LookAtTarget(AlertTarget);
        GameObject go = Instantiate(bullet, shootPoint.position, Quaternion.identity);
        // The bullet gets this boss and the target; at the end of its path it triggers MoveAttack
        // on this boss's Animator.
        go.GetComponent<BulletKnightMan>().StartMove(gameObject, AlertTarget);
    }
}
