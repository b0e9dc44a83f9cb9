/*
 * Boss behaviour built on AI as a move-then-strike loop. AutoDecision picks a ground point just
 * past the target and starts a move; UpdateAction walks there, then attacks, or jumps 3 units
 * straight up when the target stands more than 1.5 units higher. The jump is ordered by
 * jumpAttackStep: step 0 rises, AnimJumpAttackEnd switches to step 1, and step 1 drops back to the
 * start and returns to idle. The first decision instead triggers the spell, whose handler switches
 * EleWeb on, and Death switches it off again.
 */
using UnityEngine;

public class AIElecMan : AI
{
    [Header("AIElecMan")]
    public GameObject[] EdgePoint;
    public GameObject EleWeb;
    /// <summary>
    /// True while walking to moveAttackV2; it is tested before jumpAttack, so the two phases never
    /// advance in the same call.
    /// </summary>
    bool moveAttack = false;
    Vector2 moveAttackV2 = new Vector2(0, 0);
    bool jumpAttack = false;
    /// <summary>
    /// 0 while rising to jumpAttackAirV2, 1 while dropping back to jumpAttackLandV2; any other
    /// value leaves both branches idle until AnimJumpAttackEnd sets 1.
    /// </summary>
    int jumpAttackStep = 0;
    Vector2 jumpAttackAirV2 = new Vector2(0, 0);
    Vector2 jumpAttackLandV2 = new Vector2(0, 0);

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
        // currentState 0 marks the first decision: it is spent on the spell and moves currentState
        // to 1, so the next decisions go to the move.
        if (currentState == 0)
        {
            currentState = 1;
            SetTriggerSpell();
            return;
        }
        float x;
        // Aims 2 or 3 units past the target on the side away from the boss (integer Random.Range
        // excludes 4), clamped to the edge points; e.g. boss at x 0, target at 5 and a roll of 3
        // give 8, capped to 7 if EdgePoint[3] sits at 7.
        if (AlertTarget.transform.position.x > transform.position.x)
        {
            x = AlertTarget.transform.position.x + Random.Range(2, 4);
            if (x > EdgePoint[3].transform.position.x)
            {
                x = EdgePoint[3].transform.position.x;
            }
        }
        else
        {
            x = AlertTarget.transform.position.x - Random.Range(2, 4);
            if (x < EdgePoint[2].transform.position.x)
            {
                x = EdgePoint[2].transform.position.x;
            }
        }
        // y comes from initPosition, so the move keeps the boss's starting height whatever the
        // target's height.
        moveAttackV2 = new Vector2(x, initPosition.y);
        LookAtVector2(moveAttackV2);
        SetTriggerMove();
        moveAttack = true;
    }
    public override void UpdateAction()
    {
        if (moveAttack)
        {
            LinearTowardsV2(moveAttackV2, 1f);
            // Arrival is an exact 0 from DistanceAbsXY, so the move phase lasts until no gap
            // remains.
            if (DistanceAbsXY(moveAttackV2) == 0)
            {
                LookAtTarget(AlertTarget);
                // More than 1.5 units above the boss is treated as out of reach of the ground
                // attack.
                if (AlertTarget.transform.position.y > transform.position.y + 1.5f)
                {
                    jumpAttack = true;
                    jumpAttackStep = 0;
                    // The landing point is the arrival spot and the peak sits 3 units straight
                    // above it.
                    jumpAttackLandV2 = transform.position;
                    jumpAttackAirV2 = new Vector2(transform.position.x, transform.position.y + 3);
                    SetTriggerJump();
                }
                else
                {
                    SetTriggerAttack();
                }
                moveAttack = false;
            }
        }
        else if (jumpAttack)
        {
            if (jumpAttackStep == 0)
            {
                LinearTowardsV2(jumpAttackAirV2, 1f);
                if (DistanceAbsXY(jumpAttackAirV2) == 0)
                {
                    SetTriggerJumpAttack();
                    // -1 parks the jump between branches while the jump-attack animation plays;
                    // AnimJumpAttackEnd resumes it at step 1.
                    jumpAttackStep = -1;
                }
            }
            else if (jumpAttackStep == 1)
            {
                LinearTowardsV2(jumpAttackLandV2, 1f);
                if (DistanceAbsXY(jumpAttackLandV2) == 0)
                {
                    jumpAttack = false;
                    SetTriggerIdle();
                }
            }
        }
    }
    public override void Death()
    {
        base.Death();
        // Switches off the web the spell switched on, so it does not outlast the boss.
        EleWeb.SetActive(false);
    }
    void AnimAttack()
    {
        Shoot(0, null);
    }
    void AnimJumpAttackEnd()
    {
        // Moves UpdateAction to the descent branch and fires the jump trigger again for the way
        // down.
        jumpAttackStep = 1;
        SetTriggerJump();
    }
    void AnimSpell()
    {
        EleWeb.SetActive(true);
    }
}
