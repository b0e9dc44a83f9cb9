using System;
using UnityEngine;

[Serializable]
public class Gun
{

    [Header("bullet")]
    public Rigidbody2D Bullet;
    public AudioClip BulletAudio;
    // bool freeze position z,y
    public bool FreezeYZ;
    // bool freeze rotation z
    public bool FreezeZ;

    [Header("gun")]
    public Transform ShootPoint;                   //transform of where bullets are fired from
    public enum ShootAngleType
    {
        ShootAngle,
        Target
    }
    public ShootAngleType shootAngleType;        // Shoot angle type
    public int ShootAngle;                        // Shoot angle
    public float Speed;                           // Bullet Speed
    [Header("M")]
    public int NumberOfBullet;                    // if > 1 ,Number Of Bullet
    public float DistanceOfBullet;                // interval between each bullet
    [Header("S")]
    public int RaycastAccurate = 1;               // number of shooting, if > 1 , must odd number
    public int AngleDistance;                     // Angle distance of each bullet fires
}
