/*
 * At Awake, snaps the object to half units on X and whole units on Y, so (1.3, 2.6) becomes (1.5,
 * 3); the Vector2 assignment also sets z to 0.
 */
using UnityEngine;

public class SetInitXY : MonoBehaviour
{
    void Awake()
    {
        float initX = Mathf.Round(transform.position.x * 2) / 2;
        float initY = Mathf.Round(transform.position.y);

        transform.position = new Vector2(initX, initY);
    }
}
