/*
 * On entering this state, plays Sfx through PlayBossSE on the soundManager of the Unit on the
 * animated object itself; skipped while Sfx is null.
 */
using UnityEngine;


public class PlaySEBoss : StateMachineBehaviour
{
    public AudioClip Sfx;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (Sfx != null)
        {
            animator.GetComponent<Unit>().soundManager.PlayBossSE(Sfx);
        }
    }
}
