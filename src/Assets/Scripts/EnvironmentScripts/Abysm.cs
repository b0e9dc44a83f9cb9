/*
 * Sizes a pit from its center collider, widens the bottom collider to match, and sets the left and
 * right edge markers just outside it. On each overlap pass it hands any hit on the Player1 layer
 * to PlayerControl.Abysm along with the respawn start point.
 */
using UnityEngine;

public class Abysm : OverlapArea2D
{
    [Header("Abysm")]
    public Transform startPoint;

    public BoxCollider2D center;
    public Transform left;
    public Transform right;
    public BoxCollider2D bottom;

    void Start()
    {
        size = center.size;

        float x = transform.position.x;

        float distance = center.size.x;
        bottom.size = new Vector2(distance, 1.0f);

        distance = center.size.x / 2.0f;

        // Edges sit half a unit beyond the center's half-width. For example, x 10 and width 4 give
        // left 7.5 and right 12.5.
        float l = x - distance - 0.5f;
        left.position = new Vector2(l, left.position.y);
        
        float r = x + distance + 0.5f;
        right.position = new Vector2(r, right.position.y);
    }

    public override void DoSomething()
    {
        for (int i = 0; i < hitCount; i++)
        {
            m_LastHit = m_OverlapResults[i];
            if (m_LastHit.gameObject.layer == LayerMask.NameToLayer("Player1"))
            {
                m_LastHit.GetComponent<PlayerControl>().Abysm(startPoint);
            }
        }
    }
}
