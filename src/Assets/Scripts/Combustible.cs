/*
 * Replaces this object with a flame prefab spawned at its position when Ignition is called.
 */
using UnityEngine;

public class Combustible : MonoBehaviour
{
    public GameObject flame;

    public void Ignition()
    {
        Instantiate(flame, this.transform.position, Quaternion.identity);
        Destroy(this.gameObject);
    }
}
