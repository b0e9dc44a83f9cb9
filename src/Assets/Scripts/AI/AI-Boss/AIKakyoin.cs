/*
 * Runs a boss with two phases. It cycles through a standing shot, a jump attack and a double jump,
 * and at half health it switches to a floating state, spawns a map prefab and casts a web spell.
 * The animation events fire guns 0 to 3 in phase 0 and the matching guns 4 to 7 in phase 1, so the
 * same moves get different projectiles after the switch.
 */
using UnityEngine;

public class AIKakyoin : AI
{
    [Header("Kakyoin")]
    public GameObject map1;
    public Transform map1Transform;
    public GameObject HGreenSpellWeb;
    /// <summary>
    /// Starts at -1, so the first increment selects 0, the standing attack.
    /// </summary>
    int selectAction = -1;

    public override void Awake()
    {
        base.Awake();
        GetShootComponent();
        SetInitPosition();
    }

    public override void AutoDecision()
    {
        if (!DecAction)
            return;

        // The spell (4) is chosen once, at the phase change. Both 2 and 4 reset to 0, so the
        // normal order is 0, 1, 2, and the value 3 is never selected.
        if (CurrentHP <= MaximumHP / 2 && currentState == 0)
        {
            currentState = 1;
            SetFloatState(1);
            Instantiate(map1, map1Transform.position, Quaternion.identity);
            selectAction = 4;
        }
        else if (selectAction == 2 || selectAction == 4)
        {
            selectAction = 0;
        }
        else
            selectAction++;

        if (selectAction == 0)
        {
            LookAtTarget(AlertTarget);
            SetTriggerAttack();
        }
        else if (selectAction == 1)
        {
            // The jump attack and the double jump both jump up 4 and then drop 4. They differ only
            // in horizontal distance (3 or 2) and in which animation event fires.
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 3, Target.self, 4, 0, Action.jumpAttack);
        }
        else if (selectAction == 2)
        {
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 2, Target.self, 4, 0, Action.jumpJump);
        }
        else if (selectAction == 4)
        {
            ActionMoveTowardsTargetOffset(Target.alertTarget, Action.jump, Target.self, 0, Target.self, 4, 0, Action.spell);
        }
    }

    public override void UpdateAction()
    {
        if (currentAction == Action.jumpAttack)
        {
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1))
                    ActionMoveTowardsTargetOffset(Target.none, Action.jumpAttack, Target.self, 3, Target.self, -4, 1, Action.jumpAttack);
            }
            else if (actionStep == 1)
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
                    ActionMoveTowardsTargetOffset(Target.none, Action.jumpJump, Target.self, 2, Target.self, -4, 1, Action.jumpJump);
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1))
                    ActionToIdle();
            }
        }
        else if (currentAction == Action.spell)
        {
            // The spell rises 4, then stops moving and plays the spell animation. AnimSpell1 then
            // queues step 1, a 4-unit drop that ends in idle.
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
                if (JumpTowardsV2(actionPoint, 1))
                    ActionToIdle();
            }
        }
    }

    public void AnimAttack0()
    {
        if (currentState == 0)
            Shoot(0, null);
        else if (currentState == 1)
            Shoot(4, null);
    }

    public void AnimAttack1()
    {
        if (currentState == 0)
            Shoot(1, null);
        else if (currentState == 1)
            Shoot(5, null);
    }

    void AnimJumpAttack()
    {
        LookAtTarget(AlertTarget);
        if (currentState == 0)
            Shoot(3, AlertTarget);
        else if (currentState == 1)
            Shoot(7, AlertTarget);
    }

    void AnimJumpJump()
    {
        if (currentState == 0)
            Shoot(2, null);
        else if (currentState == 1)
            Shoot(6, AlertTarget);
    }

    public void AnimSpell0()
    {
        // The web is centred on the main camera. Converting to Vector2 drops the camera's z, so
        // the web spawns at z 0.
        Vector2 pos = GameObject.FindGameObjectWithTag("MainCamera").transform.position;
        Instantiate(HGreenSpellWeb, pos, Quaternion.Euler(new Vector3(0, 0, 0)));
    }

    public void AnimSpell1()
    {
        ActionMoveTowardsTargetOffset(Target.none, Action.jump, Target.self, 0, Target.self, -4, 1, Action.spell);
    }
}
