/*
 * Destroys the animated GameObject when the Animator leaves the state this behaviour is attached
 * to.
 */
using UnityEngine;

public class AutoDestroy : StateMachineBehaviour
{
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		Destroy(animator.gameObject);
	}
}
