/*
 * On leaving this state, calls BossIntroExit on the AI found on the animated object or its nearest
 * ancestor that has one.
 */
using UnityEngine;

public class BossIntroExit : StateMachineBehaviour
{
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.GetComponentInParent<AI>().BossIntroExit();
	}
}
