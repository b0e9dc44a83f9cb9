/*
 * Boss that teleports for each action and cycles three actions in fixed order. Action 0 appears 2
 * units right of the target and attacks, and AnimAttack follows with a second hit from 2 units on
 * the left; action 1 appears at movePoints[0] or [2], depending on which side of movePoints[1] the
 * target is, and runs a moveAttack with offset 25; action 2 appears at one of four
 * jumpAttackPoints at random and shoots. UpdateAction only drives the moveAttack, through
 * StraightTowardsV2 at speed 2.
 */
using UnityEngine;

public class AIPanStarP : AI
{
    public Transform[] movePoints;
    public Transform[] jumpAttackPoints;
    [Header("PanStarP")]
    int attackTimes = -1;
    /// <summary>
    /// -1 so the first decision increments to 0; after 2 it wraps back to 0.
    /// </summary>
    int selectAction = -1;

    public override void Awake()
    {
        base.Awake();
        SetInitPosition();
        GetShootComponent();
    }
    public override void AutoDecision()
    {
        if (!DecAction)
        {
            return;
        }
        if (selectAction == 2)
        {
            selectAction = 0;
        }
        else
        {
            selectAction++;
        }
        if (selectAction == 0)
        {
            transform.position = new Vector2(AlertTarget.transform.position.x + 2, AlertTarget.transform.position.y);
            LookAtTarget(AlertTarget);
            // Arms the follow-up: AnimAttack sees 1, teleports to the other side and attacks
            // again, raising it to 2 so its next run goes to idle.
            attackTimes = 1;
            SetTriggerAttack();
        }
        else if (selectAction == 1)
        {
            // A target right of movePoints[1] sends the boss to movePoints[0], otherwise to
            // movePoints[2].
            if (AlertTarget.transform.position.x - movePoints[1].position.x > 0)
            {
                transform.position = movePoints[0].position;
            }
            else
            {
                transform.position = movePoints[2].position;
            }
            SetTriggerMoveAttack();
        }
        else if (selectAction == 2)
        {
            // Integer Random.Range gives 0 to 3, so jumpAttackPoints needs at least four entries.
            int i = Random.Range(0, 4);
            transform.position = jumpAttackPoints[i].position;
            LookAtTarget(AlertTarget);
            SetTriggerJumpAttack();
        }
    }
    public override void UpdateAction()
    {
        if (currentAction == Action.moveAttack)
        {
            if (StraightTowardsV2(actionPoint, 2, 0))
            {
                ActionToIdle();
            }
        }
    }
    void AnimAttack()
    {
        if (attackTimes == 1)
        {
            attackTimes++;
            transform.position = new Vector2(AlertTarget.transform.position.x - 2, AlertTarget.transform.position.y);
            LookAtTarget(AlertTarget);
            SetTriggerAttack();
        }
        else
        {
            SetTriggerIdle();
        }
    }
    void AnimMoveAttack()
    {
        // The moveAttack is set up from this handler rather than from AutoDecision, with offset 25
        // from self and actionStep 0.
        ActionMoveTowardsTargetOffset(Target.alertTarget, Action.none, Target.self, 25, Target.self, 0, 0, Action.moveAttack);
    }
    void AnimJumpAttack()
    {
        LookAtTarget(AlertTarget);
        Shoot(0, AlertTarget);
    }
}
