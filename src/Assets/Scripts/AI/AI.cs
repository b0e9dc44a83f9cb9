/*
 * Base class for enemy units. Each frame it finds the player by tag, counts down per-attack
 * cooldowns and hands control to UpdateAction, which subclasses override. The Action helpers fire
 * an animator trigger and store the action point, step and current action that UpdateAction then
 * reads. Timers exist only after a subclass calls SetAttackTimerNum.
 */
using UnityEngine;

public class AI : Unit
{
    /// <summary>
    /// none, intro and intro1 have no trigger in SetTriggerAction.
    /// </summary>
    public enum Action
    {
        none,
        move,
        attack,
        moveAttack,
        jump,
        jumpAttack,
        jumpJump,
        spell,
        intro,
        intro1
    }

    public enum Target
    {
        none,
        self,
        alertTarget
    }

    [Header("AI")]
    public bool DecAction = true;               // false while a boss's intro plays
    public float[] attackSpeed;

    protected GameObject AlertTarget;
    protected Vector2 initPosition;
    protected Vector2 actionPoint;
    protected Action currentAction;
    protected int actionStep;
    protected int actionSelect;
    protected int currentState;
    /// <summary>
    /// The empty default makes the countdown loop in Update a no-op until SetAttackTimerNum sizes
    /// it.
    /// </summary>
    protected float[] attackTimer = new float[0];

    public override void Update()
    {
        base.Update();

        if (AlertTarget == null)
        {
            AlertTarget = GameObject.FindGameObjectWithTag("Player");
        }
        // A dead unit still runs base.Update, but its timers and actions stop.
        if (AlertTarget == null || CurrentHP <= 0)
        {
            return;
        }

        for (int i = 0; i < attackTimer.Length; i++)
        {
            // A timer can go slightly negative for one frame: 0.01 minus 1/60 is about -0.0067,
            // which the next frame sets to 0.
            if (attackTimer[i] > 0)
                attackTimer[i] -= Time.deltaTime;
            else
                attackTimer[i] = 0;
        }

        UpdateAction();
    }

    public virtual void AutoDecision()
    {
    }

    public virtual void UpdateAction()
    {
    }

    public void AnimDeath()
    {
        // The lookup is by object name; Scenes creates the LevelManager object under exactly that
        // name.
        GameObject.Find("LevelManager").GetComponent<LevelManager>().Victory();
    }

    public void BossIntroExit()
    {
        DecAction = true;
    }

    protected void SetInitPosition()
    {
        initPosition = transform.position;
    }

    protected void SetAttackTimerNum(int count)
    {
        attackTimer = new float[count];
    }

    protected void GetShootComponent()
    {
        shoot = GetComponent<Shoot>();
    }

    protected void Shoot(int gun, GameObject target)
    {
        shoot.StartShoot(gun, isFacingRight, target);
    }

    // one screen is 25 x 14 units
    protected bool InCamera()
    {
        GameObject cam = GameObject.FindGameObjectWithTag("MainCamera");
        // The limits are half of that screen, and the edges count as inside.
        return cam != null && Mathf.Abs(cam.transform.position.x - transform.position.x) <= 12.5f
            && Mathf.Abs(cam.transform.position.y - transform.position.y) <= 7f;
    }

    #region Direction
    protected void LookAtTarget(GameObject target)
    {
        LookAtVector2(target.transform.position);
    }

    protected void LookAtVector2(Vector2 point)
    {
        // An equal x leaves the facing unchanged.
        if (point.x > transform.position.x)
            isFacingRight = true;
        else if (point.x < transform.position.x)
            isFacingRight = false;
        ResetDirection();
    }

    protected void LookAtAttack()
    {
        LookAtTarget(AlertTarget);
        SetTriggerAttack();
    }

    protected void ResetDirection()
    {
        // Facing left is a 180-degree turn about y, which also mirrors the unit's children.
        transform.rotation = Quaternion.Euler(new Vector3(0, isFacingRight ? 0 : 180, 0));
    }

    protected bool isFacingV2(Vector2 point)
    {
        return isFacingRight ? point.x > transform.position.x : point.x < transform.position.x;
    }
    #endregion

