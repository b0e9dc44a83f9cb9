/*
 * Character selection screen that restores the chosen character and skin from TempData. Each
 * button handler updates its ID and calls SetCharacterInfo, which redraws the checkmarks, images
 * and skin panel and writes both IDs back to TempData. Only character 0 shows the skin panel and
 * uses the skin to choose its portrait. The navigation buttons play a sound and drive the canvas
 * animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterUI : MonoBehaviour
{
    public SoundManager soundManager;
    public Animator animator;
    public Animator canvasAnim;
    public Animator menuUI;

    [Header("CharacterUI")]
    public Image checkmark;
    public Button[] btnChar;
    public Image imgChar;
    public Sprite[] imgChars;
    public Image imgT0;
    public Sprite[] imgT0s;
    public Image imgT1;
    public Sprite[] imgT1s;

    [Header("Skin")]
    public GameObject skinUI;
    public Image skinCheckmark;
    public Button[] btnSkin;

    [Header("Iggy")]
    public GameObject chutty;

    private int characterID;
    private int skinID;

    void Start()
    {
        characterID = TempData.GetCharacterID();
        skinID = TempData.GetSkinID();
        SetCharacterInfo();
    }

    public void SetCharacterInfo()
    {
        checkmark.rectTransform.position = btnChar[characterID].transform.position;

        // Only character 0 has skins, so the skin panel and its checkmark appear only for it.
        // skinID is still kept and saved for other characters.
        if (characterID == 0)
        {
            skinUI.SetActive(true);
            skinCheckmark.rectTransform.position = btnSkin[skinID].transform.position;
        }
        else
        {
            skinUI.SetActive(false);
        }

        imgT0.sprite = imgT0s[characterID];
        imgT1.sprite = imgT1s[characterID];

        // Character 0's portrait is indexed by skinID, and every other character's by characterID
        // + 1. So character 0 with skin 1 uses entry 1, and character 1 uses entry 2.
        if (characterID == 0)
        {
            imgChar.sprite = imgChars[characterID + skinID];
        }
        else
        {
            imgChar.sprite = imgChars[characterID + 1];
        }

        animator.SetTrigger("select");

        // Runs on every redraw, including the one in Start, so TempData always holds the IDs that
        // are shown.
        TempData.SetCharacterID(characterID);
        TempData.SetSkinID(skinID);

        // Once IggyItems is above zero the chutty object is hidden. Nothing here shows it again.
        if (ReadAllText.PlayerData().IggyItems > 0)
        {
            chutty.SetActive(false);
        }
    }

    public void BtnChar(int id)
    {
        // Pressing the current character again is ignored, with no sound and no redraw.
        if (id == characterID)
        {
            return;
        }
        soundManager.PlaySystemSE(2, id);
        characterID = id;
        SetCharacterInfo();
    }

    public void BtnSkin(int id)
    {
        if (id == skinID)
        {
            return;
        }
        soundManager.PlaySystemSE(0, 2);
        skinID = id;
        SetCharacterInfo();
    }

    public void BtnToUpgrade()
    {
        soundManager.PlaySystemSE(0, 2);
        canvasAnim.SetTrigger("toUpgrade");
    }

    public void BtnCharBack()
    {
        soundManager.PlaySystemSE(0, 2);
        canvasAnim.SetTrigger("CharBack");
        if (menuUI != null)
        {
            menuUI.SetTrigger("on");
        }
    }

    public void BtnToLevel()
    {
        // When a menu animator is assigned, control goes to MenuUI.Restart2 instead of loading the
        // Level scene.
        if (menuUI != null)
        {
            menuUI.GetComponent<MenuUI>().Restart2();
            return;
        }

        soundManager.PlaySystemSE(0, 0);
        TempData.LoadLevel();
        canvasAnim.SetTrigger("exit");
        LoadScene.Named("Level");
    }
}
