/*
 * Applies effects to colliders on the Player1 or Player2 layers among the hitCount overlap results
 * held in m_OverlapResults. Each such collider takes damage once, until unitsList is cleared.
 * Freeze and buffs reach each collider only once for this component's life. After a pass with any
 * hits, thenAnimDeath disables this damager, triggers the Death animation and stops its rigidbody.
 */
using System.Collections.Generic;
using UnityEngine;

public class Damager : OverlapArea2D
{
    [Header("Damager")]
    public int damage = 1;
    public bool autoClearList;
    public bool thenAnimDeath;
    public Transform attacker;

    public bool ignoreInvincibility;

    private List<Collider2D> unitsList = new List<Collider2D>();

    [Header("Freeze")]
    public bool freeze;
    public bool body2D;
    public float duration;
    private PlayerControl player;

    public bool addBuff;
    public GameObject[] buffer;
    [Header("AddBuff")]
    private List<Collider2D> buffList = new List<Collider2D>();
    public float[] dur;

    public override void Awake()
    {
        base.Awake();
        // The attacker falls back to this object's transform, so Damage always has a position to
        // pass along with the damage.
        if (attacker == null)
            attacker = transform;
        
    }
    public override void DoSomething()
    {
        // With no overlaps the method returns before the loop, so the death step below runs only
        // after at least one hit.
        if (hitCount == 0)
            return;

        // With autoClearList on, a player still overlapping is damaged again on every call;
        // otherwise only once until UnitsListClear.
        if (autoClearList)
            unitsList.Clear();

        for (int i = 0; i < hitCount; i++)
        {
            m_LastHit = m_OverlapResults[i];

            if (m_LastHit.gameObject.layer == LayerMask.NameToLayer("Player1") || m_LastHit.gameObject.layer == LayerMask.NameToLayer("Player2"))
            {
                //Damage
                if (damage != 0 && !unitsList.Contains(m_LastHit))
                {
                    unitsList.Add(m_LastHit);
                    Damage();
                }

                //Freeze AddBuff
                if (!buffList.Contains(m_LastHit))
                {
                    buffList.Add(m_LastHit);
                    if (freeze)
                        Freeze();
                    if (addBuff)
                        AddBuff();
                }
            }
        }

        //AnimDeath
        if (thenAnimDeath)
        {
            // This sits outside the loop, so it runs even when none of the hits were on a player
            // layer.
            GetComponent<Damager>().enabled = false;
            GetComponent<Animator>().SetTrigger("Death");
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
    }

    void Damage()
    {
        Unit target = m_LastHit.GetComponent<Unit>();
        // Clearing invulnerability first lets this hit land even on a unit that is currently
        // invulnerable.
        if (ignoreInvincibility)
            target.GetComponent<Unit>().InvulnerableFalse();
        target.Damage(damage, attacker.position);
    }

    void Freeze()
    {
        player = m_LastHit.gameObject.GetComponent<PlayerControl>();
        player.CtrlFalse(PlayerControl.Ctrl.enemy, body2D, duration);
    }

    void AddBuff()
    {
        for (int i = 0; i < buffer.Length; i++)
        {
            GameObject go = Instantiate(buffer[i], m_LastHit.transform.position, Quaternion.identity);
            go.transform.parent = m_LastHit.transform;
            // dur is indexed alongside buffer, so it needs at least as many entries; each copy
            // follows the target as a child and lives for dur[i] seconds.
            go.AddComponent<Duration>().TimeBeforeDestruction = dur[i];
        }
    }

    public void UnitsListClear()
    {
        // Lets other code allow a fresh round of damage to units this damager has already hit.
        unitsList.Clear();
    }
}
