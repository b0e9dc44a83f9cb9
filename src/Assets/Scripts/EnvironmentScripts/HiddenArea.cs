/*
 * Hides the foreground tilemap while at least one hit is counted in this area, and shows it again
 * once none remain, switching only when that state changes.
 */
using UnityEngine;

public class HiddenArea : OverlapArea2D
{
    [Header("HiddenArea")]
    public GameObject foreTilemap;

    private bool active = true;

    public override void DoSomething()
    {
        if (active)
        {
            if (hitCount >= 1)
            {
                active = false;
                foreTilemap.SetActive(false);
            }
        }
        else
        {
            if (hitCount == 0)
            {
                active = true;
                foreTilemap.SetActive(true);
            }
        }
    }
}
