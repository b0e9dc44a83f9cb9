/*
 * Stand whose animation handlers reset Damager lists, spawn stand copies and push the player into
 * dashes. state is 0 or 1 and is mirrored into the Animator float State; it picks the dash speed
 * and the jumpJumpStand prefab, and AnimSpell sets it to 1 for 20 seconds. Only the latest copy is
 * tracked in summonStand, which AnimClearSummonStand destroys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StandSilverC : PlayerStand
{
    public Damager damagerAttack;
    public Damager damagerMoveAttack;
    public Damager damagerJumpAttack;

    public GameObject moveAttackStand1;
    public GameObject[] jumpJumpStand;

    GameObject summonStand;

    int state;

    void AnimAttack()
    {
        damagerAttack.UnitsListClear();
    }

    void AnimMoveAttack()
    {
        damagerMoveAttack.UnitsListClear();
    }

    void AnimMoveAttack1()
    {
        GameObject go;
        if (IsFacingRight)
        {
            // The copy flies at 22 units per second in the facing direction; the left-facing copy
            // is also turned 180 degrees about Y.
            go = Instantiate(moveAttackStand1, transform.position, Quaternion.identity);
            go.GetComponent<Rigidbody2D>().velocity = new Vector2(22f, 0);
        }
        else
        {
            go = Instantiate(moveAttackStand1, transform.position, Quaternion.Euler(new Vector3(0, 180, 0)));
            go.GetComponent<Rigidbody2D>().velocity = new Vector2(-22f, 0);
        }

        summonStand = go;
    }

    /// <summary>
    /// The dash lasts 0.2 seconds at 16 in state 0 or 32 in state 1, which covers about 3.2 or 6.4
    /// units.
    /// </summary>
    void AnimJumpAttack0()
    {
        if (state == 0)
        {
            playerControl.StartDash(0.2f, 16f);
        }
        else
        {
            playerControl.StartDash(0.2f, 32f);
        }
    }

    void AnimJumpAttack1()
    {
        damagerJumpAttack.UnitsListClear();
    }

    void AnimJumpJump()
    {
        GameObject go;
        if (IsFacingRight)
        {
            // jumpJumpStand needs an entry for each state, 0 and 1.
            go = Instantiate(jumpJumpStand[state], transform.position, Quaternion.identity);
        }
        else
        {
            go = Instantiate(jumpJumpStand[state], transform.position, Quaternion.Euler(new Vector3(0, 180, 0)));
        }

        // Overwriting summonStand drops any earlier copy from tracking, so AnimClearSummonStand no
        // longer destroys that one.
        summonStand = go;
    }

    void AnimSpell()
    {
        state = 1;
        animator.SetFloat("State", 1f);
        // Every spell starts a new coroutine, and an earlier one still running resets state to 0
        // at its own 20-second mark.
        StartCoroutine(ToState0(20f));
    }
    IEnumerator ToState0(float delay)
    {
        yield return new WaitForSeconds(delay);
        state = 0;
        animator.SetFloat("State", 0f);
    }

    //clear

    void AnimClearSummonStand()
    {
        if (summonStand != null)
        {
            Destroy(summonStand);
            summonStand = null;
        }
    }
}
