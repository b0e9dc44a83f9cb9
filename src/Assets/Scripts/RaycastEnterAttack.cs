/*
 * Triggers the Animator's Attack state, and AnimShoot fires shot 0 through Shoot with AlertTarget
 * as callback.
 */
using UnityEngine;

public class RaycastEnterAttack : RaycastEnter
{
    public GameObject effect;
    public Transform effectTransform;

    public override void DoSomething()
    {
        gameObject.GetComponent<Animator>().SetTrigger("Attack");
    }

    private void AnimShoot()
    {
        gameObject.GetComponent<Shoot>().StartShoot(0, true, AlertTarget);
    }

}
