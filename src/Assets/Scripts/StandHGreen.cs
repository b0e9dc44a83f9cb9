/*
 * Stand with three animation-driven actions. AnimAttack alternates Shoot patterns 0 and 1 by call
 * index, AnimJumpJump spawns a bullet and an effect at fixed points, and AnimSpell spawns two
 * objects beside the main camera.
 */
using UnityEngine;

public class StandHGreen : PlayerStand
{
    //Attack
    public int onScreenBullets;//prefab number

    //JumpJump
    public GameObject JJBullet;
    public Transform JJBulletTransform;
    public GameObject JJArtistic;
    public Transform JJTransform;

    //Spell
    public GameObject HGreenSpellWeb;
    public GameObject HGreenSpellArtistic;

    public void AnimAttack(int i)
    {
        // Indexes at or above onScreenBullets spawn nothing; for example, with 3, calls 0, 1 and 2
        // fire patterns 0, 1 and 0.
        if (i >= onScreenBullets)
            return;

        if (i % 2 == 0)//even
            shoot.StartShoot(0, IsFacingRight);
        else
            shoot.StartShoot(1, IsFacingRight);
    }

    public void AnimJumpJump()
    {
        Instantiate(JJBullet, JJBulletTransform.position, Quaternion.identity);
        Instantiate(JJArtistic, JJTransform.position, Quaternion.identity);
    }

    public void AnimSpell()
    {
        // Needs an object tagged MainCamera; the second object goes 9 units right of the camera.
        Vector2 pos = GameObject.FindGameObjectWithTag("MainCamera").transform.position;
        Instantiate(HGreenSpellWeb, pos, Quaternion.identity);
        Instantiate(HGreenSpellArtistic, new Vector2(pos.x + 9f, pos.y), Quaternion.identity);
    }
}
