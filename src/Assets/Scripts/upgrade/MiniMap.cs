/*
 * Tracks which minimap tiles of the current stage are revealed, keeping a flag in miniAct for each
 * tile (1 revealed, 0 hidden). MiniMapSetActive chooses the stage, restores tiles from the
 * TempData keys "miniMap" plus index, and plays the on animation. MiniMapTrigger acts on the stage
 * last set there, or stage 0 before any call. It reveals a tile and moves the player marker onto
 * it. The flags can be copied to TempData or saved as a StageExplore.
 */
using UnityEngine;

public class MiniMap : MonoBehaviour
{
    public GameObject player;
    public MiniMapList[] miniMapLists;

    /// <summary>
    /// One flag per tile index, so a stage's tileset must have at most 50 tiles.
    /// </summary>
    int[] miniAct = new int[50];
    private int stageID;

    private Animator animator;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    public void MiniMapTrigger(int i)
    {
        if (miniMapLists[stageID] == null)
        {
            return;
        }

        // The tile index i must exist in this stage's tileset. The player marker takes the tile's
        // screen position.
        miniMapLists[stageID].miniTileset[i].SetActive(true);
        miniAct[i] = 1;
        player.GetComponent<RectTransform>().position = miniMapLists[stageID].miniTileset[i].GetComponent<RectTransform>().position;
    }

    public void MiniMapSetActive(int id)
    {
        stageID = id;
        miniMapLists[id].gameObject.SetActive(true);

        for (int i = 0; i < miniMapLists[stageID].miniTileset.Length; i++)
        {
            if (TempData.GetMiniMap("miniMap" + i) == 1)
            {
                miniMapLists[stageID].miniTileset[i].SetActive(true);
                miniAct[i] = 1;
            }
            else
            {
                miniMapLists[stageID].miniTileset[i].SetActive(false);
                miniAct[i] = 0;
            }
        }
        AnimTurnOn(true);
    }

    public void SaveMiniMapCompleteExploration(int stageID)
    {
        // The stage ID is passed in here and is not read from the stage last set.
        StageExplore explore = new StageExplore(miniAct);
        SaveData.SaveCurrentStageExplore(explore, stageID);
    }

    public void SetMiniMapCompleteExploration()
    {
        TempData.SetMiniMap(miniAct);
    }

    public void AnimTurnOn(bool b)
    {
        if (b)
        {
            animator.SetTrigger("on");
        }
        else
        {
            animator.SetTrigger("off");
        }
    }
}
