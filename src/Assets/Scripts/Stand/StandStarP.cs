/*
 * Move handlers for a player stand: each attack handler empties one Damager's unit list, and the
 * spell handlers fire Shoot entries 0 to 2 toward the facing side.
 */
using UnityEngine;

public class StandStarP : PlayerStand
{
    public Damager damagerAttack;
    public Damager damagerMoveAttack;
    public Damager damagerJumpAttack;
    public Damager damagerJumpJump;
    public GameObject jjArt;

    public void AnimAttack()
    {
        damagerAttack.UnitsListClear();
    }

    public void AnimMoveAttack()
    {
        damagerMoveAttack.UnitsListClear();
    }

    public void AnimJumpAttack()
    {
        damagerJumpAttack.UnitsListClear();
    }

    public void AnimJumpJump()
    {
        damagerJumpJump.UnitsListClear();
    }

    /// <summary>
    /// Spawns jjArt at the stand's current position with no rotation.
    /// </summary>
    public void AnimJumpJumpArt()
    {
        GameObject g = Instantiate(jjArt, transform.position, Quaternion.identity);
    }

    /// <summary>
    /// The index picks the Shoot entry, IsFacingRight sets the side, and no callback is passed.
    /// </summary>
    public void AnimSpell0()
    {
        shoot.StartShoot(0, IsFacingRight, null);
    }
    public void AnimSpell1()
    {
        shoot.StartShoot(1, IsFacingRight, null);
    }
    public void AnimSpell2()
    {
        shoot.StartShoot(2, IsFacingRight, null);
    }
}
