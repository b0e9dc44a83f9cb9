/*
 * Fires bullets for one entry of the guns array. StartShoot picks a base angle in degrees and
 * spreads it into RaycastAccurate evenly spaced directions, starting one ContinuousFire coroutine
 * for each direction. Each coroutine calls GunM once at once, then NumberOfBullet - 1 more times
 * with DistanceOfBullet seconds between shots. GunM spawns the bullet prefab at ShootPoint,
 * rotates it by the freeze flags and gives it a velocity of Speed along the angle. Awake must run
 * before any shot, because GunM plays sound through the SoundManager that Awake finds.
 */
using System.Collections;
using UnityEngine;

public class Shoot : MonoBehaviour
{
    public Gun[] guns;

    SoundManager soundManager;

    void Awake()
    {
        soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
    }

    public void StartShoot(int gun, bool isFacingRight = true, GameObject Target = null)
    {
        int angle = GetShootAngle(guns[gun].ShootAngle, guns[gun].shootAngleType, isFacingRight, Target);
        // Centres the fan on angle: with angle 30, RaycastAccurate 3 and AngleDistance 10,
        // firstAngle is 20 and the rays go at 20, 30 and 40. With a count of 2, integer division
        // gives (2-1)/2 = 0, so the rays go at angle and angle + AngleDistance.
        int firstAngle = angle - ((guns[gun].RaycastAccurate - 1) / 2) * guns[gun].AngleDistance;

        for (int i = 0; i < guns[gun].RaycastAccurate; i++)
        {
            int rayAngle = firstAngle + i * guns[gun].AngleDistance;
            StartCoroutine(ContinuousFire(gun, rayAngle));
        }
    }

    int GetShootAngle(int shootAngle, Gun.ShootAngleType type, bool isFacingRight, GameObject Target)
    {
        int angle = 0;
        if (type == Gun.ShootAngleType.ShootAngle)
        {
            if (isFacingRight)
            {
                angle = shootAngle;
            }
            else
            {
                // Mirrors the angle across the vertical axis for a shooter facing left, so 30
                // becomes 150.
                angle = 180 - shootAngle;
            }
        }
        else if (type == Gun.ShootAngleType.Target)
        {
            // Target mode ignores shootAngle and isFacingRight, so Target must not be null here.
            // Atan2 gives the direction from this object to Target in radians, from -180 to 180
            // once converted to degrees, and the cast truncates toward zero.
            angle = (int)(System.Math.Atan2
                (
                Target.transform.position.y - gameObject.transform.position.y,
                Target.transform.position.x - gameObject.transform.position.x) * 180 / System.Math.PI
                );
        }
        return angle;
    }

    IEnumerator ContinuousFire(int gun, int angle)
    {
        GunM(gun, angle);
        // A NumberOfBullet of 0 or 1 still fires the single shot above.
        if (guns[gun].NumberOfBullet > 1)
        {
            for (int i = 0; i < guns[gun].NumberOfBullet - 1; i++)
            {
                yield return new WaitForSeconds(guns[gun].DistanceOfBullet);
                GunM(gun, angle);
            }
        }
    }

    public void GunM(int gun, int angle)
    {
        if (guns[gun].BulletAudio != null)
        {
            soundManager.PlaySE(guns[gun].BulletAudio, gameObject.transform.position, false);
        }
        float angleY = 0;
        float angleZ = 0;
        if (guns[gun].FreezeYZ == false)
        {
            if (guns[gun].FreezeZ == true)
            {
                // A negative cosine means the bullet travels left, so the sprite is flipped 180
                // around Y while Z stays 0.
                if (IntToCos(angle) >= 0)
                {
                    angleY = 0;
                }
                else
                {
                    angleY = 180;
                }
            }
            else
            {
                // A left-pointing angle flips Y and uses 180 - angle on Z, so 150 gives Y 180 and
                // Z 30, mirroring the sprite while keeping its tilt along the path.
                if (IntToCos(angle) >= 0)
                {
                    angleY = 0;
                    angleZ = angle;
                }
                else
                {
                    angleY = 180;
                    angleZ = 180 - angle;
                }
            }
        }
        // With FreezeYZ set, both rotations stay 0 whatever the angle.
        Rigidbody2D bullet = Instantiate(
            guns[gun].Bullet, guns[gun].ShootPoint.position, Quaternion.Euler(new Vector3(0, angleY, angleZ))
            );
        float radians = IntToPI(angle);
        // Velocity comes only from the angle and not from the rotation: angle 90 with Speed 5
        // gives (0, 5).
        float x = Mathf.Cos(radians) * guns[gun].Speed;
        float y = Mathf.Sin(radians) * guns[gun].Speed;
        bullet.velocity = new Vector2(x, y);
    }

    float IntToPI(int shootAngle)
    {
        return (shootAngle / 180F) * Mathf.PI;
    }
    float IntToCos(int shootAngle)
    {
        return Mathf.Cos((shootAngle / 180F) * Mathf.PI);
    }
}
