/*
 * Drives a two-phase boss that teleports to fixed Transform waypoints and slides between them.
 * AutoDecision picks the next move and places the boss at that move's start point, and
 * UpdateAction moves it one stretch per call. The Anim callbacks resume movement, switch phase or
 * spawn projectiles. The shared step field tells UpdateAction which stretch of the current action
 * to run, and several callbacks set step and currentAction to hand control back after an animation
 * pause. A stretch ends only when DistanceAbsXY reports exactly zero.
 */
using UnityEngine;

public class AIPetShop : AI
{
    /// <summary>
    /// Index of the last chosen move. Starting at -1 makes the first increment in AutoDecision pick
    /// move 0, and the cycle then runs 0, 1, 2, 0.
    /// </summary>
    private int selectAction = -1;
    /// <summary>
    /// Stretch of a multi-part action that UpdateAction runs next. AutoDecision, UpdateAction and
    /// the Anim callbacks all write it to resume or advance an action.
    /// </summary>
    private int step = -1;
    [Header("PetShop")]
    public GameObject gunConeOfCold;
    public Transform[] intro1;
    public GameObject map1;
    public Transform map1Transform;
    public Transform[] attack;
    public GameObject attackArt;
    public Transform attackArtPoint;
    public Transform[] moveAttack;
    public Transform[] moveAttackShootPoint;
    /// <summary>
    /// Start, pause and end points of the current move attack, copied from one half of moveAttack
    /// so UpdateAction can follow them.
    /// </summary>
    private Vector2[] points = new Vector2[3];
    public Transform[] jumpAttack;
    public Transform jumpAttackShootPoint;
    public override void Awake()
    {
        base.Awake();
        GetShootComponent();
    }
    public override void AutoDecision()
    {
        if (!DecAction)
        {
            return;
        }
        // At or below half HP while still in phase 0, the phase-change move overrides the cycle.
        // currentState only becomes 1 later, in AnimIntro1.
        if (CurrentHP <= MaximumHP / 2 && currentState == 0)
        {
            selectAction = 3;
        }
        else if (selectAction >= 2)
        {
            selectAction = 0;
        }
        else
        {
            selectAction ++;
        }
        switch (selectAction)
        {
            case 0:
                transform.position = attack[0].position;
                LookAtVector2(attack[1].position);
                SetTriggerMove();
                currentAction = Action.attack;
                break;
            case 1:
                // Uses moveAttack[0..2] when the target is right of intro1[1], otherwise
                // moveAttack[3..5].
                if (AlertTarget.transform.position.x > intro1[1].position.x)
                {
                    points[0] = moveAttack[0].position;
                    points[1] = moveAttack[1].position;
                    points[2] = moveAttack[2].position;
                }
                else
                {
                    points[0] = moveAttack[3].position;
                    points[1] = moveAttack[4].position;
                    points[2] = moveAttack[5].position;
                }
                transform.position = points[0];
                LookAtVector2(points[1]);
                SetTriggerMove();
                step = 0;
                currentAction = Action.moveAttack;
                break;
            case 2:
                // In phase 1 the jump attack starts from jumpAttack[2] and adds a leg to
                // jumpAttack[0]. In phase 0 it starts at jumpAttack[0] and goes straight to the
                // final leg.
                if (currentState == 1)
                {
                    transform.position = jumpAttack[2].position;
                    LookAtVector2(jumpAttack[0].position);
                    step = 0;
                }
                else
                {
                    transform.position = jumpAttack[0].position;
                    LookAtVector2(jumpAttack[1].position);
                    step = 1;
                }
                SetTriggerJumpAttack();
                currentAction = Action.jumpAttack;
                break;
            case 3:
                transform.position = intro1[0].position;
                LookAtVector2(intro1[1].position);
                SetFloatState(1);
                SetTriggerMove();
                step = 0;
                currentAction = Action.intro1;
                break;
        }
    }
    public override void UpdateAction()
    {
        // Entry walk set up by AnimIntro. It stops at intro1[0] with currentAction none rather
        // than going idle.
        if (currentAction == Action.intro)
        {
            LinearTowardsV2(intro1[0].position, 1);
            if (DistanceAbsXY(intro1[0].position) == 0)
            {
                currentAction = Action.none;
            }
        }
        else if (currentAction == Action.intro1)
        {
            if (step == 0)
            {
                // First leg of the phase change. The Intro1 trigger fires on arrival, and movement
                // halts until AnimIntro1 sets step to 1.
                LinearTowardsV2(intro1[1].position, 1);
                if (DistanceAbsXY(intro1[1].position) == 0)
                {
                    SetTriggerIntro1();
                    currentAction = Action.none;
                }
            }
            else if (step == 1)
            {
                LinearTowardsV2(intro1[2].position, 1);
                if (DistanceAbsXY(intro1[2].position) == 0)
                {
                    ActionToIdle();
                }
            }
        }
        else if (currentAction == Action.attack)
        {
            LinearTowardsV2(attack[1].position, 1);
            if (DistanceAbsXY(attack[1].position) == 0)
            {
                SetTriggerAttack();
                currentAction = Action.none;
            }
        }
        else if (currentAction == Action.moveAttack)
        {
            if (step == 0)
            {
                LinearTowardsV2(points[1], 1);
                if (DistanceAbsXY(points[1]) == 0)
                {
                    // Movement halts at points[1] while the move-attack animation plays.
                    // AnimMoveAttack(-1) later resumes it at step 1 toward points[2].
                    SetTriggerMoveAttack();
                    currentAction = Action.none;
                }
            }
            else if (step == 1)
            {
                LinearTowardsV2(points[2], 1);
                if (DistanceAbsXY(points[2]) == 0)
                {
                    ActionToIdle();
                }
            }
        }
        else if (currentAction == Action.jumpAttack)
        {
            if (step == 0)
            {
                LinearTowardsV2(jumpAttack[0].position, 1);
                if (DistanceAbsXY(jumpAttack[0].position) == 0)
                {
                    // Facing jumpAttack[1] before step 1 turns the boss toward its next leg.
                    LookAtVector2(jumpAttack[1].position);
                    step = 1;
                }
            }
            else if (step == 1)
            { 
                LinearTowardsV2(jumpAttack[1].position, 1);
                if (DistanceAbsXY(jumpAttack[1].position) == 0)
                {
                    ActionToIdle();
                }
            }
        }
    }
    /// <summary>
    /// Nothing in this class calls this. It enables AutoDecision through DecAction and starts the
    /// entry walk to intro1[0].
    /// </summary>
    void AnimIntro()
    {
        DecAction = true;
        currentAction = Action.intro;
    }
    /// <summary>
    /// Completes the phase change: sets currentState to 1, spawns map1 and resumes the intro1
    /// action at its second leg toward intro1[2].
    /// </summary>
    void AnimIntro1()
    {
        currentState = 1;
        SetFloatState(1);
        Instantiate(map1, map1Transform.position, Quaternion.identity);
        step = 1;
        currentAction = Action.intro1;
    }
    void AnimAttack()
    {
        Shoot(0, AlertTarget);
        Instantiate(attackArt, attackArtPoint.position, Quaternion.identity);
    }
    /// <summary>
    /// An index of -1 resumes the move attack toward points[2]. Any other value spawns
    /// gunConeOfCold at moveAttackShootPoint[i], so i must be a valid index there.
    /// </summary>
    void AnimMoveAttack(int i)
    {
        if (i == -1)
        {
            step = 1;
            currentAction = Action.moveAttack;
        }
        else
        {
            Instantiate(gunConeOfCold, moveAttackShootPoint[i].position, Quaternion.identity);
        }
    }
    void AnimJumpAttack()
    {
        Instantiate(gunConeOfCold, jumpAttackShootPoint.position, Quaternion.identity);
    }
}
