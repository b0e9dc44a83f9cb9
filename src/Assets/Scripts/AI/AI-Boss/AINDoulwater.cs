/*
 * Bobs by repeatedly heading for a point offset 5 and alternately -4 or +4 from its own position,
 * starting from its spawn position.
 */
using UnityEngine;

public class AINDoulwater : AI
{
    bool upDown;

    public override void Awake()
    {
        base.Awake();
        SetInitPosition();
        actionPoint = initPosition;
    }

    public override void UpdateAction()
    {
        if (JumpTowardsV2(actionPoint, 1))
        {
            if (upDown)
                SetActionPoint(Target.self, 5, Target.self, -4);
            else
                SetActionPoint(Target.self, 5, Target.self, 4);
            // Flips each time a point is reached, so the offsets alternate.
            upDown = !upDown;
        }
    }
}
