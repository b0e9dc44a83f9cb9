/*
 * Summoned cloud that travels from its spawn point by the offset v2, then stops and triggers its
 * attack, whose handler shoots pattern 0 at AlertTarget.
 */
using UnityEngine;

public class AIIcemanCloud : AI
{
    [Header("IcemanCloud")]
    public Vector2 v2;

    public override void Awake()
    {
        base.Awake();
        GetShootComponent();
        // v2 is entered as an offset and turned into an absolute point here; e.g. spawn at (3, 1)
        // with v2 (0, 4) targets (3, 5).
        v2 = new Vector2(transform.position.x + v2.x, transform.position.y + v2.y);
        currentAction = Action.move;
    }
    public override void UpdateAction()
    {
        if (currentAction == Action.move)
        {
            if (StraightTowardsV2(v2, 1f, 0))
            {
                // Clearing currentAction makes the trip and the attack trigger happen only once.
                currentAction = Action.none;
                SetTriggerAttack();
            }
        }
    }

    void AnimAttack()
    {
        Shoot(0, AlertTarget);
    }
}
