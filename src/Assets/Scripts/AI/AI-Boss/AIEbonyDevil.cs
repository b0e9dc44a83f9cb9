/*
 * Controls a boss that takes no decisions until first damaged. It then takes the place of a puppet
 * object and cycles three jump-based attacks, adding a spell whenever its timer is zero and HP is
 * below half. AutoDecision picks selectAction and starts the first movement; UpdateAction advances
 * each action as JumpTowardsV2 or StraightTowardsV2 reports arrival. The spell is split across
 * methods: UpdateAction triggers it at point 4, AnimSpellShoot0 fires and moves the boss to point
 * 5, and AnimSpellEnd queues step 2, the jump back to point 0.
 */
using UnityEngine;

public class AIEbonyDevil : AI
{
    /// <summary>
    /// A rotation index kept separately from the base actionSelect; starting at -1 makes the first
    /// rotation begin at 0.
    /// </summary>
    private int selectAction = -1;
    [Header("EbonyDevil")]
    public GameObject puppet;
    public Transform[] point;

    public override void Awake()
    {
        base.Awake();
        SetInitPosition();
        GetShootComponent();
        SetAttackTimerNum(1);
    }

    public override void AutoDecision()
    {
        if (!DecAction) return;
        // At full HP the boss takes no decision at all.
        if (CurrentHP == MaximumHP) return;
        // On first damage the boss starts the move action using points 0 and 1, and the return
        // skips this turn's attack.
        if (currentState == 0 && CurrentHP < MaximumHP)
        {
            currentState = 1;
            ActionMoveTowardsV2(point[0].position, Action.move, point[1].position, 0, Action.move);
            return;
        }
        // The spell needs both a zero timer and HP below half; with integer division and MaximumHP
        // 101, HP must be under 50.
        if (attackTimer[0] == 0 && CurrentHP < MaximumHP / 2)
        {
            attackTimer[0] = attackSpeed[0];
            selectAction = 4;
        }
        else
        {
            // Rotation runs 0 → 1 → 2 → 0, and after a spell (4) it restarts at 0.
            if (selectAction == 0)
            {
                selectAction = 1;
            }
            else if (selectAction == 1)
            {
                selectAction = 2;
            }
            else
            {
                selectAction = 0;
            }
        }

        if (selectAction == 0)
        {
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 2, Target.self, 2, 0, Action.attack);
        }
        else if (selectAction == 1)
        {
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, -2, Target.self, 2, 0, Action.moveAttack);
        }
        else if (selectAction == 2)
        {
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 2, Target.self, 4, 0, Action.jumpAttack);
        }
        else if (selectAction == 4)
        {
            ActionMoveTowardsV2(point[2].position, Action.jump, point[2].position, 0, Action.spell);
        }
    }

    public override void UpdateAction()
    {
        if (currentAction == Action.move)
        {
            if (StraightTowardsV2(actionPoint, 1))
            {
                SetFloatState(1);
                // The boss moves to the puppet's position before destroying it, then goes idle.
                transform.position = puppet.transform.position;
                Destroy(puppet);
                ActionToIdle();
            }
        }
        else if (currentAction == Action.attack)
        {
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1.0f))
                {
                    // Second jump of the attack; on landing, step 1 stops movement and triggers
                    // the attack animation.
                    ActionMoveTowardsTargetOffset(Target.alertTarget, Action.none, Target.self, 2, Target.self, -2, 1, Action.attack);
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
                if (JumpTowardsV2(actionPoint, 1.0f))
                {
                    // moveAttack takes three legs: two jumps, then a straight move queued from
                    // step 1.
                    ActionMoveTowardsTargetOffset(Target.none, Action.none, Target.self, -2, Target.self, -2, 1, Action.moveAttack);
                }
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1.0f))
                {
                    ActionMoveTowardsTargetOffset(Target.none, Action.moveAttack, Target.self, 15, Target.self, 0, 2, Action.moveAttack);
                }
            }
            else if (actionStep == 2)
            {
                if (StraightTowardsV2(actionPoint, 1.0f))
                {
                    ActionToIdle();
                }
            }
        }
        else if (currentAction == Action.jumpAttack)
        {
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1.0f))
                {
                    // The jump attack takes four legs: three jumps, the second aimed relative to
                    // the target, then a straight move before idle.
                    ActionMoveTowardsTargetOffset(Target.none, Action.none, Target.self, 1, Target.self, -1, 1, Action.jumpAttack);
                }
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1.0f))
                {
                    ActionMoveTowardsTargetOffset(Target.alertTarget, Action.none, Target.alertTarget, -1, Target.self, 4, 2, Action.jumpAttack);
                }
            }
            else if (actionStep == 2)
            {
                if (JumpTowardsV2(actionPoint, 1.0f))
                {
                    ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jumpAttack, Target.self, 0, Target.self, -7, 3, Action.jumpAttack);
                }
            }
            else if (actionStep == 3)
            {
                if (StraightTowardsV2(actionPoint, 1.0f))
                {
                    ActionToIdle();
                }
            }
        }
        else if (currentAction == Action.spell)
        {
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1.0f))
                {
                    ActionMoveTowardsV2(point[3].position, Action.none, point[3].position, 1, Action.spell);
                }
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1.0f))
                {
                    // Clears the action, teleports to point 4 and triggers the spell; AnimSpellEnd
                    // later resumes the spell at step 2.
                    currentAction = Action.none;
                    transform.position = point[4].position;
                    SetTriggerSpell();
                }
            }
            else if (actionStep == 2)
            {
                if (JumpTowardsV2(actionPoint, 1.0f))
                {
                    ActionToIdle();
                }
            }
        }
    }

    private void AnimSpellShoot0()
    {
        LookAtTarget(AlertTarget);
        // Fires eight gun-0 shots with speeds falling from 39 to 25 (i = 7 gives 39 − 14); the
        // gun's Speed stays at 25 afterwards.
        for (int i = 0; i < 8; i++)
        {
            shoot.guns[0].Speed = 39 - i * 2;
            Shoot(0, null);
        }
        // After the volley the boss teleports to point 5.
        transform.position = point[5].position;
    }

    private void AnimSpellShoot1()
    {
        LookAtTarget(AlertTarget);
        for (int i = 0; i < 8; i++)
        {
            shoot.guns[0].Speed = 39 - i * 2;
            Shoot(0, null);
        }
    }

    private void AnimSpellShoot2()
    {
        LookAtTarget(AlertTarget);
        // Gun 1 fires a single untargeted shot after the boss turns toward the target.
        Shoot(1, null);
    }

    private void AnimSpellEnd()
    {
        ActionMoveTowardsV2(point[0].position, Action.jump, point[0].position, 2, Action.spell);
    }
}
