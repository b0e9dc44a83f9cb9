/*
 * On entering this state, calls AnimDeath on the AI found on the animated object or its nearest
 * ancestor that has one.
 */
using UnityEngine;

public class BossDeath : StateMachineBehaviour
{
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
        animator.GetComponentInParent<AI>().AnimDeath();
	}
}
