/*
 * Runs a stationary boss. It never moves itself, which is why UpdateAction is empty. Instead, it
 * places attack objects around the player. While the player is within 50 units horizontally, a
 * timed spell takes priority. Otherwise it cycles through a gun spawn, a repositioned shot and a
 * jump attack that spawns objects under the player.
 */
using UnityEngine;

public class AINDoul : AI
{
    [Header("NDoul")]
    public GameObject attackGun;
    public Transform moveAttackPoint;
    public GameObject jumpAttackBullet;
    public GameObject jumpAttackArt;

    public override void Awake()
    {
        base.Awake();
        GetShootComponent();
        SetAttackTimerNum(1);
    }

    public override void AutoDecision()
    {
        if (!DecAction)
            return;

        // A player 50 or more units away horizontally never triggers the spell, though the cycle
        // continues.
        if (DistanceAbsX(AlertTarget.transform.position) < 50 && attackTimer[0] == 0)
        {
            attackTimer[0] = attackSpeed[0];
            actionSelect = 4;
        }
        else if (actionSelect == 0)
            actionSelect = 1;
        else if (actionSelect == 1)
            actionSelect = 2;
        else
            actionSelect = 0;

        if (actionSelect == 0)
        {
            SetTriggerAttack();
            // The gun spawns 10 units right of the player, clamped between x 0 and the boss's own
            // x. Example: player at 5 and boss at 12 gives 15, which is clamped to 12.
            float x = Mathf.Clamp(AlertTarget.transform.position.x + 10, 0, transform.position.x);
            Vector2 pos = new Vector2(x, transform.position.y);
            Instantiate(attackGun, pos, Quaternion.identity);
        }
        else if (actionSelect == 1)
        {
            SetTriggerMoveAttack();
            float x = Mathf.Clamp(AlertTarget.transform.position.x + 10, 0, transform.position.x);
            moveAttackPoint.position = new Vector2(x, transform.position.y - 2);
            Shoot(0, AlertTarget);
        }
        else if (actionSelect == 2)
        {
            SetTriggerJumpAttack();
            // At the player's x, a bullet spawns 8 below the boss's height and its artwork 3
            // below.
            Vector2 pos = new Vector2(AlertTarget.transform.position.x, transform.position.y - 8);
            Instantiate(jumpAttackBullet, pos, Quaternion.identity);
            pos = new Vector2(AlertTarget.transform.position.x, transform.position.y - 3);
            Instantiate(jumpAttackArt, pos, Quaternion.identity);
        }
        else if (actionSelect == 4)
        {
            SetTriggerSpell();
        }
    }

    public override void UpdateAction()
    {
        
    }

    void AnimSpell()
    {
        Shoot(1, AlertTarget);
    }

    void AnimSpell1()
    {
        Shoot(2, AlertTarget);
    }
}
