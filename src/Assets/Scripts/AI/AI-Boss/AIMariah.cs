/*
 * Runs a two-phase boss with four attacks taken in turn and a spell that, after half health,
 * recurs whenever timer 0 expires. Each choice plays the boss sound at the same index as
 * actionSelect, so audioClips needs at least five entries. Decisions start the moves, UpdateAction
 * chains the jump legs, and the animation events spawn the wire or switch and fire guns chosen by
 * actionSelect. Because of that, actionSelect must not change while an attack is playing.
 */
using UnityEngine;

public class AIMariah : AI
{
    [Header("AIMariah")]
    public AudioClip[] audioClips;
    public GameObject switchGo;
    public Transform switchPoint;
    public GameObject wire;
    public Transform wireTransform;

    public override void Awake()
    {
        base.Awake();
        GetShootComponent();
        SetInitPosition();
        SetAttackTimerNum(1);
    }

    public override void AutoDecision()
    {
        if (!DecAction)
            return;

        // Both spell entries reload timer 0, so the spell repeats no faster than attackSpeed[0].
        // After the spell or attack 3, the cycle restarts at 0, giving 0, 1, 2, 3 and then 0.
        if (CurrentHP <= MaximumHP / 2 && currentState == 0)
        {
            currentState = 1;
            attackTimer[0] = attackSpeed[0];
            actionSelect = 4;
        }
        else if (currentState == 1 && attackTimer[0] == 0)
        {
            attackTimer[0] = attackSpeed[0];
            actionSelect = 4;
        }
        else if (actionSelect == 3 || actionSelect == 4)
            actionSelect = 0;
        else
            actionSelect++;

        if (actionSelect == 0)
        {
            PlayBossSE(audioClips[0]);
            // Attack 0 first walks 5 units along the ground. UpdateAction then adds a hop of 2
            // back and 5 up and a matching drop.
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.move, Target.self, 5, Target.self, 0, 0, Action.jumpAttack);
        }
        else if (actionSelect == 1)
        {
            PlayBossSE(audioClips[1]);
            LookAtTarget(AlertTarget);
            SetTriggerMoveAttack();
        }
        else if (actionSelect == 2)
        {
            PlayBossSE(audioClips[2]);
            // Attack 2 hops 5 back and 5 up, then drops 5 more back and 5 down before idling.
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, -5, Target.self, 5, 0, Action.jumpJump);
        }
        else if (actionSelect == 3)
        {
            PlayBossSE(audioClips[3]);
            // Attack 3 hops 5 forward and up, then drops 5 forward and down. On landing it stops
            // moving and plays the attack animation, whose event spawns the wire.
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 5, Target.self, 5, 0, Action.moveAttack);
        }
        else if (actionSelect == 4)
        {
            PlayBossSE(audioClips[4]);
            SetTriggerSpell();
        }
    }

    public override void UpdateAction()
    {
        if (currentAction == Action.jumpAttack)
        {
            if (actionStep == 0)
            {
                if (StraightTowardsV2(actionPoint, 1))
                    ActionMoveTowardsTargetOffset(Target.none, Action.jump, Target.self, -2, Target.self, 5, 1, Action.jumpAttack);
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1))
                    ActionMoveTowardsTargetOffset(Target.none, Action.jumpAttack, Target.self, -2, Target.self, -5, 2, Action.jumpAttack);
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
                if (JumpTowardsV2(actionPoint, 1))
                    ActionMoveTowardsTargetOffset(Target.none, Action.jumpAttack, Target.self, -5, Target.self, -5, 1, Action.jumpJump);
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1))
                    ActionToIdle();
            }
        }
        else if (currentAction == Action.moveAttack)
        {
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1))
                    ActionMoveTowardsTargetOffset(Target.none, Action.none, Target.self, 5, Target.self, -5, 1, Action.moveAttack);
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    currentAction = Action.none;
                    SetTriggerAttack();
                }
            }
        }
    }

    void AnimAttack()
    {
        LookAtTarget(AlertTarget);
        // Only attack 3 and the spell (4) do anything here; other values of actionSelect leave the
        // event with no effect.
        if (actionSelect == 3)
        {
            Instantiate(wire, wireTransform.position, Quaternion.identity);
            Shoot(3, null);
        }
        else if (actionSelect == 4)
        {
            Shoot(4, AlertTarget);
        }
    }

    void AnimMoveAttack()
    {
        Instantiate(switchGo, switchPoint.position, Quaternion.identity);
    }

    void AnimJumpAttack()
    {
        if (actionSelect == 0)
            Shoot(1, AlertTarget);
        else if (actionSelect == 2)
        {
            // Fires five shots from gun 2 with decreasing speed: 20, 16, 12, 8 and 4. Each shot
            // takes the speed set just before it, and the next volley resets the speed to 20
            // first.
            for (int i = 0; i < 5; i++)
            {
                shoot.guns[2].Speed = 20 - i * 4;
                Shoot(2, null);
            }
        }
    }
}
