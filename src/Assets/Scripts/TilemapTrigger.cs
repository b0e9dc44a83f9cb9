using UnityEngine;

public class TilemapTrigger : MonoBehaviour
{
    [Header("TilemapTrigger")]
    public Unit[] units;                        // the units of its room
    public GameObject tilemap;                  // the tiles that close the room

    private int deaths;

    void Start()
    {
        for (int i = 0; i < units.Length; i++)
        {
            units[i].SetUnitsDeath(this);
        }
    }

    public void UnitDeath()
    {
        deaths++;
        if (deaths == units.Length)
        {
            tilemap.SetActive(false);
        }
    }
}
