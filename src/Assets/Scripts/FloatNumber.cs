/*
 * Shows a damage or healing number of up to three digits as sprite images and sends it drifting
 * upward. Shoot picks one of three sprite sets by type, maps each decimal digit to a sprite, hides
 * the unused leading digit images, and sets an upward Rigidbody2D velocity.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloatNumber : MonoBehaviour
{
    /// <summary>
    /// 0:玩家失血，1:敌人扣血: 2:治癒
    /// </summary>
    public Image[] images;
    /// <summary>
    /// Each style array is indexed directly by a digit value, so it needs sprites for 0 through 9
    /// in that order.
    /// </summary>
    public Sprite[] Style0;
    public Sprite[] Style1;
    public Sprite[] Style2;

    public void Shoot(int type, int num)
    {
        // Takes the last three decimal digits: 47 gives one=7, ten=4, hundreds=0, and 1234 gives
        // 4, 3, 2, so any digit above hundreds is dropped.
        int one = num % 10;
        int ten = num % 100 / 10;
        int hundreds = num / 100 % 10;

        // A type outside 0 to 2 matches no case, so no sprite is set and nothing moves.
        switch (type)
        {
            //玩家受傷
            case 0:
                images[0].sprite = Style0[one];
                images[1].sprite = Style0[ten];
                images[2].sprite = Style0[hundreds];
                // Leading zeros are hidden by digit count: 5 hides tens and hundreds, 47 hides
                // only hundreds, and 100 or more keeps all three.
                if (num < 10)
                {
                    images[1].gameObject.SetActive(false);
                    images[2].gameObject.SetActive(false);
                }
                else if (num < 100)
                {
                    images[2].gameObject.SetActive(false);
                }

                GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 5f);
                break;
            //怪物損傷
            case 1:
                images[0].sprite = Style1[one];
                images[1].sprite = Style1[ten];
                images[2].sprite = Style1[hundreds];
                if (num < 10)
                {
                    images[1].gameObject.SetActive(false);
                    images[2].gameObject.SetActive(false);
                }
                else if (num < 100)
                {
                    images[2].gameObject.SetActive(false);
                }

                GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 5f);
                break;
            //回復HP
            case 2:
                images[0].sprite = Style2[one];
                images[1].sprite = Style2[ten];
                images[2].sprite = Style2[hundreds];
                if (num < 10)
                {
                    images[1].gameObject.SetActive(false);
                    images[2].gameObject.SetActive(false);
                }
                else if (num < 100)
                {
                    images[2].gameObject.SetActive(false);
                }

                GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 5f);
                break;
        }
    }
}
