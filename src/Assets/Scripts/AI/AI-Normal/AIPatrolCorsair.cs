/*
 * Patroller that moves without turning while on camera. It fires three shoot slots at the target,
 * each on its own timer, so the slots can fire on the same frame or at different rates.
 */
using UnityEngine;

public class AIPatrolCorsair : AIPatrol
{
    public override void Awake()
    {
        base.Awake();
        GetShootComponent();
        SetAttackTimerNum(3);
    }

    public override void AutoDecision()
    {
        if (DecAction == false) return;
        if (InCamera())
        {
            moving = true;
            return;
        }
        // Off camera the patrol stops. When DecAction is false the whole check is skipped and
        // moving keeps its last value.
        moving = false;
    }

    public override void UpdateAction()
    {
        if (moving)
        {
            Patrol(false);
            // Shots are fired only while moving, that is, while on camera.
            if (attackTimer[0] == 0)
            {
                attackTimer[0] = attackSpeed[0];
                this.Shoot(0, AlertTarget);
            }
            if (attackTimer[1] == 0)
            {
                attackTimer[1] = attackSpeed[1];
                this.Shoot(1, AlertTarget);
            }
            if (attackTimer[2] == 0)
            {
                attackTimer[2] = attackSpeed[2];
                this.Shoot(2, AlertTarget);
            }
        }
    }
}
