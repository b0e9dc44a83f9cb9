/*
 * Regenerates SP by spRegen every 0.2 seconds, clamped to 0..MaximumSP, and mirrors it on a
 * slider. CButtonDown swaps the per-tick rate for the cost until SP reaches zero.
 */
using UnityEngine;

public class PlayerSP : MonoBehaviour
{
    [Header("Spell")]
    public int MaximumSP;
    public int CurrentSP;
    int spRegen = 1;
    public UISlider spSlider;

    private float timer;

    void Awake()
    {
        CurrentSP = MaximumSP;
        spSlider.UpdateSlider(MaximumSP, CurrentSP);
    }

    void Update()
    {
        //spRegen
        if (timer > 0)
            timer -= Time.deltaTime;
        else
        {
            timer = 0.2f;
            UpdateSP(spRegen);
        }
    }

    void UpdateSP(int p)
    {
        // The rate is reset before adding, but p was already read. For example, with cost -10 and
        // SP 0, this tick still adds -10 (clamped to 0), and the next tick adds 1.
        if (CurrentSP <= 0)
            SetSpRegen(1);

        CurrentSP += p;
        CurrentSP = Mathf.Clamp(CurrentSP, 0, MaximumSP);
        if (spSlider != null)
            spSlider.UpdateSlider(MaximumSP, CurrentSP);
    }

    void SetSpRegen(int i)
    {
        spRegen = i;
    }

    public bool CButtonDown(int cost)
    {
        // This check requires 100 SP whatever the cost; below that it only blinks the slider and
        // returns false.
        if (CurrentSP < 100)
        {
            spSlider.AnimBlink();
            return false;
        }

        SetSpRegen(cost);
        spSlider.UpdateSlider(MaximumSP, CurrentSP);
        return true;
    }
}
