/*
 * When the Animator leaves this state, replaces the animated object: it spawns InstGO if set,
 * matching position, rotation, parent and local scale, then destroys the animated object.
 */
using UnityEngine;

public class AutoInstantiateDestroy : StateMachineBehaviour
{
    public GameObject InstGO;
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (InstGO != null)
        {
            GameObject go = Instantiate(InstGO, animator.transform.position, animator.transform.rotation);
            go.transform.parent = animator.transform.parent;
            go.transform.localScale = animator.transform.localScale;
        }
        // Runs even when InstGO is null, so the object is then removed with no replacement.
        Destroy(animator.gameObject);
    }
}
