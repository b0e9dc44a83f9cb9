using UnityEngine;

public class FloatImg : MonoBehaviour
{
    public bool isOn;
    public GameObject floatNumber;

    private void Awake()
    {
        SeteEnable(ReadAllText.Options().FloatImgEnable);
    }

    public void SeteEnable(bool b)
    {
        isOn = b;
    }

    //飥趼誹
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
