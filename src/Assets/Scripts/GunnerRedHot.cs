/*
 * Spawns Bullet one unit below this object: Bullet0 drops a single bullet, and Bullet1(i) drops a
 * mirrored pair i*0.5 units to the left and right.
 */
using UnityEngine;

public class GunnerRedHot : MonoBehaviour
{
    public GameObject Bullet;

    public int radius;

    void Bullet0()
    {
        Instantiate(Bullet, new Vector2(transform.position.x, transform.position.y - 1), Quaternion.identity);
    }

    void Bullet1(int i)
    {
        // Calls with i above radius spawn nothing. For example, radius 3 allows pairs at offsets
        // 0.5, 1 and 1.5, while i of 0 places both bullets on the same spot.
        if (i > radius)
            return;

        Instantiate(Bullet, new Vector2(transform.position.x + i * 0.5f, transform.position.y - 1), Quaternion.identity);
        Instantiate(Bullet, new Vector2(transform.position.x - i * 0.5f, transform.position.y - 1), Quaternion.identity);
    }
}
