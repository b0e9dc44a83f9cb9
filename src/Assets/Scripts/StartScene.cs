/*
 * Title screen that plays the title music on start. Its start button plays a sound and triggers
 * the Exit animation, and AnimLoadScene loads StageSelect.
 */
using UnityEngine;

public class StartScene : MonoBehaviour
{
    public SoundManager soundManager;
    public Animator animator;

    private void Start()
    {
        soundManager.PlayBGM("title");
    }

    public void BtnGameStart()
    {
        soundManager.PlaySystemSE(0, 0);
        animator.SetTrigger("Exit");
    }

    public void AnimLoadScene()
    {
        LoadScene.Named("StageSelect");
    }
}
