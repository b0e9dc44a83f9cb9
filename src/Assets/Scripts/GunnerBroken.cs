using UnityEngine;

public class GunnerBroken : MonoBehaviour
{
    public int count;
    public Shoot shoot;

    // Start is called before the first frame update
    void Start()
    {
        // Calls StartShoot once for each index from 0 to count - 1, all in the first frame.
        for (int i = 0; i < count; i++)
            shoot.StartShoot(i);
    }
}
