/*
 * Spawns Bullet at SpellTransform[i] when AnimShoot is called with index i, which must lie inside
 * the array.
 */
using UnityEngine;

public class GunnerKakyoinWeb : MonoBehaviour
{
    public GameObject Bullet;

    public Transform[] SpellTransform;

    void AnimShoot(int i)
    {
        Instantiate(Bullet, SpellTransform[i].position, Quaternion.identity);
    }
}
