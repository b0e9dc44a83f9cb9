/*
 * Spawns instGO at shootPoint every attackSpeed seconds by counting a timer down each frame; the
 * timer starts at 0, so the first shot comes on the first Update.
 */
using UnityEngine;

public class GunnerBobobo : MonoBehaviour
{
    public GameObject instGO;
    public Transform shootPoint;
    public float attackSpeed;

    private float attackTimer;

    // Update is called once per frame
    void Update()
    {
        if (attackTimer > 0)	
        {
            attackTimer -= Time.deltaTime;
            return;
        }

        attackTimer = attackSpeed;
        Instantiate(instGO, shootPoint.position, Quaternion.identity);
    }
}
