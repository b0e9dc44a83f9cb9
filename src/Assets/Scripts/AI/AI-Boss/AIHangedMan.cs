/*
 * Keeps the boss on whichever fixed movement point lies under the player and swings a sword at the
 * matching sword point. It moves on one decision and attacks on a later one, once it is already in
 * place.
 */
using UnityEngine;

public class AIHangedMan : AI
{
    [Header("HangedMan")]
    public Transform sword;
    public Transform[] movePoints;
    public Transform[] swordPoints;
    int currentPoint = -1;
    int playerPoint;

    public override void AutoDecision()
    {
        float playerPos = AlertTarget.transform.position.x;
        // The scan picks the first point whose x plus 1.5 is greater than the player's x. If the
        // player is right of every point, playerPoint keeps its previous value.
        for (int i = 0; i < movePoints.Length; i++)
        {
            if (playerPos < movePoints[i].position.x + 1.5)
            {
                playerPoint = i;
                break;
            }
        }

        // currentPoint starts at -1, which never equals an index, so the first decision always
        // moves. This also keeps the attack from indexing swordPoints with -1.
        if (playerPoint == currentPoint)
        {
            SetTriggerAttack();
        }
        else
        {
            ActionMoveTowardsV2(movePoints[playerPoint].position, Action.move, movePoints[playerPoint].position, 0, Action.move);
        }
    }

    public override void UpdateAction()
    {
        if (currentAction == Action.move)
        {
            if (StraightTowardsV2(actionPoint, 1))
            {
                currentPoint = playerPoint;
                ActionToIdle();
            }
        }
    }

    void AnimAttack()
    {
        sword.transform.position = swordPoints[currentPoint].position;
    }
}
