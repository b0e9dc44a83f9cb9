/*
 * Brackets a spell animation state for the PlayerControl on the animated object or an ancestor:
 * AnimSpell(true) when the state is entered and AnimSpell(false) when it is left.
 */
using UnityEngine;

public class PlayerSpell : StateMachineBehaviour
{    
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.GetComponentInParent<PlayerControl>().AnimSpell(true);
    }
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.GetComponentInParent<PlayerControl>().AnimSpell(false);
    }
}
