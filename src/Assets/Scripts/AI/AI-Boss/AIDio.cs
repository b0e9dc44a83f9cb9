/*
 * Runs a boss that rotates through dash and jump attacks and, below half HP, adds a timed spell.
 * AutoDecision picks actionSelect, faces the target and mostly just sets an animation trigger. The
 * Anim methods then start the movement that UpdateAction advances step by step, and several steps
 * end by clearing currentAction and triggering the next animation. actionSelect 1 and 2 share
 * SetTriggerMoveAttack, and AnimMoveAttack reads actionSelect to choose between a dash at the
 * target and a dive. The spell chains moves between spellPoints and activates pairs of spellGO
 * shooters, which all fire together in AnimSpellShoot.
 */
using UnityEngine;

public class AIDio : AI
{
    [Header("Dio")]
    public GameObject attackArt;
    public GameObject dashEffect, AttackBullet2;
    public Transform attackTransform;
    /// <summary>
    /// Alternates the gun used by AnimAttack; because it starts false, the first attack uses gun 1.
    /// </summary>
    private bool atk0;
    public GameObject Artistic;
    public Transform map1Transform;
    public Transform[] jumpAttackPoints, spellPoints;
    public GameObject map1;
    public GameObject[] spellGO;

    public override void Awake()
    {
        base.Awake();
        GetShootComponent();
        SetInitPosition();
        SetAttackTimerNum(1);
    }

