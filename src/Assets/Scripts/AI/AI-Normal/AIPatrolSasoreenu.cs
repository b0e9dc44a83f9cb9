/*
 * Enemy that, when the target's x is inside a band around its spawn, rises 3, moves across to the
 * target's x clamped to that band, drops 3 and idles. Each leg is an ActionMoveTowardsV2 call
 * whose step number matches the actionStep branch in UpdateAction that handles the next leg.
 */
using UnityEngine;

public class AIPatrolSasoreenu : AI
{
    public int PatrolLeft;
    public int PatrolRight;

    private float pL;
    private float pR;

    public override void Awake()
    {
        base.Awake();
        // The band is fixed from the spawn x. Example: spawn 10, PatrolLeft 2 and PatrolRight 5
        // give 8 to 15.
        pL = transform.position.x - PatrolLeft;
        pR = transform.position.x + PatrolRight;
    }

    public override void AutoDecision()
    {
        if (DecAction == false) return;
        if (InCamera() == false) return;
        float playerXpos = AlertTarget.transform.position.x;
        if (playerXpos < pL) return;
        if (playerXpos > pR) return;
        Vector2 v2 = new Vector2(transform.position.x, transform.position.y + 3);
        ActionMoveTowardsV2(v2, Action.attack, v2, 0, Action.moveAttack);
    }

    public override void UpdateAction()
    {
        if (currentAction == Action.moveAttack)
        {
            if (actionStep == 0)
            {
                if (StraightTowardsV2(actionPoint, 1, 0))
                {
                    // The target's x is read only when the rise ends. A target at 20 gives 15, the
                    // band edge.
                    float playerXpos = Mathf.Clamp(AlertTarget.transform.position.x, pL, pR);
                    Vector2 v2 = new Vector2(playerXpos, transform.position.y);
                    ActionMoveTowardsV2(v2, Action.move, v2, 1, Action.moveAttack);
                }
            }
            else if (actionStep == 1)
            {
                if (StraightTowardsV2(actionPoint, 1, 0))
                {
                    // The drop is 3 below the height reached after the crossing.
                    Vector2 v2 = new Vector2(transform.position.x, transform.position.y - 3);
                    ActionMoveTowardsV2(v2, Action.attack, v2, 2, Action.moveAttack);
                }
            }
            else if (actionStep == 2)
            {
                if (StraightTowardsV2(actionPoint, 1, 0))
                {
                    ActionToIdle();
                }
            }
        }
    }
}
