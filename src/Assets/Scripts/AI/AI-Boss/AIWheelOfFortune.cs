/*
 * Runs a two-phase boss that alternates a reposition move with either an attack or a spell, firing
 * shoot slots from animation callbacks. The spell also ignites every Combustible found in the
 * scene.
 */
using UnityEngine;

public class AIWheelOfFortune : AI
{
    bool attack0 = true;
    private int selectAction;
    public Transform[] moveV2s;
    public override void Awake()
    {
        base.Awake();
        GetShootComponent();
    }
    public override void AutoDecision()
    {
        if (!DecAction)
        {
            return;
        }
        if (CurrentHP <= MaximumHP / 2 && currentState == 0)
        {
            currentState = 1;
        }

        // selectAction starts at 0, so decisions run 1, 0, 2, 0, 1, 0. Every other turn is a move,
        // and the turns in between alternate attack and spell.
        if (selectAction == 0)
        {
            if (attack0)
            {
                selectAction = 1;
            }
            else
            {
                selectAction = 2;
            }
            attack0 = !attack0;
        }
        else
        {
            selectAction = 0;
        }

        if (selectAction == 0)
        {
            // Right of moveV2s[1] it moves to moveV2s[0], otherwise to moveV2s[2].
            if (transform.position.x > moveV2s[1].position.x)
            {
                ActionMoveTowardsV2(moveV2s[0].position, Action.move, moveV2s[0].position, 0, Action.move);
            }
            else
            {
                ActionMoveTowardsV2(moveV2s[2].position, Action.move, moveV2s[2].position, 0, Action.move);
            }
        }
        else if (selectAction == 1)
        {
            LookAtTarget(AlertTarget);
            SetTriggerAttack();
        }
        else if (selectAction == 2)
        {
            SetTriggerSpell();
        }
    }
    public override void UpdateAction()
    {
        if (currentAction == Action.move)
        {
            if (StraightTowardsV2(actionPoint, 1, 0))
            {
                ActionToIdle();
            }
        }
    }
    void AnimMove()
    {
        Shoot(0, null);
    }
    void AnimAttack()
    {
        // The phase decides the slot: 1 in phase 0, and 2 after HP falls to half.
        if (currentState == 0)
        {
            Shoot(1, null);
        }
        else
        {
            Shoot(2, null);
        }
    }
    void AnimSpell()
    {
        Combustible[] combustibles =  FindObjectsOfType<Combustible>();
        foreach (Combustible c in combustibles)
        {
            if (c.GetComponent<Combustible>() != null)
            {
                 c.Ignition();
            }
        }
    }
    /// <summary>
    /// Extra shot from slot 3, only in phase 1.
    /// </summary>
    void AnimSpell1()
    {
        if (currentState == 1)
        {
            Shoot(3, null);
        }
    }
    
}
