/*
 * Patroller that, while on camera, stops to play its shoot animation whenever the timer runs out
 * and otherwise patrols with turning. AnimShoot0 fires slot 0 at the target.
 */
using UnityEngine;

public class AIPatrolElecn : AIPatrol
{
    public override void Awake()
    {
        base.Awake();
        GetShootComponent();
        SetAttackTimerNum(1);
    }

    public override void AutoDecision()
    {
        if (InCamera())
        {
            if (attackTimer[0] == 0)
            {
                // moving stays false only until the next decision, when the timer is still running
                // and the patrol resumes.
                moving = false;
                attackTimer[0] = attackSpeed[0];
                SetTriggerShoot();
            }
            else
            {
                moving = true;
            }
        }
        else
        {
            moving = false;
        }
    }

    public override void UpdateAction()
    {
        if (moving)
        {
            Patrol(true);
        }
    }

    void AnimShoot0()
    {
        this.Shoot(0, AlertTarget);
    }
}
