/*
 * Holds the player's mana. The maximum rises by 20 for each MaxMpUp in saved player data, and mana
 * regenerates by 2 every 0.2 seconds (10 per second). CostToAttack deducts a cost only if enough
 * is left, and otherwise blinks the slider.
 */
using UnityEngine;

public class PlayerMP : MonoBehaviour
{
    [Header("Mana")]
    public int MaximumMP;
    public int CurrentMP;
    int mpRegen = 2;
    public UISlider mpSlider;

    private float timer;

    void Awake()
    {
        MaximumMP += ReadAllText.PlayerData().MaxMpUp * 20;
        CurrentMP = MaximumMP;
        mpSlider.UpdateSlider(MaximumMP, CurrentMP);
    }

    void Update()
    {
        //mpRegen
        if (timer > 0)
            timer -= Time.deltaTime;
        else
        {
            timer = 0.2f;
            UpdateMP(mpRegen);
        }
    }

    public virtual void GainMaximumMp(int amount)
    {
        MaximumMP += amount;
        // Adding 1000 and clamping fills the bar unless it is more than 1000 short.
        UpdateMP(1000);
    }

    public void UpdateMP(int p)
    {
        CurrentMP += p;
        // The clamp keeps mana within 0 to MaximumMP, whether p is negative or oversized.
        CurrentMP = Mathf.Clamp(CurrentMP, 0, MaximumMP);
        if (mpSlider != null)
            mpSlider.UpdateSlider(MaximumMP, CurrentMP);
    }

    public bool CostToAttack(int cost)
    {
        // A cost equal to CurrentMP is allowed and leaves 0.
        if (CurrentMP < cost)
        {
            mpSlider.AnimBlink();
            return false;
        }

        CurrentMP -= cost;
        mpSlider.UpdateSlider(MaximumMP, CurrentMP);
        return true;
    }
}
