/*
 * Holds one stage's minimap tile objects, indexed the same way as MiniMap's miniAct flags.
 */
using UnityEngine;

public class MiniMapList : MonoBehaviour
{
    public GameObject[] miniTileset;
}
