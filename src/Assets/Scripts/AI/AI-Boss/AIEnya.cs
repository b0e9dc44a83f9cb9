/*
 * Runs a two-phase boss that cycles through three attacks and, once it falls to half health, casts
 * a one-time spell that enables the Justice object and spawns a map prefab. AutoDecision picks the
 * next attack and starts it. UpdateAction then moves the boss step by step, using actionStep to
 * tell which leg of a move it is on. Animation events fire the shots, and Death switches off the
 * objects the fight turned on.
 */
using UnityEngine;

public class AIEnya : AI
{
    [Header("Enya")]
    public GameObject Candle;
    public Transform[] CandleTransform;
    public GameObject Justice;
    public GameObject map1;
    public Transform map1Transform;

    public override void Awake()
    {
        base.Awake();
        SetInitPosition();
        GetShootComponent();
    }

    public override void AutoDecision()
    {
        // Until DecAction is true, the boss neither advances the cycle nor starts a new action.
        if (!DecAction)
            return;

        // The phase change can happen only once, because currentState leaves 0. After the spell
        // (4), the next call falls to the else branch and restarts the cycle at 0, so the order is
        // 0, 1, 2, 0, and so on.
        if (currentState == 0 && CurrentHP <= MaximumHP / 2)
        {
            currentState = 1;
            actionSelect = 4;
        }
        else if (actionSelect == 0)
            actionSelect = 1;
        else if (actionSelect == 1)
            actionSelect = 2;
        else
            actionSelect = 0;

        if (actionSelect == 0)
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.move, Target.alertTarget, 3, Target.self, 0, 0, Action.attack);
        else if (actionSelect == 1)
        {
            // A player more than 10 units away horizontally gets a +3 hop that resolves through
            // step 0. A closer player gets a -3 hop that goes straight to step 1.
            if (DistanceAbsX(AlertTarget.transform.position) > 10)
                ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 3, Target.self, 4, 0, Action.moveAttack);
            else
                ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, -3, Target.self, 4, 1, Action.moveAttack);
        }
        else if (actionSelect == 2)
        {
            SetTriggerJumpAttack();
            Instantiate(Candle, CandleTransform[0].position, Quaternion.identity).transform.parent = CandleTransform[0];
            Instantiate(Candle, CandleTransform[1].position, Quaternion.identity).transform.parent = CandleTransform[0];
        }
        else if (actionSelect == 4)
        {
            SetTriggerSpell();
            Justice.SetActive(true);
            Instantiate(map1, map1Transform.position, Quaternion.identity);
        }
    }

    public override void UpdateAction()
    {
        if (currentAction == Action.attack)
        {
            // The target point is re-aimed every frame, 2 units from the alert target, so the
            // approach follows a moving player until it is within 0.5.
            SetActionPoint(Target.alertTarget, 2, Target.self, 0);
            if (StraightTowardsV2(actionPoint, 1, 0.5f))
            {
                currentAction = Action.none;
                LookAtAttack();
            }
        }
        else if (currentAction == Action.moveAttack)
        {
            // Steps 0 and 1 each land from the first hop with a second hop that drops 4 at the
            // same horizontal sign, and both hand off to step 2. Step 2 returns to idle on
            // arrival.
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1))
                    ActionMoveTowardsTargetOffset(Target.none, Action.moveAttack, Target.self, 3, Target.self, -4, 2, Action.moveAttack);
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1))
                    ActionMoveTowardsTargetOffset(Target.none, Action.moveAttack, Target.self, -3, Target.self, -4, 2, Action.moveAttack);
            }
            else if (actionStep == 2)
            {
                if (JumpTowardsV2(actionPoint, 1))
                    ActionToIdle();
            }
        }
    }

    void AnimMoveAttack()
    {
        Shoot(0, AlertTarget);
    }

    public override void Death()
    {
        base.Death();
        Justice.SetActive(false);
        // Candles are spawned under CandleTransform[0], so disabling it hides them along with it.
        CandleTransform[0].gameObject.SetActive(false);
    }
}