    #region Distance
    protected float DistanceAbsX(Vector2 point)
    {
        return Mathf.Abs(point.x - transform.position.x);
    }

    protected float DistanceAbsY(Vector2 point)
    {
        return Mathf.Abs(point.y - transform.position.y);
    }

    protected float DistanceAbsXY(Vector2 point)
    {
        return Vector2.Distance(point, transform.position);
    }
    #endregion

    #region Movement
    // one frame's step, landing exactly on the point
    protected void LinearTowardsV2(Vector2 point, float speedMult)
    {
        // MoveTowards never overshoots, so the last step stops exactly on the point.
        transform.position = Vector2.MoveTowards(transform.position, point, moveSpeed * speedMult * Time.deltaTime);
    }

    protected bool JumpTowardsV2(Vector2 point, float speedMult)
    {
        LinearTowardsV2(point, speedMult);
        // Exact equality holds only after that last step has landed on the point.
        return DistanceAbsXY(point) == 0;
    }

    protected bool StraightTowardsV2(Vector2 point, float speedMult, float stopDistance = 0)
    {
        LinearTowardsV2(point, speedMult);
        return DistanceAbsXY(point) <= stopDistance;
    }

    protected bool StraightTowardsV2X(Vector2 point, float speedMult, float stopDistance)
    {
        // Only x is chased; y is held at the unit's current height.
        LinearTowardsV2(new Vector2(point.x, transform.position.y), speedMult);
        return DistanceAbsX(point) <= stopDistance;
    }
    #endregion

    #region Action
    // the x offset goes toward the facing
    protected void SetActionPoint(Target xTarget, int xOffset, Target yTarget, int yOffset)
    {
        // The x offset follows the facing, but y does not: facing left with a target at x 10 and
        // xOffset 3 gives x 7.
        int dir = isFacingRight ? 1 : -1;
        actionPoint = new Vector2(TargetPosition(xTarget).x + dir * xOffset, TargetPosition(yTarget).y + yOffset);
    }

    Vector2 TargetPosition(Target target)
    {
        // Target.none and Target.self both resolve to the unit's own position.
        return target == Target.alertTarget ? AlertTarget.transform.position : transform.position;
    }

    protected void ActionMoveTowardsTargetOffset(Target lookAt, Action trigger, Target xTarget, int xOffset, Target yTarget, int yOffset, int step, Action action)
    {
        if (lookAt == Target.alertTarget)
            LookAtTarget(AlertTarget);
        SetTriggerAction(trigger);
        SetActionPoint(xTarget, xOffset, yTarget, yOffset);
        actionStep = step;
        currentAction = action;
    }

    // NL: no look, the unit takes the target's side without turning, so a following step goes on that way
    protected void ActionMoveTowardsTargetOffsetNL(Target lookAt, Action trigger, Target xTarget, int xOffset, Target yTarget, int yOffset, int step, Action action)
    {
        if (lookAt == Target.alertTarget)
            isFacingRight = AlertTarget.transform.position.x > transform.position.x;
        SetTriggerAction(trigger);
        SetActionPoint(xTarget, xOffset, yTarget, yOffset);
        actionStep = step;
        currentAction = action;
    }

    protected void ActionMoveTowardsV2(Vector2 lookAt, Action trigger, Vector2 point, int step, Action action)
    {
        LookAtVector2(lookAt);
        SetTriggerAction(trigger);
        actionPoint = point;
        actionStep = step;
        currentAction = action;
    }

    protected void ActionToIdle()
    {
        currentAction = Action.none;
        SetTriggerIdle();
    }

    void SetTriggerAction(Action trigger)
    {
        switch (trigger)
        {
            case Action.move:
                SetTriggerMove();
                break;
            case Action.attack:
                SetTriggerAttack();
                break;
            case Action.moveAttack:
                SetTriggerMoveAttack();
                break;
            case Action.jump:
                SetTriggerJump();
                break;
            case Action.jumpAttack:
                SetTriggerJumpAttack();
                break;
            case Action.jumpJump:
                SetTriggerJumpJump();
                break;
            case Action.spell:
                SetTriggerSpell();
                break;
            // none, intro and intro1 fire no trigger, but the Action helpers still store the
            // point, step and action.
            default:
                break;
        }
    }
    #endregion
}
