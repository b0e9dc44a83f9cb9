/*
 * Runs a two-phase melee boss that chooses among a close attack, a dash, a multi-leg jump attack
 * and a one-time phase-change spell. AutoDecision starts a move, either by firing an animator
 * trigger or by setting an action point through the base class. UpdateAction advances that move
 * each call using actionStep, and the Anim and Shoot callbacks continue or end it from the
 * animation side.
 */
using UnityEngine;

public class AIPolnareff : AI
{
    /// <summary>
    /// Flips after each long-range choice, so far-away turns alternate dash and jump attack,
    /// starting with the dash.
    /// </summary>
    private bool MAorJA = true;//move attack or jump attack
    private int selectAction = -1;
    [Header("Polnareff")]
    public GameObject DashEffect;
    public Transform[] spellPoint;
    public override void Awake()
    {
        base.Awake();
        GetShootComponent();
        SetInitPosition();
    }
    public override void AutoDecision()
    {
        if (!DecAction)
        {
            return;
        }
        // The phase change happens once, the first time HP is at or below half. It sets
        // currentState immediately and casts the spell instead of another move.
        if (CurrentHP <= MaximumHP / 2 && currentState == 0)
        {
            currentState = 1;
            SetFloatState(1);
            selectAction = 4;
        }
        else if (DistanceAbsX(AlertTarget.transform.position) > 3.5)
        {
            if (MAorJA)
            {
                selectAction = 1;
            }
            else
            {
                selectAction = 2;
            }
            MAorJA = !MAorJA;
        }
        else
        {
            selectAction = 0;
        }
        if (selectAction == 0)
        {
            LookAtTarget(AlertTarget);
            SetTriggerAttack();
        }
        else if (selectAction == 1)
        {
            // The dash effect spawns half a unit below the boss's position, using the boss's
            // rotation.
            Vector2 v2 = new Vector2(transform.position.x, transform.position.y - 0.5f);
            Instantiate(DashEffect, v2, transform.rotation);
            LookAtTarget(AlertTarget);
            SetTriggerMoveAttack();
        }
        else if (selectAction == 2)
        {
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 2, Target.self, 3, 0, Action.jumpAttack);
        }
        else if (selectAction == 4)
        {
            SetTriggerSpell();
        }
    }
    public override void UpdateAction()
    {
        if (currentAction == Action.moveAttack)
        {
            if (StraightTowardsV2(actionPoint, 1.5f, 0))
            {
                ActionToIdle();
            }
        }
        else if (currentAction == Action.jumpAttack)
        {
            // Three legs follow. The boss jumps to the first point, then dashes with value 8 (12
            // once currentState is 1), then jumps with values 2 and -3 before going idle.
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    if (currentState == 0)
                    {
                        ActionMoveTowardsTargetOffset(Target.none, Action.jumpAttack, Target.self, 8, Target.self, 0, 1, Action.jumpAttack);
                    }
                    else
                    {
                        ActionMoveTowardsTargetOffset(Target.none, Action.jumpAttack, Target.self, 12, Target.self, 0, 1, Action.jumpAttack);
                    }
                }
            }
            else if (actionStep == 1)
            {
                if (StraightTowardsV2(actionPoint, 2, 0))
                {
                    ActionMoveTowardsTargetOffset(Target.none, Action.jump, Target.self, 2, Target.self, -3, 2, Action.jumpAttack);
                }
            }
            else if (actionStep == 2)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    ActionToIdle();
                }
            }
        }
        else if (currentAction == Action.spell)
        {
            // After the jump to spellPoint[0], the boss reappears at spellPoint[1], faces the
            // target and fires. AnimSpell_1 later returns it to idle.
            if (JumpTowardsV2(actionPoint, 1))
            {
                currentAction = Action.none;
                transform.position = spellPoint[1].position;
                LookAtTarget(AlertTarget);
                SetTriggerShoot();
            }
        }
    }
    void AnimMoveAttack()
    {
        // When facing the target, the dash aims at a point relative to the target with value 2.
        // Otherwise it aims relative to the boss itself with value 4.
        if (isFacingV2(AlertTarget.transform.position))
        {
            ActionMoveTowardsTargetOffset(Target.none, Action.none, Target.alertTarget, 2, Target.self, 0, 0, Action.moveAttack);
        }
        else
        {
            ActionMoveTowardsTargetOffset(Target.none, Action.none, Target.self, 4, Target.self, 0, 0, Action.moveAttack);
        }
    }
    void AnimSpell_0()
    {
        ActionMoveTowardsV2(spellPoint[0].position, Action.jump, spellPoint[0].position, 0, Action.spell);
    }
    void AnimSpell_1()
    {
        ActionToIdle();
    }
    /// <summary>
    /// The three Shoot callbacks fire slots 0, 1 and 2 with no target passed.
    /// </summary>
    void Shoot0()
    {
        Shoot(0, null);
    }
    void Shoot1()
    {
        Shoot(1, null);
    }
    void Shoot2()
    {
        Shoot(2, null);
    }
}
