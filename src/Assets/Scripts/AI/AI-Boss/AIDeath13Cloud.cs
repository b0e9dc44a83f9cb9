/*
 * Moves a cloud first to a given object, then chases the player and attacks when close.
 * MoveToSickle starts the move phase. Within 3 units of that object the cloud hides the sickle and
 * retargets to the Player-tagged object. Reaching the player stops movement and triggers the
 * attack, and AnimAttack resumes the chase.
 */
using UnityEngine;

public class AIDeath13Cloud : AI
{
    [Header("AIDeath13Cloud")]
    public GameObject sickle;

    public override void UpdateAction()
    {
        if (currentAction == Action.move)
        {
            LinearTowardsV2(AlertTarget.transform.position, 1);
            // A distance under 3 counts as arrival, both here and in the chase below.
            if (DistanceAbsXY(AlertTarget.transform.position) < 3)
            {
                SetFloatState(1);
                sickle.SetActive(false);
                AlertTarget = GameObject.FindGameObjectWithTag("Player");
                currentAction = Action.moveAttack;
            }
        }
        else if (currentAction == Action.moveAttack)
        {
            LookAtTarget(AlertTarget);
            LinearTowardsV2(AlertTarget.transform.position, 1);
            if (DistanceAbsXY(AlertTarget.transform.position) < 3)
            {
                // Clearing currentAction halts the chase until AnimAttack restores moveAttack.
                currentAction = Action.none;
                SetTriggerAttack();
            }
        }
    }

    public void MoveToSickle(GameObject alertTarget)
    {
        AlertTarget = alertTarget;
        currentAction = Action.move;
    }

    private void AnimAttack()
    {
        currentAction = Action.moveAttack;
    }
}
