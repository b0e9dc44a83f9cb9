/*
 * Stage select screen that plays its music on start. A stage card stores the stage ID in TempData,
 * fills StageInfoUI, calls PlayBossAnswer for that stage and moves to the info view.
 */
using UnityEngine;

public class StageSelectUI : MonoBehaviour
{
    public SoundManager soundManager;
    public Animator canvasAnim;
    public StageInfoUI stageInfoUI;

    private void Start()
    {
        soundManager.PlayBGM("stageSelect");
    }

    public void BtnCard(int id)
    {
        TempData.SetStageID(id);
        stageInfoUI.SetStageInfo(id);
        soundManager.PlayBossAnswer(id);
        canvasAnim.SetTrigger("toStageInfo");
    }
}
