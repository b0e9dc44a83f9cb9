/*
 * Ground shot from AIGyroMan that follows the player's x at its own spawn height, then after the
 * first step aims 50 units straight up.
 */
using UnityEngine;

public class BulletGyroMan1 : BulletPath
{
    protected override void SetPath()
    {
        base.SetPath();
        path[0] = new Vector2(player.transform.position.x, initPosition.y);
        // Marks waypoint 0 as Everytime, paired with the SetPathEverytime0 override below that
        // recomputes it from the player's current x.
        pathTimes[0] = SetTimes.Everytime;
        Distance[0] = 1;
    }
    protected override void SetPathEverytime0()
    {
        base.SetPathEverytime0();
        path[0] = new Vector2(player.transform.position.x, initPosition.y);
    }
    protected override void Step1DoSomething()
    {
        base.Step1DoSomething();
        path[1] = new Vector2(transform.position.x, transform.position.y + 50);
    }
}
