/*
 * Path bullet whose first waypoint lies 9 units below its spawn point; when Step1DoSomething runs
 * it starts pattern 0 of its own Shoot component at the player and destroys itself.
 */
using UnityEngine;

public class BulletChipDaleCat : BulletPath
{
    protected override void SetPath()
    {
        base.SetPath();
        path[0] = new Vector2(initPosition.x, initPosition.y - 9);
    }
    protected override void Step1DoSomething()
    {
        base.Step1DoSomething();
        GetComponent<Shoot>().StartShoot(0, true, player);
        Destroy(gameObject);
    }
}
