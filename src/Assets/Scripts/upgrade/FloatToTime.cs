/*
 * Shows seconds as MM:SS using four digit sprites, with Style indexed by digit 0 to 9. Input is
 * capped at 3600, which shows 60:00.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloatToTime : MonoBehaviour
{
    public Image[] images;
    public Sprite[] Style;

    public void Shoot(float num)
    {
        if (num >= 3600)
        {
            num = 3600;
        }
        // The fraction is truncated first. For example, 125.7 gives min 2 and sec 5, which shows
        // 02:05.
        int min = (int)num / 60;
        int min1 = (min % 100) / 10;
        int min2 = min % 10;

        int sec = ((int)num) - (min * 60);
        int sec1 = (sec % 100) / 10;
        int sec2 = sec % 10;

        images[0].sprite = Style[min1];
        images[1].sprite = Style[min2];
        images[2].sprite = Style[sec1];
        images[3].sprite = Style[sec2];
    }
}
