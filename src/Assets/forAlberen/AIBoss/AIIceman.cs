/*
 * Boss that summons clouds on a timer and otherwise alternates two moves. AutoDecision triggers
 * the spell when attackTimer[0] is 0, refilling it from attackSpeed[0]; otherwise it flips between
 * a jump attack, set up with offsets 0 and 4 and then 0 and -4 over actionStep 0 and 1, and a move
 * with offsets 5 and 0. UpdateAction carries out whichever action currentAction holds and ends in
 * ActionToIdle. AnimSpell spawns one cloud at each spellPoint.
 */
using UnityEngine;

public class AIIceman : AI
{
    [Header("Iceman")]
    public GameObject cloud;
    public Transform[] spellPoint;
    int selectAction;

    public override void Awake()
    {
        base.Awake();
        GetShootComponent();
        SetInitPosition();
        // Creates one attack timer slot, which AutoDecision reads as attackTimer[0].
        SetAttackTimerNum(1);
    }
    public override void AutoDecision()
    {
        if (!DecAction)
        {
            return;
        }
        // Exactly 0 is the ready test for the spell; the timer is refilled before the trigger.
        if (attackTimer[0] == 0)
        {
            attackTimer[0] = attackSpeed[0];
            SetTriggerSpell();
        }
        else
        {
            // selectAction toggles between 0 and 1, so the jump attack and the move alternate
            // between spells.
            if (selectAction == 0)
            {
                selectAction = 1;
                ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jumpAttack, Target.self, 0, Target.self, 4, 0, Action.jumpAttack);
            }
            else
            {
                selectAction = 0;
                ActionMoveTowardsTargetOffset(Target.alertTarget, Action.move, Target.self, 5, Target.self, 0, 0, Action.move);
            }
        }
    }
    public override void UpdateAction()
    {
        if (currentAction == Action.move)
        {
            if (StraightTowardsV2(actionPoint, 1f, 0))
            {
                ActionToIdle();
            }
        }
        else if (currentAction == Action.jumpAttack)
        {
            if (actionStep == 0)
            {
                // Reaching the first point sets up the return leg with the y offset negated and
                // actionStep 1.
                if (StraightTowardsV2(actionPoint, 0.6f, 0))
                {
                    ActionMoveTowardsTargetOffset(Target.alertTarget, Action.none, Target.self, 0, Target.self, -4, 1, Action.jumpAttack);
                }
            }
            else if (actionStep == 1)
            {
                if (StraightTowardsV2(actionPoint, 0.6f, 0))
                {
                    ActionToIdle();
                }
            }
        }
    }
    void AnimAttack()
    {
        LookAtTarget(AlertTarget);
        Shoot(0, AlertTarget);
    }
    void AnimSpell()
    {
        // One cloud per spell point; an empty array spawns none.
        for (int i = 0; i < spellPoint.Length; i++)
        {
            Instantiate(cloud, spellPoint[i].position, Quaternion.identity);
        }
    }
}
