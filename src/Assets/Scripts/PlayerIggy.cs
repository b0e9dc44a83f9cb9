/*
 * Shows or hides an effect object, and is enabled only when the saved data holds at least one
 * IggyItems at Awake. EnterWork also plays a system sound and shows a tip.
 */
using UnityEngine;

public class PlayerIggy : MonoBehaviour
{
    public GameObject anim;

    private bool enable = false;

    void Awake()
    {
        if (ReadAllText.PlayerData().IggyItems > 0)
            enable = true;
    }

    public bool isEnable()
    {
        return enable;
    }

    public void EnterWork()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().PlaySystemSE(3, 0);
        GameObject.Find("Tips").GetComponent<TipsManager>().TipsOn(3);

        anim.SetActive(true);
    }

    public void ExitWork()
    {
        anim.SetActive(false);
    }
}
