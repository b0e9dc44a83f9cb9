/*
 * Shows tip number type by swapping the image sprite and setting the On trigger. type must be a
 * valid index into sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipsManager : MonoBehaviour
{
    public Image image;
    public Animator anim;

    public Sprite[] sprite;

    public void TipsOn(int type)
    {
        image.sprite = sprite[type];
        anim.SetTrigger("On");
    }
}
