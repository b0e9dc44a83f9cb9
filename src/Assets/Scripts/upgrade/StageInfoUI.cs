/*
 * Fills the stage info panel for a chosen stage. It picks the background, boss, name, master and
 * credits sprites by stage ID, and shows the clear time through FloatToTime. It sets an icon for
 * each of the stage's three item slots from collection data. Start loads stage results, stage info
 * and collected items through ReadAllText, so SetStageInfo needs Start to have run. The two
 * buttons play a sound and trigger canvas transitions.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageInfoUI : MonoBehaviour
{
    public SoundManager soundManager;
    public Animator animator;
    public Animator canvasAnim;

    [Header("stageInfo")]
    public Image bg1Img;
    public Sprite[] bg1Imgs;
    public Image bossImg;
    public Sprite[] bossImgs;
    public Image nameImg;
    public Sprite[] nameImgs;
    public Image masterImg;
    public Sprite[] masterImgs;
    public Image creditsImg;
    public Sprite[] creditsImgs;
    public FloatToTime time;

    [Header("items")]
    public Image[] item;
    public Sprite[] icons;

    StageResults stageResults;
    AllStageInfo allStageInfo;
    CollectItems collectItems;

    void Start()
    {
        stageResults = ReadAllText.StageResults();
        allStageInfo = ReadAllText.AllStageInfo();
        collectItems = ReadAllText.CollectItems();
    }

    public void SetStageInfo(int stageID)
    {
        bg1Img.sprite = bg1Imgs[stageID];
        bossImg.sprite = bossImgs[stageID];
        nameImg.sprite = nameImgs[stageID];
        masterImg.sprite = masterImgs[stageID];
        creditsImg.sprite = creditsImgs[stageID];
        // ClearTime is shown as minutes and seconds, capped at 60:00.
        time.Shoot(stageResults.stageResults[stageID].ClearTime);

        int[] id = allStageInfo.stageInfos[stageID].ItemsID;

        // Reads exactly three slots, so each ItemsID needs at least three entries.
        for (int i = 0; i < 3; i++)
        {
            // -1 marks an empty slot and uncollected items get icons[1]. Collected items use icons
            // 2 to 4 grouped by ID, and a collected ID outside these groups, such as 7, leaves the
            // slot's sprite unchanged.
            if (id[i] == -1)
            {
                item[i].sprite = icons[0];
            }
            else if (!collectItems.Collected[id[i]])
            {
                item[i].sprite = icons[1];
            }
            else if (id[i] == 0 || id[i] == 1 || id[i] == 2 || id[i] == 6)
            {
                item[i].sprite = icons[2];
            }
            else if (id[i] == 3 || id[i] == 4 || id[i] == 5 || id[i] == 8)
            {
                item[i].sprite = icons[3];
            }
            else if (id[i] == 9)
            {
                item[i].sprite = icons[4];
            }
        }
        animator.SetTrigger("Intro");
    }

    public void BtnToStageSelect()
    {
        soundManager.PlaySystemSE(0, 2);
        canvasAnim.SetTrigger("toStageSelect");
    }

    public void BtnToCharSelect()
    {
        soundManager.PlaySystemSE(0, 0);
        canvasAnim.SetTrigger("toCharacter");
    }
}
