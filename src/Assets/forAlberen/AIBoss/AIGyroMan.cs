/*
 * Boss that alternates a ground shot and a jump attack. AutoDecision picks the action, with
 * counters that force a jump after two shots in a row and a shot right after any jump; the
 * animation handlers AnimAttack and AnimJump then spawn the shot or start the jump. UpdateAction
 * runs the jump in three jumpAttackStep stages: rise 9 units and drop a BulletGyroMan above the
 * target, hover for airTimer seconds, then reappear above the target and dive to the ground at
 * initPosition.y.
 */
using UnityEngine;

public class AIGyroMan : AI
{
    [Header("AIGyroMan")]
    public GameObject[] bullet;
    public Transform shootPoint;
    public GameObject jumpEffect;
    Vector2 jumpAttackV2;
    /// <summary>
    /// -1 until AnimJump first sets 0; stages 0, 1 and 2 are rise, hover and dive.
    /// </summary>
    int jumpAttackStep = -1;
    /// <summary>
    /// Seconds spent hovering at the peak; refilled to 2 after each hover.
    /// </summary>
    float airTimer = 2;
    int selectAction;
    /// <summary>
    /// Shots since the last jump and jumps since the last shot; choosing either action resets the
    /// other's counter.
    /// </summary>
    int attackCount;
    int jumpAttackCount;

    public override void Awake()
    {
        base.Awake();
        SetInitPosition();
    }
    public override void AutoDecision()
    {
        if (!DecAction)
        {
            return;
        }
        // A jump is always followed by a shot, two shots by a jump, otherwise 0 or 1 at random;
        // e.g. shot, shot forces a jump, then a shot, then a coin flip.
        if (jumpAttackCount == 1)
        {
            selectAction = 0;
        }
        else if (attackCount == 2)
        {
            selectAction = 1;
        }
        else
        {
            selectAction = Random.Range(0, 2);
        }
        if (selectAction == 0)
        {
            attackCount++;
            jumpAttackCount = 0;
            LookAtTarget(AlertTarget);
            SetTriggerAttack();
        }
        else if (selectAction == 1)
        {
            attackCount = 0;
            jumpAttackCount++;
            SetTriggerJump();
        }
    }
    public override void UpdateAction()
    {
        // Only the jump needs per-call work; shots are spawned by AnimAttack.
        if (currentAction == Action.jumpAttack)
        {
            if (jumpAttackStep == 0)
            {
                LinearTowardsV2(jumpAttackV2, 1f);
                if (DistanceAbsXY(jumpAttackV2) == 0)
                {
                    // Spawns the bullet at the target's x, 9 units above the start height, level
                    // with the peak.
                    Vector2 v2 = new Vector2(AlertTarget.transform.position.x, initPosition.y + 9);
                    GameObject go = Instantiate(bullet[0], v2, Quaternion.identity);
                    go.GetComponent<BulletGyroMan>().StartMove(gameObject, AlertTarget);
                    jumpAttackStep = 1;
                }
            }
            else if (jumpAttackStep == 1)
            {
                // The hover lasts airTimer's 2 seconds, counted down by Time.deltaTime on each
                // call.
                airTimer -= Time.deltaTime;
                if (airTimer <= 0)
                {
                    airTimer = 2;
                    // Teleports to peak height over the target's current x, so the dive comes
                    // straight down onto where the target stands now.
                    transform.position = new Vector2(AlertTarget.transform.position.x, initPosition.y + 9);
                    LookAtTarget(AlertTarget);
                    jumpAttackV2 = new Vector2(AlertTarget.transform.position.x, initPosition.y);
                    jumpAttackStep = 2;
                }
            }
            else if (jumpAttackStep == 2)
            {
                // The dive runs at speed 2, twice the rise.
                LinearTowardsV2(jumpAttackV2, 2);
                if (DistanceAbsXY(jumpAttackV2) == 0)
                {
                    // Clearing currentAction ends the jump branch; jumpAttackStep stays 2 until
                    // the next AnimJump.
                    currentAction = Action.none;
                    SetTriggerIdle();
                }
            }
        }
    }
    void AnimAttack()
    {
        LookAtTarget(AlertTarget);
        GameObject go = Instantiate(bullet[1], shootPoint.position, Quaternion.identity);
        go.GetComponent<BulletGyroMan1>().StartMove(gameObject, AlertTarget);
    }
    void AnimJump()
    {
        Instantiate(jumpEffect, transform.position, Quaternion.identity);
        LookAtTarget(AlertTarget);
        // Rises 9 units straight up from the current spot.
        jumpAttackV2 = new Vector2(transform.position.x, transform.position.y + 9);
        jumpAttackStep = 0;
        currentAction = Action.jumpAttack;
    }
}
