/*
 * When a collider tagged Player enters the trigger, this object's Jumper animation plays and
 * JumpPlatformBoost goes to that player's PlayerControl.Jumper.
 */
using UnityEngine;

public class Jumper : MonoBehaviour
{
    public float JumpPlatformBoost;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            GetComponent<Animator>().SetTrigger("Jumper");
            collision.GetComponent<PlayerControl>().Jumper(JumpPlatformBoost);
        }
    }
}
