/*
 * When the overlap area hits anything, it calls Strike on the first result if that object carries
 * an AIVanillaIce component.
 */
using UnityEngine;

public class AIVanillaIceStrike : OverlapArea2D
{
    public override void DoSomething()
    {
        if (hitCount >= 1)
        {
            m_LastHit = m_OverlapResults[0];
            AIVanillaIce ai = m_LastHit.gameObject.GetComponent<AIVanillaIce>();
            if (ai != null)
            {
                ai.Strike();
            }
        }
    }
}
