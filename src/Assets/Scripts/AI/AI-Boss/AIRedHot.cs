/*
 * Runs a three-phase boss whose later phases begin below two thirds and at or below one third of
 * maximum HP. In phase 0 it only chases the target or takes a multi-leg jump route over fixed
 * points. From phase 1 on it mixes attacks with a timer-gated jumpJump, and in phase 2 it adds a
 * spell flight. AutoDecision selects and starts a move, UpdateAction advances it using actionStep
 * or spellStep, and the Anim callbacks spawn effects and bullets or hand movement back. Awake
 * calls SetAttackTimerNum(2), and indices 0 and 1 of attackTimer and attackSpeed are used below.
 */
using UnityEngine;

public class AIRedHot : AI
{
    int selectAction;
    /// <summary>
    /// True when the target was left of the boss at the start of the jump route. It chooses the
    /// route points and whether the landing adds a final hop.
    /// </summary>
    bool jumpToLeft;
    [Header("AIRedHotMotor")]
    public GameObject effect;
    public Transform[] state0Point;
    [Header("AIRedHot")]
    public GameObject bullet1;
    public Transform[] bullet1Transforms;
    public GameObject[] AttackBullet;
    Vector2 attackBulletV2;
    public GameObject jumpJumpArt;
    Vector2 jumpJumpV2;
    public Transform[] spellPoint;
    public GameObject jumpAttackBullet;
    Vector2[] moveV2s = new Vector2[2];
    /// <summary>
    /// Counts jumpJump jumps; AnimJumpJump stops once it has reached 3.
    /// </summary>
    int jumpJumpTimes = -1;
    Vector2[] spellV2 = new Vector2[4];
    /// <summary>
    /// Leg of the spell flight that UpdateAction runs. It stays -1 until AnimSpell starts it at 0.
    /// </summary>
    int spellStep = -1;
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
        if (currentState == 0)
        {
            // Crossing two thirds of max HP switches to phase 1 and skips this turn's move.
            if (CurrentHP < MaximumHP / 3 * 2)
            {
                currentState = 1;
                SetTriggerIntro1();
                return;
            }
            // Being more than 8 units from state0Point[4] in x forces the jump route. Otherwise
            // Random.Range(0, 3) gives 0, 1 or 2, so the route is picked one time in three and
            // both 1 and 2 chase.
            if (Mathf.Abs(AlertTarget.transform.position.x - state0Point[4].position.x) > 8)
            {
                selectAction = 0;
            }
            else
            {
                selectAction = Random.Range(0, 3);
            }
            if (selectAction == 0)
            {
                jumpToLeft = transform.position.x > AlertTarget.transform.position.x;
                if (jumpToLeft)
                {
                    moveV2s[0] = state0Point[0].transform.position;
                    moveV2s[1] = state0Point[2].transform.position;
                }
                else
                {
                    moveV2s[0] = state0Point[1].transform.position;
                    moveV2s[1] = state0Point[3].transform.position;
                }
                // The route starts at move step 2, then runs steps 3 and 4 through moveV2s[1] and
                // state0Point[4].
                ActionMoveTowardsV2(moveV2s[0], Action.jumpAttack, moveV2s[0], 2, Action.move);
            }
            else
            {
                ActionMoveTowardsTargetOffset(Target.alertTarget, Action.move, Target.alertTarget, 0, Target.self, 0, 0, Action.move);
            }
            return;
        }
        if (CurrentHP <= MaximumHP / 3 && currentState == 1)
        {
            currentState = 2;
            SetTriggerIntro1();
            // A value of -1 matches no branch below, so the phase-2 turn only plays Intro1 and
            // spawns the two bullet1 objects.
            selectAction = -1;
            Instantiate(bullet1, bullet1Transforms[0].position, Quaternion.identity);
            Instantiate(bullet1, bullet1Transforms[1].position, Quaternion.identity);
        }
        else if (currentState > 1 && attackTimer[0] == 0)
        {
            attackTimer[0] = attackSpeed[0];
            selectAction = 2;
        }
        else if (currentState > 0 && attackTimer[1] == 0)
        {
            attackTimer[1] = attackSpeed[1];
            selectAction = 3;
        }
        else
        {
            // Random.Range(0, 2) returns 0 or 1, meaning attack or move attack.
            selectAction = Random.Range(0, 2);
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
            // Picks spellPoint[0..2] when the target is to the right, otherwise spellPoint[3..5].
            if (AlertTarget.transform.position.x - transform.position.x > 0)
            {
                spellV2[0] = spellPoint[0].position;
                spellV2[1] = spellPoint[1].position;
                spellV2[2] = spellPoint[2].position;
            }
            else
            {
                spellV2[0] = spellPoint[3].position;
                spellV2[1] = spellPoint[4].position;
                spellV2[2] = spellPoint[5].position;
            }
            LookAtVector2(spellV2[0]);
            SetTriggerSpell();
        }
        else if (selectAction == 3)
        {
            jumpJumpTimes = 0;
            SetTriggerJumpJump();
        }
    }
    public override void UpdateAction()
    {
        if (currentAction == Action.move)
        {
            if (actionStep == 0)
            {
                // The action point is refreshed every call, so the chase follows the target's x
                // until StraightTowardsV2X reports arrival. A hop with value 3 then ends in idle.
                SetActionPoint(Target.alertTarget, 0, Target.self, 0);
                if (StraightTowardsV2X(actionPoint, 1, 0.5f))
                {
                    ActionMoveTowardsTargetOffset(Target.none, Action.jump, Target.self, 3, Target.self, 0, 1, Action.move);
                }
            }
            else if (actionStep == 1)
            {
                if (StraightTowardsV2(actionPoint, 1, 0))
                {
                    ActionToIdle();
                }
            }
            else if (actionStep == 2)
            {
                if (StraightTowardsV2(actionPoint, 1, 0))
                {
                    SetTriggerJumpAttack_1();
                    ActionMoveTowardsV2(moveV2s[1], Action.jumpAttack, moveV2s[1], 3, Action.move);
                }
            }
            else if (actionStep == 3)
            {
                if (StraightTowardsV2(actionPoint, 1, 0))
                {
                    ActionMoveTowardsV2(state0Point[4].position, Action.jumpAttack, state0Point[4].position, 4, Action.move);
                }
            }
            else if (actionStep == 4)
            {
                // On landing at state0Point[4], one more hop (step 5) precedes idle if the target
                // is still on the same side as when the route began.
                if (JumpTowardsV2(state0Point[4].position, 1))
                {
                    if (jumpToLeft && AlertTarget.transform.position.x < transform.position.x)
                    {
                        ActionMoveTowardsTargetOffset(Target.none, Action.jump, Target.self, 3, Target.self, 0, 5, Action.move);
                    }
                    else if (!jumpToLeft && AlertTarget.transform.position.x > transform.position.x)
                    {
                        ActionMoveTowardsTargetOffset(Target.none, Action.jump, Target.self, 3, Target.self, 0, 5, Action.move);
                    }
                    else
                    {
                        ActionToIdle();
                    }
                }
            }
            else if (actionStep == 5)
            {
                if (StraightTowardsV2(actionPoint, 1, 0))
                {
                    ActionToIdle();
                }
            }
        }
        else if (currentAction == Action.moveAttack)
        {
            if (StraightTowardsV2(actionPoint, 2, 0))
            {
                ActionToIdle();
            }
        }
        else if (currentAction == Action.jumpJump)
        {
            // Glides at speed 2 toward the landing point. AnimJumpJump decides when the sequence
            // ends.
            LinearTowardsV2(jumpJumpV2, 2);
        }
        else if (currentAction == Action.spell)
        {
            if (spellStep == 0)
            {
                LinearTowardsV2(spellV2[0], 3);
                if (DistanceAbsXY(spellV2[0]) == 0)
                {
                    LookAtVector2(spellV2[1]);
                    spellStep = 1;
                }
            }
            else if (spellStep == 1)
            {
                LinearTowardsV2(spellV2[1], 3);
                if (DistanceAbsXY(spellV2[1]) == 0)
                {
                    LookAtVector2(spellV2[2]);
                    spellStep = 2;
                }
            }
            else if (spellStep == 2)
            {
                LinearTowardsV2(spellV2[2], 3);
                if (DistanceAbsXY(spellV2[2]) == 0)
                {
                    // The last leg aims at the target's current x at the starting height, and
                    // jumpAttackBullet spawns there on arrival.
                    spellV2[3] = new Vector2(AlertTarget.transform.position.x, initPosition.y);
                    LookAtVector2(spellV2[3]);
                    spellStep = 3;
                    SetTriggerSpell_1();
                }
            }
            else if (spellStep == 3)
            {
                LinearTowardsV2(spellV2[3], 3);
                if (DistanceAbsXY(spellV2[3]) == 0)
                {
                    Instantiate(jumpAttackBullet, spellV2[3], Quaternion.identity);
                    currentAction = Action.none;
                    SetTriggerIdle();
                }
            }
        }
    }
    void AnimIntro()
    {
        Instantiate(effect, transform.position, Quaternion.identity);
    }
    void AnimAttack0()
    {
        // Remembers the target's x at the boss's height so AnimAttack1 spawns AttackBullet[1] at
        // the same spot. This only works if AnimAttack0 has run first.
        attackBulletV2 = new Vector2(AlertTarget.transform.position.x, transform.position.y);
        Instantiate(AttackBullet[0], attackBulletV2, Quaternion.identity);
    }
    void AnimAttack1()
    {
        Instantiate(AttackBullet[1], attackBulletV2, Quaternion.identity);
    }
    void AnimMoveAttack()
    {
        ActionMoveTowardsTargetOffset(Target.none, Action.none, Target.alertTarget, 3, Target.self, 0, 0, Action.moveAttack);
    }
    void AnimJumpJump()
    {
        // jumpJumpTimes starts at 0, so calls take it to 1, 2 and 3 with one jump each. The fourth
        // call goes idle, giving three jumps in total.
        if (jumpJumpTimes == 3)
        {
            ActionToIdle();
        }
        else
        {
            jumpJumpTimes++;
            jumpJumpV2 = new Vector2(AlertTarget.transform.position.x, initPosition.y);
            Instantiate(jumpJumpArt, jumpJumpV2, Quaternion.identity);
            // The boss is placed 6 units below the landing point, and UpdateAction then moves it
            // up to that point.
            transform.position = new Vector2(AlertTarget.transform.position.x, initPosition.y -6);
            currentAction = Action.jumpJump;
        }
    }
    /// <summary>
    /// Starts the spell flight, which UpdateAction runs from spellV2[0] through the chosen points.
    /// </summary>
    void AnimSpell()
    {
        LookAtVector2(spellV2[0]);
        spellStep = 0;
        currentAction = Action.spell;
    }
}
