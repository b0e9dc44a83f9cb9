/*
 * Patroller that moves with turning while on camera. Only while moving, it plays its shoot
 * animation each time the timer runs out, and Shoot0 then fires slot 0 at the target.
 */
using UnityEngine;

public class AIPatrolFireTelly : AIPatrol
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
            moving = true;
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
            if (attackTimer[0] == 0)
            {
                attackTimer[0] = attackSpeed[0];
                SetTriggerShoot();
            }
        }
    }

    void Shoot0()
    {
        this.Shoot(0, AlertTarget);
    }
}
