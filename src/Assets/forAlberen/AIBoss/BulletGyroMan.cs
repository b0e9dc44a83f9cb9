/*
 * Path bullet dropped by AIGyroMan: its first waypoint is 9 units under its spawn height at the
 * player's x, and after that step it heads 50 units along x toward the player's side.
 */
using UnityEngine;

public class BulletGyroMan : BulletPath
{
    protected override void SetPath()
    {
        base.SetPath();
        path[0] = new Vector2(player.transform.position.x, initPosition.y - 9);
    }
    protected override void Step1DoSomething()
    {
        base.Step1DoSomething();
        // A player level with the bullet in x sends it left.
        if (player.transform.position.x > transform.position.x)
        {
            path[1] = new Vector2(transform.position.x + 50, transform.position.y);
        }
        else
        {
            path[1] = new Vector2(transform.position.x - 50, transform.position.y);
        }
    }
}
