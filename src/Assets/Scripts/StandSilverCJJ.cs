/*
 * When the RaycastEnter base calls DoSomething, fires the Attack trigger on this object's
 * Animator; AnimEffect spawns effect at effectTransform.
 */
using UnityEngine;

//作用權觸發器
public class StandSilverCJJ : RaycastEnter
{
    public GameObject effect;
    public Transform effectTransform;

    public override void DoSomething()
    {
        GetComponent<Animator>().SetTrigger("Attack");
    }

    void AnimEffect()
    {
        Instantiate(effect, effectTransform.position, Quaternion.identity);
    }
}
