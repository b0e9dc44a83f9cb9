/*
 * Fish that, while on camera and each time its timer runs out, jumps toward a point 8 above itself
 * and falls back 8. Each time it crosses a fixed height 2 above its spawn, going up and again
 * coming down, it spawns a water object there.
 */
using UnityEngine;

public class AIChipDaleFish : AI
{
    [Header("ChipDaleFish")]
    public GameObject water;

    /// <summary>
    /// Fixed splash point, computed once in Awake, so splashes do not follow the fish.
    /// </summary>
    Vector2 waterV2;
    /// <summary>
    /// True while the fish is below the splash line. It is toggled on each crossing so that each
    /// crossing spawns exactly once.
    /// </summary>
    bool jump = true;

    public override void Awake()
    {
        base.Awake();
        SetInitPosition();
        SetAttackTimerNum(1);
        waterV2 = new Vector2(initPosition.x, initPosition.y + 2f);
    }

    public override void AutoDecision()
    {
        if (DecAction == false) return;
        if (InCamera() == false) return;
        if (attackTimer[0] == 0)
        {
            attackTimer[0] = attackSpeed[0];
            ActionMoveTowardsTargetOffset(Target.none, Action.jump, Target.self, 0, Target.self, 8, 0, Action.jump);
        }
    }

    public override void UpdateAction()
    {
        if (currentAction == Action.jump)
        {
            // Strict comparisons mean a frame exactly on the line spawns nothing. The crossing is
            // caught on the first frame past it.
            if ((transform.position.y > (initPosition.y + 2f)) && (jump == true))
            {
                jump = false;
                InstantiateWater();
            }
            if ((transform.position.y < (initPosition.y + 2f)) && (jump == false))
            {
                jump = true;
                InstantiateWater();
            }
            if (actionStep == 0)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    // Descent leg with a y offset of -8 from where the rise ended, at step 1.
                    ActionMoveTowardsTargetOffset(Target.none, Action.attack, Target.self, 0, Target.self, -8, 1, Action.jump);
                }
            }
            else if (actionStep == 1)
            {
                if (JumpTowardsV2(actionPoint, 1))
                {
                    ActionToIdle();
                }
            }
        }
    }

    void InstantiateWater()
    {
        Instantiate<GameObject>(water, waterV2, Quaternion.identity);
    }
}
