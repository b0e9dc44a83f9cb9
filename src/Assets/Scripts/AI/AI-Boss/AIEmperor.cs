/*
 * Runs a boss that cycles three attacks and, once at or below two thirds of MaximumHP, activates
 * the HangedMan object in place of a regular attack. AutoDecision chooses actionSelect and starts
 * the movement. UpdateAction walks each action's steps, and at the firing points it clears
 * currentAction and sets an animation trigger; the Anim methods do the shooting. The jump attack
 * uses point 2 as a midpoint: step 0 lands at point 0 or 1. AnimJumpAttack1 then places the
 * emperor13Gunner trio under the target, fires them and queues step 1 toward point 3 or 4.
 */
using UnityEngine;

public class AIEmperor : AI
{
    [Header("Emperor")]
    public GameObject gunners;
    public GameObject HangedMan;
    /// <summary>
    /// Three shooters fired together by AnimJumpAttack1 after their parent, gunners, is moved to
    /// the target's x.
    /// </summary>
    public Shoot[] emperor13Gunner = new Shoot[3];

    public Transform[] jumpAttackPoints;

    public override void Awake()
    {
        base.Awake();
        SetInitPosition();
        GetShootComponent();
    }

    public override void AutoDecision()
    {
        if (!DecAction) return;
        // MaximumHP / 3 * 2 divides first: with 100 the threshold is 33 * 2 = 66. The HangedMan
        // branch runs only once because it requires state 0.
        if (CurrentHP <= MaximumHP / 3 * 2 && currentState == 0)
        {
            currentState = 1;
            actionSelect = 4;
        }
        else
        {
            // Rotation runs 0 → 1 → 2 → 0, and after 4 it restarts at 0.
            if (actionSelect == 0 || actionSelect == 1)
            {
                actionSelect++;
            }
            else
            {
                actionSelect = 0;
            }
        }

        if (actionSelect == 0)
        {
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 4, Target.self, 4, 0, Action.attack);
        }
        else if (actionSelect == 1)
        {
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 5, Target.self, 0, 0, Action.moveAttack);
        }
        else if (actionSelect == 2)
        {
            // The side of point 2 decides the landing point: right of it lands at point 0, while
            // left of it or level with it lands at point 1.
            if (transform.position.x > jumpAttackPoints[2].position.x)
            {
                ActionMoveTowardsV2(jumpAttackPoints[2].position, Action.jump, jumpAttackPoints[0].position, 0, Action.jumpAttack);
            }
            else
            {
                ActionMoveTowardsV2(jumpAttackPoints[2].position, Action.jump, jumpAttackPoints[1].position, 0, Action.jumpAttack);
            }
        }
        else if (actionSelect == 4)
        {
            HangedMan.SetActive(true);
            // Starts the HangedMan hpSlider's intro; the HangedMan object must carry an AI
            // component.
            HangedMan.GetComponent<AI>().hpSlider.AnimIntro();
            SetTriggerIntro1();
        }
    }

    public override void UpdateAction()
    {
        if (currentAction == Action.attack)
        {
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1.0f))
                {
                    ActionMoveTowardsTargetOffset(Target.none, Action.none, Target.self, 4, Target.self, -4, 1, Action.attack);
                }
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1.0f))
                {
                    currentAction = Action.none;
                    SetTriggerAttack();
                }
            }
        }
        else if (currentAction == Action.moveAttack)
        {
            if (actionStep == 0)
            {
                // moveAttack has one step: travel straight, then stop and trigger the shooting
                // animation.
                if (StraightTowardsV2(actionPoint, 1.0f))
                {
                    currentAction = Action.none;
                    SetTriggerMoveAttack();
                }
            }
        }
        else if (currentAction == Action.jumpAttack)
        {
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1.0f))
                {
                    currentAction = Action.none;
                    SetTriggerJumpAttack();
                }
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1.0f))
                {
                    ActionToIdle();
                }
            }
        }
    }

    private void AnimAttack()
    {
        LookAtTarget(AlertTarget);
        Shoot(0, AlertTarget);
    }

    private void AnimMoveAttack()
    {
        LookAtTarget(AlertTarget);
        Shoot(1, AlertTarget);
    }

    private void AnimJumpAttack()
    {
        Shoot(2, AlertTarget);
    }

    private void AnimJumpAttack1()
    {
        // Only x follows the target; the gunners keep their height.
        gunners.transform.position = new Vector2(AlertTarget.transform.position.x, gunners.transform.position.y);

        emperor13Gunner[0].StartShoot(0, true);
        emperor13Gunner[1].StartShoot(0, true);
        emperor13Gunner[2].StartShoot(0, true);

        // The second hop continues to point 3 when the boss is right of point 2, otherwise to
        // point 4, and ends in idle at step 1.
        if (transform.position.x > jumpAttackPoints[2].position.x)
            ActionMoveTowardsV2(jumpAttackPoints[2].position, Action.jump, jumpAttackPoints[3].position, 1, Action.jumpAttack);
        else
            ActionMoveTowardsV2(jumpAttackPoints[2].position, Action.jump, jumpAttackPoints[4].position, 1, Action.jumpAttack);
    }
}
