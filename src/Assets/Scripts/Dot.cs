/*
 * Every second, deals damage through Unit.Dot to the Player1 or Player2 colliders found by the
 * OverlapArea2D base query.
 */
using System.Collections.Generic;
using UnityEngine;

public class Dot : OverlapArea2D
{
    [Header("Dot")]
    public int damage;
    private List<Collider2D> unitsList = new List<Collider2D>();

    private float timer;

    public override void DoSomething()
    {
        // The timer counts down in seconds; the first call finds it at 0 and hits at once, and the
        // next hit comes about one second later.
        if (timer > 0)
        {
            timer -= Time.deltaTime;
            return;
        }

        timer = 1;

        // unitsList is emptied at each tick and collects the colliders hit during that tick.
        unitsList.Clear();

        for (int i = 0; i < hitCount; i++)
        {
            m_LastHit = m_OverlapResults[i];
            if (m_LastHit.gameObject.layer == LayerMask.NameToLayer("Player1") || m_LastHit.gameObject.layer == LayerMask.NameToLayer("Player2"))
            {
                if (unitsList.Contains(m_LastHit))
                    return;

                unitsList.Add(m_LastHit);
                m_LastHit.GetComponent<Unit>().Dot(damage);
            }
        }
    }
}
