using UnityEngine;

public class TilemapManager : MonoBehaviour
{
    [Header("Tilemap")]
    public GameObject[] tilemaps;               // the level's rooms, by tilemap ID

    private GameObject currentTilemap;

    /// <summary>
    /// 放置該ID的room，場景中only一room。
    /// </summary>
    public void SetupTilemap(int tilemapId, Vector2 startV2)
    {
        UninstallTilemap();
        currentTilemap = Instantiate(tilemaps[tilemapId], startV2, Quaternion.identity);
    }

    public void UninstallTilemap()
    {
        if (currentTilemap != null)
        {
            //off at once, so its CameraTriggers are no longer found
            currentTilemap.SetActive(false);
            Destroy(currentTilemap);
            currentTilemap = null;
        }
    }
}
