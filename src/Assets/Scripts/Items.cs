/*
 * A pickup that applies an effect by its type when the player touches it, then removes itself.
 * Types 0 and 1 restore HP or MP by data1; types 2 to 4 are permanent upgrades recorded through
 * SaveData, so on scene load an already collected one is replaced by a potion or dropped.
 */
using UnityEngine;

public class Items : MonoBehaviour
{
    public AudioClip[] collect;
    public int types;
    public int data1;
    public int id;
    public GameObject Potion0;
    public GameObject Potion2;

    /// <summary>
    /// Reads the saved collection flags by id; for type 2 a Potion0 and for type 3 a Potion2 spawns
    /// where the item stood, type 4 leaves nothing, and types 0 and 1 are never checked.
    /// </summary>
    private void Awake()
    {
        if (types == 2)
        {
            //already collected
            if (ReadAllText.CollectItems().Collected[id] == true)
            {
                //a potion takes its place
                Instantiate(Potion0, transform.position, Quaternion.identity);
                //remove the item
                Destroy(gameObject);
            }
        }
        else if (types == 3)
        {
            //already collected
            if (ReadAllText.CollectItems().Collected[id] == true)
            {
                //a potion takes its place
                Instantiate(Potion2, transform.position, Quaternion.identity);
                //remove the item
                Destroy(gameObject);
            }
        }
        else if (types == 4)
        {
            //already collected
            if (ReadAllText.CollectItems().Collected[id] == true)
            {
                //remove the item
                Destroy(gameObject);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag != "Player")
        {
            return;
        }
        // The character ID picks the upgrade sound: types 2 to 4 play collect[cid + 1], so index 0
        // is the shared restore sound and each character needs its own entry after it; e.g.
        // character 1 plays collect[2].
        int cid = TempData.GetCharacterID();
        //give the item's effect
        switch (types)
        {
            // A type outside 0 to 4 matches no case, and the item is still destroyed without any
            // effect.
            case 0:
                GameObject.Find("SoundManager").GetComponent<SoundManager>().PlaySE(collect[0],transform.position);
                collision.GetComponent<PlayerControl>().UpdateHP(data1);
                break;
            case 1:
                GameObject.Find("SoundManager").GetComponent<SoundManager>().PlaySE(collect[0], transform.position);
                collision.GetComponent<PlayerMP>().UpdateMP(data1);
                break;
            case 2:
                GameObject.Find("SoundManager").GetComponent<SoundManager>().PlaySE(collect[cid + 1], transform.position);
                // Fixed +20 to maximum HP, independent of data1.
                collision.GetComponent<PlayerControl>().GainMaximumHp(20);
                GameObject.Find("Tips").GetComponent<TipsManager>().TipsOn(1);
                SaveData.GetItem(id);
                SaveData.PowerUp(0);
                break;
            case 3:
                GameObject.Find("SoundManager").GetComponent<SoundManager>().PlaySE(collect[cid + 1], transform.position);
                collision.GetComponent<PlayerMP>().GainMaximumMp(20);
                GameObject.Find("Tips").GetComponent<TipsManager>().TipsOn(2);
                SaveData.GetItem(id);
                SaveData.PowerUp(1);
                break;
            case 4:
                GameObject.Find("SoundManager").GetComponent<SoundManager>().PlaySE(collect[cid + 1], transform.position);
                GameObject.Find("Tips").GetComponent<TipsManager>().TipsOn(4);
                SaveData.GetItem(9);
                SaveData.PowerUp(2);
                break;
        }

        //remove the item
        Destroy(gameObject);
    }




}
