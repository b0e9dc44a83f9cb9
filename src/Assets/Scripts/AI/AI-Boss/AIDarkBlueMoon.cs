/*
 * Drives a boss through a fixed rotation of attacks and adds a spell once its HP falls to half.
 * AutoDecision picks the next attack by cycling actionSelect and starts it with a movement helper.
 * UpdateAction then advances that attack one step each time a movement helper reports arrival,
 * until ActionToIdle or an animation trigger ends it. The Anim methods continue or finish these
 * actions; for example, AnimSpellEnd queues step 1 of the spell. moveToLeft and moveAttackMult are
 * shared between the two methods: the first fixes which side the dash crosses, the second sets its
 * speed.
 */
using UnityEngine;

public class AIDarkBlueMoon : AI
{
    /// <summary>
    /// Speed factor for the three dash legs; it rises once from 1.0 to 1.5 when the boss enters
    /// state 1.
    /// </summary>
    private float moveAttackMult = 1.0f;
    [Header("DarkBlueMoon")]
    public Transform[] moveAttackPoint;
    public Transform spellPoint;
    public GameObject eddy;
    /// <summary>
    /// Set when a dash starts and read at each later leg, so every teleport mirrors the direction
    /// chosen at the start.
    /// </summary>
    private bool moveToLeft;

    public override void Awake()
    {
        base.Awake();
        SetInitPosition();
        GetShootComponent();
        // attackTimer[0] is the only timer slot read below; it paces the spell.
        SetAttackTimerNum(1);
    }

    public override void AutoDecision()
    {
        if (!DecAction) return;
        // Integer halving: with MaximumHP 101 the threshold is 50. The switch to state 1 happens
        // once because it also requires currentState == 0.
        if (CurrentHP <= MaximumHP / 2)
        {
            if (currentState == 0)
            {
                currentState = 1;
                moveAttackMult = 1.5f;
            }
        }

        // In state 1 the spell replaces the rotation whenever the timer reaches zero; reloading it
        // from attackSpeed[0] delays the next spell by that amount.
        if (currentState == 1 && attackTimer[0] == 0)
        {
            attackTimer[0] = attackSpeed[0];
            actionSelect = 4;
        }
        else
        {
            // Otherwise the rotation runs 0 → 1 → 2 → 0, and after a spell (4) it restarts at 0.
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
            LookAtAttack();
        }
        else if (actionSelect == 1)
        {
            // When the target is to the right, the dash enters at point 3 and later runs 4→1 and
            // then 2→5. Otherwise it enters at point 0 and runs 1→4, then 5→2.
            if (AlertTarget.transform.position.x > transform.position.x)
            {
                moveToLeft = false;
                ActionMoveTowardsV2(moveAttackPoint[3].position, Action.moveAttack, moveAttackPoint[3].position, 0, Action.moveAttack);
            }
            else
            {
                moveToLeft = true;
                ActionMoveTowardsV2(moveAttackPoint[0].position, Action.moveAttack, moveAttackPoint[0].position, 0, Action.moveAttack);
            }
        }
        else if (actionSelect == 2)
        {
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.move, Target.self, 4, Target.self, 6, 0, Action.jumpAttack);
        }
        else if (actionSelect == 4)
        {
            // The spell first travels to spellPoint; UpdateAction's spell step 0 then stops
            // movement and triggers the spell animation.
            ActionMoveTowardsV2(spellPoint.position, Action.move, spellPoint.position, 0, Action.spell);
        }
    }

    public override void UpdateAction()
    {
        // Each step waits for its movement helper to return true before moving on, so a step
        // repeats on every call until the boss arrives.
        if (currentAction == Action.attack)
        {
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1.0f))
                {
                    ActionMoveTowardsTargetOffset(Target.none, Action.none, Target.self, 5, Target.self, -1, 1, Action.attack);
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
        else if (currentAction == Action.moveAttack)
        {
            if (actionStep == 0)
            {
                // First dash leg. On arrival the boss teleports to the opposite waypoint (1 or 4)
                // and starts leg two as step 1.
                if (StraightTowardsV2(actionPoint, moveAttackMult))
                {
                    if (moveToLeft)
                    {
                        transform.position = moveAttackPoint[1].position;
                        ActionMoveTowardsV2(moveAttackPoint[4].position, Action.none, moveAttackPoint[4].position, 1, Action.moveAttack);
                    }
                    else
                    {
                        transform.position = moveAttackPoint[4].position;
                        ActionMoveTowardsV2(moveAttackPoint[1].position, Action.none, moveAttackPoint[1].position, 1, Action.moveAttack);
                    }
                }
            }
            else if (actionStep == 1)
            {
                // Second leg. It teleports again (to 5 or 2) and queues the third leg as step 2.
                if (StraightTowardsV2(actionPoint, moveAttackMult))
                {
                    if (moveToLeft)
                    {
                        transform.position = moveAttackPoint[5].position;
                        ActionMoveTowardsV2(moveAttackPoint[2].position, Action.none, moveAttackPoint[2].position, 2, Action.moveAttack);
                    }
                    else
                    {
                        transform.position = moveAttackPoint[2].position;
                        ActionMoveTowardsV2(moveAttackPoint[5].position, Action.none, moveAttackPoint[5].position, 2, Action.moveAttack);
                    }
                }
            }
            else if (actionStep == 2)
            {
                if (StraightTowardsV2(actionPoint, moveAttackMult))
                {
                    // The third leg ends by aiming at the alert target; step 3 is a final jump
                    // before going idle.
                    ActionMoveTowardsTargetOffset(Target.alertTarget, Action.move, Target.alertTarget, 0, Target.self, -6, 3, Action.moveAttack);
                }
            }
            else if (actionStep == 3)
            {
                if (JumpTowardsV2(actionPoint, 1.0f))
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
                    ActionMoveTowardsTargetOffset(Target.none, Action.jumpAttack, Target.self, 4, Target.self, -6, 1, Action.jumpAttack);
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
        else if (currentAction == Action.spell)
        {
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1.0f))
                {
                    // Clearing currentAction stops this step from repeating while the spell
                    // animation plays; AnimSpellEnd later resumes the spell at step 1.
                    currentAction = Action.none;
                    SetTriggerSpell();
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
        // Starts the attack action at step 0, which UpdateAction plays as two jumps before
        // returning to idle.
        ActionMoveTowardsTargetOffset(Target.none, Action.none, Target.self, 5, Target.self, 1, 0, Action.attack);
    }

    private void AnimJumpAttack()
    {
        LookAtTarget(AlertTarget);
        // Phase 0 fires gun 0 and phase 1 fires gun 1, both aimed at the alert target.
        if (currentState == 0) Shoot(0, AlertTarget);
        else Shoot(1, AlertTarget);
    }

    private void AnimSpell()
    {
        // Spawns the eddy prefab at the boss's current position with no rotation.
        Instantiate(eddy, transform.position, Quaternion.identity);
    }

    private void AnimSpellEnd()
    {
        ActionMoveTowardsTargetOffset(Target.alertTarget, Action.move, Target.self, 0, Target.self, -3, 1, Action.spell);
    } 
}
