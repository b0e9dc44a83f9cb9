/*
 * Drives the pause menu. Each button plays a sound, records the chosen action in offType and
 * triggers the menu's closing animation. The animation's end event calls AnimMenuOff, which acts
 * on offType, so the action runs only after the menu has closed. Restart2 and MainMenu act at
 * once, without the animation.
 */
using UnityEngine;

public class MenuUI : MonoBehaviour
{
    public SoundManager soundManager;
    public LevelManager levelManager;
    public OptionsUI optionsUI;
    public Animator levelCanvas;
    public Animator animator;

    /// <summary>
    /// Stays -1 until a button is pressed; AnimMenuOff matches no case for -1 and does nothing.
    /// </summary>
    private int offType = -1;
    //0:Resume 1:Character 2:Options 3:Restart 4:MainMenu
    //toggle時用來判定結束要做什麼
    //解除時間暫停並關閉MenuUI
    public void BtnResume()
    {
        soundManager.PlaySystemSE(0, 0);
        offType = 0;
        animator.SetTrigger("off");
    }
    //Character
    public void BtnCharacter()
    {
        soundManager.PlaySystemSE(0, 1);
        offType = 1;
        animator.SetTrigger("off");
    }
    //Options
    public void BtnOptions()
    {
        soundManager.PlaySystemSE(0, 1);
        offType = 2;
        animator.SetTrigger("off");
    }
    //重新開始
    public void BtnRestart()
    {
        soundManager.PlaySystemSE(0, 0);
        offType = 3;
        animator.SetTrigger("off");
    }
    //退回選單
    public void BtnMainMenu()
    {
        soundManager.PlaySystemSE(0, 0);
        offType = 4;
        animator.SetTrigger("off");
    }

    //動畫結尾事件 依照offType來返回對應的動畫
    private void AnimMenuOff()
    {
        // Resume, restart and main menu set time scale 1 first, while character and options leave
        // it as it is because they open another panel.
        switch (offType)
        {
            case 0:
                levelManager.SetTimeScale(1);
                levelCanvas.SetTrigger("MenuOff");
                break;
            case 1:
                levelCanvas.SetTrigger("Character");
                break;
            case 2:
                levelCanvas.SetTrigger("Options");
                // Fills the options controls from current settings as that panel opens, which also
                // turns on its slider sound.
                optionsUI.RefreshInfo();
                break;
            case 3:
                levelManager.SetTimeScale(1);
                levelCanvas.SetTrigger("MenuOff");
                LoadScene.LoadCurrentScene();
                break;
            case 4:
                levelManager.SetTimeScale(1);
                levelCanvas.SetTrigger("MenuOff");
                LoadScene.Named("StageSelect");
                break;

        }
    }

    public void Restart2()
    {
        soundManager.PlaySystemSE(0, 0);
        levelManager.SetTimeScale(1);
        LoadScene.LoadCurrentScene();
    }

    public void MainMenu()
    {
        soundManager.PlaySystemSE(0, 0);
        levelManager.SetTimeScale(1);
        LoadScene.Named("StageSelect");
    }
}
