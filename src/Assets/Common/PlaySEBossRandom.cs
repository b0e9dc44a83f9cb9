/*
 * On entering this state, picks one clip from Sfx at random and plays it through PlayBossSE on the
 * animated object's Unit soundManager.
 */
using UnityEngine;


public class PlaySEBossRandom : StateMachineBehaviour
{
    public AudioClip[] Sfx;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Integer Random.Range excludes its upper bound, so rnd runs from 0 to Sfx.Length - 1;
        // e.g. three clips give 0, 1 or 2.
        int rnd = Random.Range(0, Sfx.Length);
        animator.GetComponent<Unit>().soundManager.PlayBossSE(Sfx[rnd]);
    }
}
