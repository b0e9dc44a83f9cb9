/*
 * Spawns a floating-number prefab at a position and passes it a type and value, unless turned off
 * by the saved option read in Awake or by SetEnable.
 */
using UnityEngine;

public class FloatImg : MonoBehaviour
{
    public bool isOn;
    public GameObject floatNumber;

    private void Awake()
    {
        SetEnable(ReadAllText.Options().FloatImgEnable);
    }

    public void SetEnable(bool b)
    {
        isOn = b;
    }

    //floating number
    public void FloatNumber(Vector3 location, int type, int num)
    {
        if(isOn == false)
        {
            return;
        }
        GameObject fn = Instantiate(floatNumber, location, Quaternion.identity);
        fn.GetComponent<FloatNumber>().Shoot(type, num);
    }
}
