/*
 * Boss controller that cycles a shot, a moving attack and two alternating jumps, and adds a
 * multi-stage spell once health is at or below half. AutoDecision picks the next move from
 * selectAction and JRorJJ. UpdateAction drives the current multi-step action (jumpAttack, jumpJump
 * or spell) and moves actionStep forward as each leg arrives. The spell is shared between
 * UpdateAction and the Anim* methods: AnimSpell starts it, the spellPoints transforms give every
 * destination, and AnimSpellEnd counts three casts before sending the boss on the exit legs.
 */
using UnityEngine;

public class AIAvdol : AI
{
    [Header("Avdol")]
    public GameObject fireCandle;
    public Transform[] spellPoints;
    public GameObject fireRedHot;

    /// <summary>
    /// Last chosen move. At -1 the first decision falls to the else branch and picks 0.
    /// </summary>
    int selectAction = -1;
    /// <summary>
    /// Chooses which jump follows the moving attack. It flips every time, so jumpAttack and
    /// jumpJump alternate.
    /// </summary>
    bool JRorJJ = true;
    /// <summary>
    /// Casts finished in the current spell. AnimSpell resets it and AnimSpellEnd ends the loop at
    /// 3.
    /// </summary>
    int spellTimes;
    /// <summary>
    /// True when the boss stood right of spellPoints[2]. It chooses between the paired points 0/1
    /// and 3/4.
    /// </summary>
    bool moveToLeft;

    public override void Awake()
    {
        base.Awake();
        SetInitPosition();
        GetShootComponent();
        SetAttackTimerNum(1);
    }

    public override void AutoDecision()
    {
        if (DecAction == false) return;
        // The spell wins only when attackTimer[0] has run out, and the timer is reset at once, so
        // spells are spaced by at least attackSpeed[0]. Otherwise the cycle is 0, 1, then 2 or 3:
        // for example 0,1,2,0,1,3,0,1,2. After a spell (4) the else branch restarts the cycle at
        // 0.
        if ((CurrentHP <= MaximumHP / 2) && (attackTimer[0] == 0))
        {
            attackTimer[0] = attackSpeed[0];
            selectAction = 4;
        }
        else if (selectAction == 0)
        {
            selectAction = 1;
        }
        else if (selectAction == 1)
        {
            if (JRorJJ == true)
            {
                selectAction = 2;
            }
            else
            {
                selectAction = 3;
            }
            JRorJJ = !JRorJJ;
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
            LookAtTarget(AlertTarget);
            SetTriggerMoveAttack();
        }
        else if (selectAction == 2)
        {
            // Enters jumpAttack at step 0. The strike leg is chosen in UpdateAction only when this
            // jump arrives.
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 2, Target.self, 4, 0, Action.jumpAttack);
        }
        else if (selectAction == 3)
        {
            // Same jump entry as above, but it queues jumpJump, whose first arrival drops a
            // fireCandle.
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, -1, Target.self, 4, 0, Action.jumpJump);
        }
        else if (selectAction == 4)
        {
            SetTriggerSpell();
        }
    }

    public override void UpdateAction()
    {
        if (currentAction == Action.jumpAttack)
        {
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    // If already facing the target, the second leg uses the target as x reference
                    // with offset 0; otherwise it uses a self-relative x offset of 2. Both use a y
                    // offset of -4 and step 1.
                    if (isFacingV2(AlertTarget.transform.position))
                    {
                        ActionMoveTowardsTargetOffset(Target.none, Action.jumpAttack, Target.alertTarget, 0, Target.self, -4, 1, Action.jumpAttack);
                    }
                    else
                    {
                        ActionMoveTowardsTargetOffset(Target.none, Action.jumpAttack, Target.self, 2, Target.self, -4, 1, Action.jumpAttack);
                    }
                }
            }
            else if (actionStep == 1)
            {
                if (StraightTowardsV2(actionPoint, 1, 0))
                {
                    ActionToIdle();
                }
            }
        }
        else if (currentAction == Action.jumpJump)
        {
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    // The candle spawns where the first jump ends, before the second jump is
                    // queued.
                    Instantiate<GameObject>(fireCandle, transform.position, Quaternion.identity);
                    ActionMoveTowardsTargetOffset(Target.none, Action.jumpJump, Target.self, -3, Target.self, -4, 1, Action.jumpJump);
                }
            }
            else if (actionStep == 1)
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
                if (JumpTowardsV2(actionPoint, 1))
                {
                    if (moveToLeft)
                    {
                        ActionMoveTowardsV2(spellPoints[0].position, Action.none, spellPoints[0].position, 1, Action.spell);
                    }
                    else
                    {
                        ActionMoveTowardsV2(spellPoints[1].position, Action.none, spellPoints[1].position, 1, Action.spell);
                    }
                }
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    // No movement call here. Step 2 runs on the next call and hands control to the
                    // Spell_1 animation.
                    actionStep = 2;
                }
            }
            else if (actionStep == 2)
            {
                // Clearing currentAction stops UpdateAction from retriggering Spell_1 every frame.
                // AnimSpellEnd starts the spell action again afterwards.
                currentAction = Action.none;
                LookAtVector2(spellPoints[2].position);
                SetTriggerSpell_1();
            }
            else if (actionStep == 3)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    // Snaps straight to spellPoints[5] without travel, then moves toward
                    // spellPoints[6] as step 4.
                    transform.position = spellPoints[5].position;
                    ActionMoveTowardsV2(spellPoints[6].position, Action.none, spellPoints[6].position, 4, Action.spell);
                }
            }
            else if (actionStep == 4)
            {
                if (StraightTowardsV2(actionPoint, 2, 0))
                {
                    // fireRedHot spawns where the final straight move ends, and the boss then
                    // returns to idle.
                    Instantiate<GameObject>(fireRedHot, transform.position, Quaternion.identity);
                    ActionToIdle();
                }
            }
        }
    }

    /// <summary>
    /// Fires shoot slot i with no target.
    /// </summary>
    void AnimAttack(int i)
    {
        this.Shoot(i, null);
    }

    void AnimSpell()
    {
        // A positive x difference means the boss is right of spellPoints[2]. At equal x it counts
        // as not right.
        moveToLeft = (transform.position.x - spellPoints[2].position.x) > 0;
        spellTimes = 0;
        ActionMoveTowardsV2(spellPoints[2].position, Action.none, spellPoints[2].position, 0, Action.spell);
    }

    void AnimSpellAttack()
    {
        // The spell projectile always uses shoot slot 2.
        this.Shoot(2, null);
    }

    void AnimSpellEnd()
    {
        spellTimes++;
        // After the third cast the boss leaves through spellPoints[3] or [4] at step 3. Before
        // that it returns to spellPoints[2] at step 0 and repeats the side jump, with the side
        // recomputed from where it now stands.
        if (spellTimes == 3)
        {
            if (moveToLeft)
            {
                ActionMoveTowardsV2(spellPoints[3].position, Action.none, spellPoints[3].position, 3, Action.spell);
            }
            else
            {
                ActionMoveTowardsV2(spellPoints[4].position, Action.none, spellPoints[4].position, 3, Action.spell);
            }
        }
        else
        {
            moveToLeft = (transform.position.x - spellPoints[2].transform.position.x) > 0;
            ActionMoveTowardsV2(spellPoints[2].position, Action.none, spellPoints[2].position, 0, Action.spell);
        }
    }
}
