/*
 * On entering this state, asks the AI on the animated object or its nearest ancestor for its next
 * move through AutoDecision.
 */
using UnityEngine;

public class AIAutoDecision : StateMachineBehaviour {

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.GetComponentInParent<AI>().AutoDecision();
    }
}
