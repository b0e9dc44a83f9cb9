/*
 * Runs a three-phase boss. Phases switch at two-thirds and one-third health, and from phase 1 on a
 * timer-driven spell is mixed in. AutoDecision chooses an attack and starts it. Most attacks then
 * continue through chains of animation events (AnimMove1 leads to AnimMove2, which leads to
 * AnimAttack) or through the actionStep legs in UpdateAction. So the trigger each Anim method sets
 * decides what happens next. currentState also scales how many melee hits are thrown and whether
 * the move attack shoots.
 */
using UnityEngine;

public class AIHighDio : AI
{
    [Header("HighDio")]
    public GameObject jos;
    int attackTimes;
    public Transform[] moveAttackPoints;
    int jumpAttackTimes;
    public GameObject GunnerRedHotJumpJump;
    public GameObject[] knifeGun;
    public GameObject map1;
    public Transform map1Transform;
    public GameObject GunnerRedHotSpell;
    public GameObject death2Effect;
    public Transform death2Transform;

    public override void Awake()
    {
        base.Awake();
        GetShootComponent();
        SetInitPosition();
        // Timer 0 paces the recurring spell.
        SetAttackTimerNum(1);
    }

    public override void AutoDecision()
    {
        if (!DecAction)
            return;

        // Each phase change reloads timer 0, so the spell cannot fire the moment a phase starts.
        // Entering phase 1 sets actionSelect to -1, so no branch below runs and the intro
        // animation plays alone. The next call then resumes at 0.
        if (CurrentHP < MaximumHP / 3 * 2 && currentState == 0)
        {
            attackTimer[0] = attackSpeed[0];
            currentState = 1;
            LookAtTarget(AlertTarget);
            SetTriggerIntro1();
            actionSelect = -1;
        }
        else if (CurrentHP < MaximumHP / 3 && currentState == 1)
        {
            attackTimer[0] = attackSpeed[0];
            currentState = 2;
            actionSelect = 5;
        }
        else if (currentState >= 1 && attackTimer[0] == 0)
        {
            attackTimer[0] = attackSpeed[0];
            actionSelect = 4;
        }
        else if (actionSelect == 0)
            actionSelect = 2;
        else if (actionSelect == 1)
            actionSelect = 3;
        else if (actionSelect == 2)
            actionSelect = 1;
        else
            actionSelect = 0;

        if (actionSelect == 0)
        {
            // Counts the melee hits that AnimAttack will throw in this attack.
            attackTimes = 0;
            if (DistanceAbsX(AlertTarget.transform.position) < 3)
                LookAtAttack();
            else
                SetTriggerMove1();
        }
        else if (actionSelect == 1)
        {
            // Within 7 units of the middle point, the boss first hops back 5 and up 3, which
            // UpdateAction chains toward an outer point. Otherwise it starts the move-attack
            // animation at once.
            if (DistanceAbsX(moveAttackPoints[1].position) < 7)
            {
                LookAtVector2(moveAttackPoints[1].position);
                ActionMoveTowardsTargetOffset(Target.none, Action.jump, Target.self, -5, Target.self, 3, 0, Action.moveAttack);
            }
            else
                SetTriggerMoveAttack();
        }
        else if (actionSelect == 2)
        {
            jumpAttackTimes = 0;
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, -3, Target.self, 5, 0, Action.jumpAttack);
        }
        else if (actionSelect == 3)
        {
            LookAtTarget(AlertTarget);
            Shoot(7, null);
            SetTriggerMove1();
        }
        else if (actionSelect == 4)
        {
            LookAtTarget(AlertTarget);
            SetTriggerSpell();
        }
        else if (actionSelect == 5)
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 0, Target.self, 6, 10, Action.spell);
    }

    public override void UpdateAction()
    {
        if (currentAction == Action.moveAttack)
        {
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    // The boss lands on the outer point on its own side of the middle (point 0
                    // when left of it, point 2 otherwise). AnimMoveAttack1 later sends it across
                    // to the opposite one.
                    if (transform.position.x < moveAttackPoints[1].position.x)
                        ActionMoveTowardsV2(moveAttackPoints[1].position, Action.none, moveAttackPoints[0].position, 1, Action.moveAttack);
                    else
                        ActionMoveTowardsV2(moveAttackPoints[1].position, Action.none, moveAttackPoints[2].position, 1, Action.moveAttack);
                }
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    // Clearing currentAction stops UpdateAction from moving the boss while the
                    // animation plays; the animation event picks the next leg.
                    currentAction = Action.none;
                    SetTriggerMoveAttack();
                }
            }
            else if (actionStep == 2)
            {
                if (StraightTowardsV2(actionPoint, 2))
                    ActionToIdle();
            }
        }
        else if (currentAction == Action.jumpAttack)
        {
            // Steps 0 and 1 each land and replay the jump-attack animation. AnimJumpAttackJump
            // then queues the next step, and step 2 ends in idle, so the attack is two jump
            // attacks and a final landing.
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    currentAction = Action.none;
                    SetTriggerJumpAttack();
                }
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    currentAction = Action.none;
                    SetTriggerJumpAttack();
                }
            }
            else if (actionStep == 2)
            {
                if (JumpTowardsV2(actionPoint, 1))
                    ActionToIdle();
            }
        }
        else if (currentAction == Action.jumpJump)
        {
            if (actionStep == 0)
            {
                // The dive queued by AnimMove2 ends by spawning the prefab at the landing spot.
                if (StraightTowardsV2(actionPoint, 2))
                {
                    currentAction = Action.none;
                    Instantiate(GunnerRedHotJumpJump, transform.position, Quaternion.identity);
                }
            }
        }
        else if (currentAction == Action.spell)
        {
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    currentAction = Action.none;
                    // The boss teleports above the player, 12 units over its starting height, so
                    // the fall in AnimSpellFall (-12) brings it back to that height.
                    transform.position = new Vector2(AlertTarget.transform.position.x, initPosition.y + 12);
                    SetTriggerSpell1();
                }
            }
            else if (actionStep == 1)
            {
                if (StraightTowardsV2(actionPoint, 2))
                {
                    currentAction = Action.none;
                    Instantiate(GunnerRedHotSpell, transform.position, Quaternion.identity);
                }
            }
            else if (actionStep == 10)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    currentAction = Action.none;
                    SetTriggerIntro2();
                }
            }
        }
    }

    void AnimIntro()
    {
        Shoot(4, null);
    }

    /// <summary>
    /// For the melee attack (0), the boss teleports 4 units past the player on the far side,
    /// clamped to between 19 left and 3 right of its starting x. Example: starting x 0, player at
    /// 1, boss at 5 gives 1 - 4 = -3. For attack 3, it appears 5 above the player.
    /// </summary>
    void AnimMove1()
    {
        if (actionSelect == 0)
        {
            SetTriggerMove2();
            if (transform.position.x > AlertTarget.transform.position.x)
            {
                float x = Mathf.Clamp(AlertTarget.transform.position.x - 4, initPosition.x - 19, initPosition.x + 3);
                transform.position = new Vector2(x, transform.position.y);
            }
            else
            {
                float x = Mathf.Clamp(AlertTarget.transform.position.x + 4, initPosition.x - 19, initPosition.x + 3);
                transform.position = new Vector2(x, transform.position.y);
            }
            LookAtTarget(AlertTarget);
        }
        else if (actionSelect == 3)
        {
            SetTriggerMove2();
            transform.position = new Vector2(AlertTarget.transform.position.x, transform.position.y + 5);
        }
    }

    void AnimMove2()
    {
        if (actionSelect == 0)
            SetTriggerAttack();
        else if (actionSelect == 3)
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jumpJump, Target.self, 0, Target.self, -5, 0, Action.jumpJump);
    }

    void AnimAttack()
    {
        attackTimes++;
        // Phase 0 throws one hit, phase 1 two and phase 2 three. Each extra hit replays the Move1
        // teleport first.
        if (attackTimes >= currentState + 1)
            SetTriggerIdle();
        else
            SetTriggerMove1();
    }

    void AnimAttackShootStand()
    {
        Shoot(5, null);
    }

    void AnimMoveAttack()
    {
        if (currentState > 0)
            Shoot(0, null);
    }

    void AnimMoveAttack1()
    {
        if (transform.position.x < moveAttackPoints[1].position.x)
            ActionMoveTowardsV2(moveAttackPoints[1].position, Action.move, moveAttackPoints[2].position, 2, Action.moveAttack);
        else
            ActionMoveTowardsV2(moveAttackPoints[1].position, Action.move, moveAttackPoints[0].position, 2, Action.moveAttack);
    }

    void AnimJumpAttackShoot()
    {
        // When the boss faces the player it fires guns 1 to 3 at them. When it faces away it fires
        // gun 6 instead.
        if (isFacingV2(AlertTarget.transform.position))
        {
            Shoot(1, AlertTarget);
            Shoot(2, AlertTarget);
            Shoot(3, AlertTarget);
        }
        else
            Shoot(6, null);
    }

    void AnimJumpAttackJump()
    {
        jumpAttackTimes++;
        // The first call queues step 1, a hop of 5 forward and 2 up. Later calls queue step 2, a
        // hop of 2 forward and 7 down, which ends the attack.
        if (jumpAttackTimes == 1)
            ActionMoveTowardsTargetOffset(Target.none, Action.jump, Target.self, 5, Target.self, 2, 1, Action.jumpAttack);
        else
            ActionMoveTowardsTargetOffset(Target.none, Action.jump, Target.self, 2, Target.self, -7, 2, Action.jumpAttack);
    }

    void AnimSpellShoot()
    {
        for (int i = 0; i < knifeGun.Length; i++)
        {
            // Each knife gun fires its own gun 0 in the boss's facing direction.
            knifeGun[i].GetComponent<Shoot>().StartShoot(0, isFacingRight, null);
        }
    }

    void AnimSpellMap()
    {
        Instantiate(map1, map1Transform.position, Quaternion.identity);
    }

    void AnimSpellIntro2Jump()
    {
        ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 0, Target.self, 6, 0, Action.spell);
    }

    void AnimSpellFall()
    {
        // Falls 12 in a straight line as step 1 of the spell; on arrival UpdateAction spawns the
        // spell prefab.
        ActionMoveTowardsTargetOffset(Target.alertTarget, Action.none, Target.self, 0, Target.self, -12, 1, Action.spell);
    }

    void AnimSpellEffect()
    {
        Instantiate(death2Effect, death2Transform.position, Quaternion.identity);
    }
}
