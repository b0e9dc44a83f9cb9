/*
 * Upgrade panel whose done button plays a sound and triggers the upToChar canvas transition.
 */
using UnityEngine;

public class UpgradeUI : MonoBehaviour
{
    public SoundManager soundManager;
    public Animator canvasAnim;

    public void RefreshInfo()
    {
    }

    public void BtnDone()
    {
        soundManager.PlaySystemSE(0, 2);
        canvasAnim.SetTrigger("upToChar");
    }
}