    public override void AutoDecision()
    {
        if (!DecAction) return;
        // Entering phase 1 loads the spell timer so the first spell comes after a full delay. It
        // also sets actionSelect to -1, so this turn performs no attack and the next rotation
        // starts at 1.
        if (currentState == 0 && CurrentHP <= MaximumHP / 2)
        {
            attackTimer[0] = attackSpeed[0];
            currentState = 1;
            actionSelect = -1;
            LookAtVector2(jumpAttackPoints[0].position);
            SetTriggerIntro1();
        }
        else if (currentState == 1 && attackTimer[0] == 0)
        {
            attackTimer[0] = attackSpeed[0];
            actionSelect = 4;
        }
        else
        {
            // Rotation runs 1 → 2 → 0 → 1; any other value, including 4 or -1, restarts at 1.
            if (actionSelect == 2)
            {
                actionSelect = 0;
            }
            else if (actionSelect == 1)
            {
                actionSelect = 2;
            }
            else
            {
                actionSelect = 1;
            }
        }

        if (actionSelect == 0)
        {
            // Within 8 units on x, the boss hops before the jumpJump; farther away it starts the
            // jumpJump animation in place.
            if (DistanceAbsX(AlertTarget.transform.position) < 8)
            {
                ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, -3, Target.self, 1, 0, Action.jumpJump);
            }
            else
            {
                LookAtTarget(AlertTarget);
                SetTriggerJumpJump();
            }
        }
        else if (actionSelect == 1)
        {
            LookAtTarget(AlertTarget);
            SetTriggerMoveAttack();
        }
        else if (actionSelect == 2)
        {
            LookAtTarget(AlertTarget);
            SetTriggerMoveAttack();
        }
        else if (actionSelect == 4)
        {
            LookAtTarget(AlertTarget);
            SetTriggerSpell();
        }
    }

    public override void UpdateAction()
    {
        if (currentAction == Action.moveAttack)
        {
            if (actionStep == 0)
            {
                // Dash sequence: step 0 dashes at speed factor 2, step 1 jumps, and step 2 dashes
                // again. In phase 1 the last dash ends in an attack animation with an attackArt
                // effect instead of idle.
                if (StraightTowardsV2(actionPoint, 2))
                {
                    ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 0, Target.self, 6, 1, Action.moveAttack);
                }
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1.0f))
                {
                    ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jumpAttack, Target.alertTarget, 1, Target.self, -6, 2, Action.moveAttack);
                }
            }
            else if (actionStep == 2)
            {
                if (StraightTowardsV2(actionPoint, 2))
                {
                    if (currentState == 1)
                    {
                        currentAction = Action.none;
                        SetTriggerAttack();
                        Instantiate(attackArt, attackTransform.position, Quaternion.identity);
                    }
                    else
                    {
                        ActionToIdle();
                    }
                }
            }
        }
        else if (currentAction == Action.jumpAttack)
        {
            if (actionStep == 0)
            {
                // On reaching the dive point, the boss reappears 15 above initPosition's height,
                // directly over the target, and drops straight down to initPosition.y.
                if (StraightTowardsV2(actionPoint, 2))
                {
                    transform.position = new Vector2(AlertTarget.transform.position.x, initPosition.y + 15);
                    var tempPos = new Vector2(AlertTarget.transform.position.x, initPosition.y);
                    ActionMoveTowardsV2(tempPos, Action.jumpAttack, tempPos, 1, Action.jumpAttack);
                }
            }
            else if (actionStep == 1)
            {
                if (StraightTowardsV2(actionPoint, 2))
                {
                    // Spawns AttackBullet2 where the dive lands.
                    Instantiate(AttackBullet2, transform.position, Quaternion.identity);
                    ActionToIdle();
                }
            }
        }
        else if (currentAction == Action.jumpJump)
        {
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1.0f))
                {
                    ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, -3, Target.self, -1, 1, Action.jumpJump);
                }
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1.0f))
                {
                    // The second hop clears currentAction and retriggers jumpJump instead of going
                    // idle.
                    currentAction = Action.none;
                    LookAtTarget(AlertTarget);
                    SetTriggerJumpJump();
                }
            }
        }
        else if (currentAction == Action.spell)
        {
            if (actionStep == 0)
            {
                if (StraightTowardsV2(actionPoint, 1.0f))
                {
                    // The spell's second leg teleports to point 2 and travels to point 3.
                    transform.position = spellPoints[2].position;
                    ActionMoveTowardsV2(spellPoints[3].position, Action.none, spellPoints[3].position, 1, Action.spell);
                }
            }
            else if (actionStep == 1)
            {
                if (StraightTowardsV2(actionPoint, 1.0f))
                {
                    // Teleports to whichever of points 4 and 5 is farther from the target; for
                    // example, with dis1 6 and dis2 2 it picks point 4.
                    float dis1 = Vector2.Distance(spellPoints[4].position, AlertTarget.transform.position);
                    float dis2 = Vector2.Distance(spellPoints[5].position, AlertTarget.transform.position);
                    if (dis1 > dis2) transform.position = spellPoints[4].position; else transform.position = spellPoints[5].position;
                    currentAction = Action.none;
                    SetTriggerSpell_1();
                }
            }
        }
    }

    private void AnimIntro1()
    {
        // Gun 3 fires with no target when the boss enters phase 1.
        Shoot(3, null);
        SetFloatState(1);
    }

    private void AnimAttack()
    {
        if (atk0) shoot.StartShoot(0, isFacingRight);
        else shoot.StartShoot(1, isFacingRight);
        atk0 = !atk0;
    }

    private void AnimMoveAttack()
    {
        // actionSelect 1 starts a dash toward the target. actionSelect 2 heads for
        // jumpAttackPoints[0] when the boss is right of the target and [1] otherwise, then dives.
        if (actionSelect == 1)
        {
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.none, Target.alertTarget, 2, Target.self, 0, 0, Action.moveAttack);
        }
        else if (actionSelect == 2)
        {
            Vector2 attackPoint;
            if (transform.position.x > AlertTarget.transform.position.x)
            {
                attackPoint = jumpAttackPoints[0].position;
            }
            else
            {
                attackPoint = jumpAttackPoints[1].position;
            }
            ActionMoveTowardsV2(attackPoint, Action.none, attackPoint, 0, Action.jumpAttack);
        }
        // Dash dust is placed at the boss's x, 0.5 below initPosition's height, for both choices.
        var tempPos = new Vector2(transform.position.x, initPosition.y - 0.5f);
        Instantiate(dashEffect, tempPos, transform.rotation);
    }

    private void AnimJumpJump()
    {
        Shoot(2, AlertTarget);
        Shoot(4, AlertTarget);
        Shoot(5, AlertTarget);
    }

    private void AnimSpell()
    {
        Instantiate(map1, map1Transform.position, Quaternion.identity);
        Instantiate(Artistic, transform.position, Quaternion.identity);
    }

    private void AnimSpell1()
    {
        // Starts the spell's movement chain: teleport to point 0 and travel to point 1 as step 0.
        transform.position = spellPoints[0].position;
        ActionMoveTowardsV2(spellPoints[1].position, Action.none, spellPoints[1].position, 0, Action.spell);
    }

    private void AnimSpellMove(int i)
    {
        // Index i enables the pair 2i and 2i+1; for example, i = 1 enables entries 2 and 3, so
        // spellGO needs 2i+2 entries.
        spellGO[i * 2].SetActive(true);
        spellGO[i * 2 + 1].SetActive(true);
    }

    private void AnimSpellShoot()
    {
        // Every spellGO entry fires gun 0 facing right and is then hidden.
        for (int i = 0; i < spellGO.Length; i++)
        {
            spellGO[i].GetComponent<Shoot>().StartShoot(0, true);
            spellGO[i].SetActive(false);
        }
    }
}
