/*
 * Runs two independent shot timers. Each one spawns instGO at shootPoint when it runs out and
 * reloads from the matching attackSpeed entry, so both arrays need at least two entries.
 */
using UnityEngine;

public class GunnerPop : MonoBehaviour
{
    public GameObject instGO;
    public Transform shootPoint;
    public float[] attackSpeed;

    public float[] attackTimer;

    // Update is called once per frame
    void Update()
    {
        if (attackTimer[0] > 0)	
            attackTimer[0] -= Time.deltaTime;
        else
        {
            attackTimer[0] = attackSpeed[0];
            Instantiate(instGO, shootPoint.position, Quaternion.identity);
        }

        // This return only ends the current Update; the first timer has already been handled this
        // frame.
        if (attackTimer[1] > 0)	
        {
            attackTimer[1] -= Time.deltaTime;
            return;
        }

        attackTimer[1] = attackSpeed[1];
        Instantiate(instGO, shootPoint.position, Quaternion.identity);
    }
}
