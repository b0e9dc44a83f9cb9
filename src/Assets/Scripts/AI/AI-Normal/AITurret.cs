/*
 * Stationary shooter that, while on camera, optionally turns to the target and plays its shoot
 * animation each time its timer runs out. The public Shoot0 fires slot 0 at the target.
 */
using UnityEngine;

public class AITurret : AI
{
    [Header("AITurret")]
    public bool LookAtPlayer = true;

    public override void Awake()
    {
        base.Awake();
        GetShootComponent();
        SetAttackTimerNum(1);
    }

    public override void AutoDecision()
    {
        if (InCamera() == false) return;
        if (LookAtPlayer)
        {
            LookAtTarget(AlertTarget);
        }
        if (attackTimer[0] == 0)
        {
            attackTimer[0] = attackSpeed[0];
            SetTriggerShoot();
        }
    }

    public void Shoot0(){
        this.Shoot(0, AlertTarget);
    }
}
