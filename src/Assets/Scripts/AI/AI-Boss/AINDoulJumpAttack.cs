/*
 * Rises 10 units above where it starts, then drops 10 back down. After that, currentAction is
 * cleared and nothing more runs until the next decision.
 */
using UnityEngine;

public class AINDoulJumpAttack : AI
{
    public override void AutoDecision()
    {
        Vector2 pos1 = new Vector2(transform.position.x, transform.position.y + 10);
        ActionMoveTowardsV2(pos1, Action.jump, pos1, 0, Action.jump);
    }

    public override void UpdateAction()
    {
        if (currentAction == Action.jump)
        {
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    // Measured from the position reached at the top, so the drop returns to the
                    // starting height.
                    Vector2 pos1 = new Vector2(transform.position.x, transform.position.y - 10);
                    ActionMoveTowardsV2(pos1, Action.attack, pos1, 1, Action.jump);
                }
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1))
                    currentAction = Action.none;
            }
        }
    }
}
