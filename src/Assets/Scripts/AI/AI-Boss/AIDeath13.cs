/*
 * Moves a boss along looping waypoint paths while it fires on a timer, with phases set by HP
 * thresholds at two thirds and one third of MaximumHP. AutoDecision only switches phases;
 * UpdateAction does all movement and shooting on every call. Phase 0 patrols state0movePoints. The
 * boss then flies to sickleV2 (state -1), activates the sickle and patrols state1movePoints. At
 * one third HP it releases the cloud toward the sickle and enters state 2, a teleport-and-cast
 * loop driven by spellTimer and the Anim methods. moveStep is shared: it is a waypoint index in
 * states 0 and 1 and a sub-step in state 2.
 */
using UnityEngine;

public class AIDeath13 : AI
{
    public Transform[] state0movePoints = new Transform[8];
    public Transform[] state1movePoints = new Transform[8];
    public Transform[] state2movePoints = new Transform[3];
    [Header("Death13")]
    public AudioClip[] state;
    private int moveStep;
    /// <summary>
    /// Seconds the boss waits in state 2 before its second spell; it is reset to 9 after each use.
    /// </summary>
    private float spellTimer = 9;
    public GameObject sickle;
    public Transform sickleV2;
    public AIDeath13Cloud cloud;
    public GameObject IntroArtistic;

    public override void Awake()
    {
        base.Awake();
        GetShootComponent();
        SetAttackTimerNum(1);
    }

    public override void AutoDecision()
    {
        if (!DecAction) return;
        LookAtTarget(AlertTarget);

        // With MaximumHP 90, this branch applies at 60 or below; from 31 to 60 the boss stays in
        // the sickle phase, and at 30 or below it can enter state 2.
        if (CurrentHP <= MaximumHP * 2 / 3)
        {
            // If HP drops below one third while the boss is still in state -1, nothing happens
            // until the sickle run finishes and sets state 1.
            if (currentState == 0 || (CurrentHP > MaximumHP / 3 && CurrentHP <= MaximumHP * 2 / 3))
            {
                if (currentState == 0)
                {
                    LookAtVector2(sickleV2.position);
                    // State -1 is the flight to sickleV2, which UpdateAction handles.
                    currentState = -1;
                }
            }
            else
            {
                if (currentState == 1)
                {
                    Instantiate(IntroArtistic, cloud.transform.position, Quaternion.identity);
                    cloud.gameObject.SetActive(true);
                    cloud.MoveToSickle(sickle);
                    // Resets moveStep so that state 2 begins at its first sub-step.
                    moveStep = 0;
                    soundManager.PlayBossSE(state[1]);
                    SetFloatState(1);
                    currentState = 2;
                }
            }
        }
    }

    public override void UpdateAction()
    {
        // The timed shot fires in every state, including the flight to the sickle and state 2.
        if (attackTimer[0] == 0)
        {
            attackTimer[0] = attackSpeed[0];
            Shoot(0, AlertTarget);
        }

        if (currentState == 0)
        {
            LinearTowardsV2(state0movePoints[moveStep].transform.position, 1);
            // The waypoint advances only at an exact zero distance. Indices wrap from 7 back to 0,
            // so each patrol array needs eight entries.
            if (DistanceAbsXY(state0movePoints[moveStep].transform.position) == 0)
            {
                if (moveStep == 7) moveStep = 0; else moveStep++;
            }
        }
        else if (currentState == 1)
        {
            LinearTowardsV2(state1movePoints[moveStep].transform.position, 1);
            if (DistanceAbsXY(state1movePoints[moveStep].transform.position) == 0)
            {
                if (moveStep == 7) moveStep = 0; else moveStep++;
            }
        }
        else if (currentState == 2)
        {
            // State 2 cycle: step 0 triggers the spell, step 1 waits out spellTimer then teleports
            // and triggers the second spell, and step 2 waits until AnimSpell1 resets moveStep to
            // 0.
            if (moveStep == 0)
            {
                moveStep = 1;
                SetTriggerSpell();
                LookAtTarget(AlertTarget);
            }
            else if (moveStep == 1)
            {
                spellTimer -= Time.deltaTime;
                if (spellTimer < 0)
                {
                    moveStep = 2;
                    spellTimer = 9;
                    // Each axis is drawn separately, giving a random point inside the rectangle
                    // spanned by points 1 and 2.
                    float x = Random.Range(state2movePoints[1].position.x, state2movePoints[2].position.x);
                    float y = Random.Range(state2movePoints[1].position.y, state2movePoints[2].position.y);
                    SetTriggerSpell_1();
                    LookAtTarget(AlertTarget);
                    transform.position = new Vector2(x, y);
                }
            }
        }
        else if (currentState == -1)
        {
            LinearTowardsV2(sickleV2.position, 1);
            if (DistanceAbsXY(sickleV2.position) == 0)
            {
                LookAtVector2(state0movePoints[1].position);
                soundManager.PlayBossSE(state[0]);
                Instantiate(IntroArtistic, transform.position, Quaternion.identity);
                sickle.SetActive(true);
                SetFloatState(0.5f);
                // The state 1 patrol starts at waypoint 4 rather than 0.
                moveStep = 4;
                currentState = 1;
            }
        }
    }

    public override void Death()
    {
        base.Death();
        // The cloud is a separate object activated in state 2, so it is hidden here too.
        cloud.gameObject.SetActive(false);
    }

    private void AnimSpell()
    {
        transform.position = state2movePoints[0].position;
    }

    private void AnimSpell1()
    {
        moveStep = 0;
    }
}
