/*
 * Runs a two-phase boss that cycles through a close attack, a chase-and-hop move attack and a jump
 * dive, adding a long spell route over fixed points in phase 1. AutoDecision chooses through the
 * inherited actionSelect field and plays a voice clip. UpdateAction advances each move by
 * actionStep, and AnimSpell_1 branches on actionSelect to start the second half of moves 1, 2 and
 * 4. Strike, called by AIVanillaIceStrike, spawns strikeArt only while attackTimer[1] is zero.
 */
using UnityEngine;

public class AIVanillaIce : AI
{
    [Header("VanillaIce")]
    public GameObject jumpAttackArt;
    public Transform jumpAttackArtPoint;
    public Transform[] spellPoint;
    public AudioClip[] vniAudio;
    public GameObject strikeArt;
    public AudioClip strikeSE;
    public override void Awake()
    {
        base.Awake();
        SetInitPosition();
        SetAttackTimerNum(2);
    }
    public override void AutoDecision()
    {
        if (!DecAction)
        {
            return;
        }
        // The turn that enters phase 1 changes only currentState, so actionSelect keeps its value
        // and that move repeats.
        if (currentState == 0 && CurrentHP < MaximumHP/2)
        {
            currentState = 1;
        }
        else if (currentState == 1 && attackTimer[0] == 0)
        {
            attackTimer[0] = attackSpeed[0];
            actionSelect = 4;
        }
        else if (actionSelect == 0)
        {
            actionSelect = 1;
        }
        else if (actionSelect == 1)
        {
            actionSelect = 2;
        }
        else
        {
            actionSelect = 0;
        }
        if (actionSelect == 0)
        {
            soundManager.PlayBossSE(vniAudio[0]);
            // Within 3 units in x it attacks at once. Farther away it first walks to the target,
            // and UpdateAction attacks on arrival.
            if (DistanceAbsX(AlertTarget.transform.position) < 3)
            {
                LookAtAttack();
            }
            else
            {
                ActionMoveTowardsTargetOffset(Target.alertTarget, Action.move, Target.alertTarget, 0, Target.self, 0, 0, Action.attack);
            }
        }
        else if (actionSelect == 1)
        {
            soundManager.PlayBossSE(vniAudio[1]);
            LookAtTarget(AlertTarget);
            SetTriggerSpell();
        }
        else if (actionSelect == 2)
        {
            soundManager.PlayBossSE(vniAudio[2]);
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 0, Target.self, 5, 0, Action.jumpAttack);
        }
        else if (actionSelect == 4)
        {
            soundManager.PlayBossSE(vniAudio[3]);
            SetTriggerSpell();
        }
    }
    public override void UpdateAction()
    {
        if (currentAction == Action.attack)
        {
            // The action point follows the target's x each call until StraightTowardsV2X, given 2,
            // reports arrival.
            SetActionPoint(Target.alertTarget, 0, Target.self, 0);
            if (StraightTowardsV2X(actionPoint, 1, 2))
            {
                currentAction = Action.none;
                LookAtAttack();
            }
        }
        else if (currentAction == Action.moveAttack)
        {
            // The move attack runs to the target, then jumps twice (values 3, 2 and then 3, -2),
            // then fires the Spell_1 trigger.
            if (actionStep == 0)
            {
                SetActionPoint(Target.alertTarget, 0, Target.self, 0);
                if (StraightTowardsV2(actionPoint, 1, 0))
                {
                    ActionMoveTowardsTargetOffset(Target.none, Action.none, Target.self, 3, Target.self, 2, 1, Action.moveAttack);
                }
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    ActionMoveTowardsTargetOffset(Target.none, Action.none, Target.self, 3, Target.self, -2, 2, Action.moveAttack);
                }
            }
            else if (actionStep == 2)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    currentAction = Action.none;
                    SetTriggerSpell_1();
                }
            }
        }
        else if (currentAction == Action.jumpAttack)
        {
            // The jump dive jumps in with value 5 and pauses for the spell animation until
            // AnimSpell_1 sends it toward -20 at step 1. It then snaps to the target's x, spawns
            // jumpAttackArt, returns with 20, and finally jumps toward the target with -5 and goes
            // idle.
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    currentAction = Action.none;
                    SetTriggerSpell();
                }                
            }
            else if (actionStep == 1)
            {
                if (StraightTowardsV2(actionPoint, 1, 0))
                {
                    currentAction = Action.none;
                    transform.position = new Vector2(AlertTarget.transform.position.x, transform.position.y);
                    Instantiate(jumpAttackArt, jumpAttackArtPoint.position, Quaternion.identity);
                    ActionMoveTowardsTargetOffset(Target.none, Action.none, Target.self, 0, Target.self, 20, 2, Action.jumpAttack);
                }
            }
            else if (actionStep == 2)
            {
                if (StraightTowardsV2(actionPoint, 1, 0))
                {
                    ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 0, Target.self, -5, 3, Action.jumpAttack);
                }
            }
            else if (actionStep == 3)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    ActionToIdle();
                }
            }
        }
        else if (currentAction == Action.spell)
        {
            if (actionStep == 0)
            {
                // The spell route visits spellPoint[1] to spellPoint[9] in order, teleporting to
                // spellPoint[2] and spellPoint[7] instead of travelling there. Steps 2 and 3 jump,
                // and the other legs move straight.
                if (StraightTowardsV2(actionPoint, 1, 0))
                {
                    transform.position = spellPoint[2].position;
                    ActionMoveTowardsV2(spellPoint[3].position, Action.none, spellPoint[3].position, 1, Action.spell);
                }
            }
            else if (actionStep == 1)
            {
                if (StraightTowardsV2(actionPoint, 1, 0))
                {
                    ActionMoveTowardsV2(spellPoint[4].position, Action.none, spellPoint[4].position, 2, Action.spell);
                }
            }
            else if (actionStep == 2)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    ActionMoveTowardsV2(spellPoint[5].position, Action.none, spellPoint[5].position, 3, Action.spell);
                }
            }
            else if (actionStep == 3)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    ActionMoveTowardsV2(spellPoint[6].position, Action.none, spellPoint[6].position, 4, Action.spell);
                }
            }
            else if (actionStep == 4)
            {
                if (StraightTowardsV2(actionPoint, 1, 0))
                {
                    transform.position = spellPoint[7].position;
                    ActionMoveTowardsV2(spellPoint[8].position, Action.none, spellPoint[8].position, 5, Action.spell);
                }
            }
            else if (actionStep == 5)
            {
                if (StraightTowardsV2(actionPoint, 1, 0))
                {
                    ActionMoveTowardsV2(spellPoint[9].position, Action.none, spellPoint[9].position, 6, Action.spell);
                }
            }
            else if (actionStep == 6)
            {
                if (StraightTowardsV2(actionPoint, 1, 0))
                {
                    ActionToIdle();
                }
            }
        }
    }
    /// <summary>
    /// Starts the move-attack chase toward the alert target with value 2 at step 0.
    /// </summary>
    void AnimMoveAttack()
    {
        ActionMoveTowardsTargetOffset(Target.alertTarget, Action.none, Target.alertTarget, 2, Target.self, 0, 0, Action.moveAttack);
    }
    /// <summary>
    /// Continues whichever move AutoDecision chose: the move attack for 1, the dive's second leg
    /// for 2, and the spell route from spellPoint[0] for 4. Any other value does nothing.
    /// </summary>
    void AnimSpell_1()
    {
        if (actionSelect==1)
        {
            SetTriggerMoveAttack();
        }
        else if (actionSelect == 2)
        {
            ActionMoveTowardsTargetOffset(Target.none, Action.none, Target.self, 0, Target.self, -20, 1, Action.jumpAttack);
        }
        else if (actionSelect == 4)
        {
            transform.position = spellPoint[0].position;
            ActionMoveTowardsV2(spellPoint[1].position, Action.none, spellPoint[1].position, 0, Action.spell);
        }
    }
    /// <summary>
    /// While timer 1 is non-zero, calls do nothing. Otherwise it resets the timer, plays strikeSE
    /// and spawns strikeArt at the boss.
    /// </summary>
    public void Strike()
    {
        if (attackTimer[1] == 0)
        {
            attackTimer[1] = attackSpeed[1];
            soundManager.PlayBossSE(strikeSE);
            Instantiate(strikeArt, transform.position, Quaternion.identity);
        }
    }
}
