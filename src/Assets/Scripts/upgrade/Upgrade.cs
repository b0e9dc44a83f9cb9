/*
 * The done button plays a sound and triggers this panel's done animation. AnimDone triggers
 * toCharacter on the character select animator.
 */
using UnityEngine;

public class Upgrade : MonoBehaviour
{
    public SoundManager soundManager;
    public Animator animator;
    public Animator characterSelect;

    public void BtnDone()
    {
        soundManager.PlaySystemSE(0, 2);
        animator.SetTrigger("done");
    }

    void AnimDone()
    {
        characterSelect.SetTrigger("toCharacter");
    }
}
