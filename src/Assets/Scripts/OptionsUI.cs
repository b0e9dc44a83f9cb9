/*
 * Keeps the options panel in step with SoundManager volumes and the floating-damage flag, and
 * saves them on confirm. RefreshInfo fills the controls, then sets on so that SfxVolumeChanged
 * plays a preview sound. BtnOptionsOK clears on, returns to the menu and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsUI : MonoBehaviour
{
    public SoundManager soundManager;
    public FloatImg floatImg;
    public Animator canvasAnim;
    public Animator menuUI;

    [Header("Audio")]
    public Slider bgmSlider;
    public Slider sfxSlider;

    [Header("FloatDmg")]
    public Toggle floatDmg;

    /// <summary>
    /// While false, setting sfxSlider.value in RefreshInfo changes the volume without playing a
    /// sound.
    /// </summary>
    private bool on;


    //options_animator呼叫
    public void RefreshInfo()
    {
        bgmSlider.value = soundManager.BgmVolume;
        sfxSlider.value = soundManager.SfxVolume;
        floatDmg.isOn = floatImg.isOn;
        //功能開啟，滑動滑桿時有音效
        on = true;
    }

    //slider呼叫
    public void BgmVolumeChanged()
    {
        soundManager.SetBgmVolume((int)bgmSlider.value);
    }
    //滑動sfx或是傳送值時呼叫音量
    public void SfxVolumeChanged()
    {
        soundManager.SetSfxVolume((int)sfxSlider.value);
        if (on == true)
        {
            soundManager.PlaySystemSE(0, 3);
        }
       
    }

    public void FloatDmgChanged()
    {
        floatImg.isOn = floatDmg.isOn;
    }

    //存寫資料-設定檔
    public void BtnOptionsOK()
    {
        soundManager.PlaySystemSE(0, 1);
        canvasAnim.SetTrigger("OptionsOK");
        menuUI.SetTrigger("on");
        on = false;

        SaveData.SaveCurrentOptions((int)soundManager.BgmVolume, (int)soundManager.SfxVolume, floatImg.isOn);
    }
}
