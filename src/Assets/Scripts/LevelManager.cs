/*
 * Runs one stage scene: it loads the stage's BGM, tilemap, minimap and checkpoint from TempData,
 * spawns the player after a delay and starts the clear timer. Victory and Lose stop the timer
 * through StageCleared; Victory also saves the result and exploration before the end screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    [Header("Level")]
    public GameObject[] playerPrefab = null;
    public GameObject player;
    private bool stageCleared = false;

    [Header("Manager")]
    public SoundManager soundManager;
    public CameraController cameraController;
    public TilemapManager tilemapManager;
    public MiniMap miniMap;
    public ClearTimeManager clearTimeManager;

    [Header("UI")]
    public Animator levelCanvas;
    public Animator animWinUI = null;
    public Animator animLoseUI = null;
    public Animator animMenu;

    private AllStageInfo allStageInfo;
    private int stageID;
    private int characterID;
    private int skinID;


    private void Awake()
    {
        stageID = TempData.GetStageID();
        allStageInfo = ReadAllText.AllStageInfo();
        //前頭的物件需要等待Start結束才會抓值，所以在Awake裡取值。
    }

    void Start()
    {
        //BGM
        soundManager.PlayBGM(allStageInfo.stageInfos[stageID].StageBGM);

        //需要紀錄tilemap ID
        int id = TempData.GetTilemapID();
        SetupTilemap(id, new Vector2(0, 0));

        //小地圖
        if (allStageInfo.stageInfos[stageID].DisplayMiniMap == true)
        {
            miniMap.MiniMapSetActive(stageID);
        }

        //設置攝影機初始地點
        cameraController.SetCameraPos();
        // MakePlayer waits on WaitForSeconds, which counts scaled time, so a time scale of 0
        // delays the spawn and the timer start.
        StartCoroutine(MakePlayer(1f));
    }
    /// <summary>
    /// 判定觸發roomcollider setter
    /// </summary>
    public void SetupTilemap(int ID, Vector2 stv2)
    {
        tilemapManager.SetupTilemap(ID, stv2);
        cameraController.UpdateCameraTrigger();
    }

    /// <summary>
    /// 暫時卸除舊的室内自作空間。一場景中only一room。
    /// </summary>
    public void UninstallTilemap()
    {
        tilemapManager.UninstallTilemap();
        cameraController.UpdateCameraTrigger();
    }


    private IEnumerator MakePlayer(float delay)
    {
        yield return new WaitForSeconds(delay);

        // Spawn point is the last checkpoint position kept in TempData, set by LoadLevel or
        // TempData.CheckPoint.
        Vector2 v2 = TempData.GetCheckPointV2();

        if (playerPrefab != null)
        {
            characterID = TempData.GetCharacterID();
            skinID = TempData.GetSkinID();
            int whitch;
            // Prefab index: character 0 uses its skin ID directly, any other character uses
            // characterID + 1; e.g. character 0 with skin 1 uses index 1, character 1 uses index
            // 2.
            if (characterID == 0)
            {
                whitch = characterID + skinID;
            }
            else
            {
                whitch = characterID + 1;
            }
            player = Instantiate(playerPrefab[whitch], v2, playerPrefab[whitch].transform.rotation);
        }

        //緊跟主角
        cameraController.FindHero();

        //啟動計時
        clearTimeManager.Timing(true);

    }

    public void Victory()
    {
        // Stopping the timer first freezes clearTime before BeatClearTime reads it; the saved
        // result holds the faster of this run and the stored best.
        StageCleared();
        //1.計算存檔用的時間比較結果
        StageResult sr = new StageResult(clearTimeManager.BeatClearTime(stageID), false, false);
        //2.存檔etc...
        SaveData.StageCleared(stageID, sr);
        //minimap completeExploration
        miniMap.SaveMiniMapCompleteExploration(stageID);
        //zero speed
        player.GetComponent<Unit>().GameOver();
        // The win screen, victory BGM and control lock follow after 2 seconds of scaled time.
        StartCoroutine(Victory2(2f));
    }

    private IEnumerator Victory2(float delay)
    {
        yield return new WaitForSeconds(delay);

        GameOver();
        player.GetComponent<Animator>().SetTrigger("Victory");
        //播放BGM
        soundManager.StopBGM();
        soundManager.PlayBGM("victory"+ characterID);
        levelCanvas.SetTrigger("Victory");
        animWinUI.SetTrigger("on");
    }

    public void Lose()
    {
        GameOver();
        StageCleared();
        //播放BGM
        soundManager.StopBGM();
        soundManager.PlayBGM("lose");
        levelCanvas.SetTrigger("Lose");
        animLoseUI.SetTrigger("on");
    }

    private void GameOver()
    {
        player.GetComponent<PlayerControl>().CtrlFalse(PlayerControl.Ctrl.gameOver);
    }

    //完成
    private void StageCleared()
    {
        // Guard so the timer is stopped once even if both Victory and Lose run.
        if (stageCleared == true)
        {
            return;
        }
        //flag
        stageCleared = true;
        clearTimeManager.Timing(false);
    }

    //時間
    public void SetTimeScale(int i)
    {
        // 0 freezes Time.deltaTime, so the clear timer stops, and delays pending WaitForSeconds; 1
        // is normal speed.
        Time.timeScale = i;
    }

    //按下暫停
    public void BtnMenu()
    {
        soundManager.PlaySystemSE(0, 1);
        SetTimeScale(0);
        levelCanvas.SetTrigger("Menu");
        animMenu.SetTrigger("on");
    }
}
