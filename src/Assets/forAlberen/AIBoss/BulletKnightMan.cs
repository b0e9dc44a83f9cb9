/*
 * Path bullet whose waypoints are the player's position at launch and its own starting point; when
 * Step2DoSomething runs it sets the MoveAttack trigger on the Animator of its ai object and
 * destroys itself.
 */
using UnityEngine;

public class BulletKnightMan : BulletPath
{
    protected override void SetPath()
    {
        base.SetPath();
        path[0] = player.transform.position;
        path[1] = initPosition;
    }
    protected override void Step2DoSomething()
    {
        base.Step2DoSomething();
        ai.GetComponent<Animator>().SetTrigger("MoveAttack");
        Destroy(gameObject);
    }
}
