/*
 * On entering this state, plays Sfx at the animated object's position through the SoundManager
 * component on the GameObject named SoundManager; nothing happens while Sfx is unset.
 */
using UnityEngine;


public class PlaySE : StateMachineBehaviour
{
    public AudioClip Sfx;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (Sfx != null)
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().PlaySE(Sfx, animator.gameObject.transform.position, false);
        }
    }
}
