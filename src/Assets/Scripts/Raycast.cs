/*
 * Fans rays out from an object to find the first body on a layer mask. RaycastList holds one fan's
 * settings in serializable form.
 */
using System;
using UnityEngine;

[Serializable]
public class RaycastList
{
	public int InitAngle;

	public int RaycastAccurate;

	public float Distance;

	public Vector2 RaycastOriginOffset = new Vector2(0f, 0f);
}

public static class Raycast
{
	public static GameObject RaycastCircle(Transform transform, bool IsFacingRight, LayerMask TargetLayerMask, Vector2 RaycastOriginOffset, int InitAngle, int RaycastAccurate, float Distance, Color color)
	{
		Vector2 rayOriginPoint;
		// Facing left mirrors the origin offset in x.
		rayOriginPoint.x = (IsFacingRight ? (transform.position.x + RaycastOriginOffset.x) : (transform.position.x - RaycastOriginOffset.x));
		rayOriginPoint.y = transform.position.y + RaycastOriginOffset.y;
		int ray = 0;
		while (ray < RaycastAccurate)
		{
			// Each step is 10°, since 0.17453294 is π/18 radians. Facing left mirrors the angle as
			// 18 − n steps. InitAngle 0 with three rays gives 0°, 10° and 20° facing right, and
			// 180°, 170° and 160° facing left.
			int angle;
			if (IsFacingRight)
			{
				angle = ray + InitAngle;
			}
			else
			{
				angle = 18 - (ray + InitAngle);
			}
			float sin = Mathf.Sin(0.17453294f * angle);
			float cos = Mathf.Cos(0.17453294f * angle);
			Vector2 rayDirection;
			rayDirection.x = cos;
			rayDirection.y = sin;
			RaycastHit2D raycastHit2D = Raycast.SetRaycast(rayOriginPoint, rayDirection, Distance, TargetLayerMask, color, true);
			// Stops at the first ray that hits. The hit collider needs a Rigidbody2D, because that
			// body's game object is returned; null means no ray hit.
			if (raycastHit2D)
			{
				return raycastHit2D.rigidbody.gameObject;
			}
			ray++;
		}
		return null;
	}

	public static RaycastHit2D SetRaycast(Vector2 rayOriginPoint, Vector2 rayDirection, float rayDistance, LayerMask mask, Color color, bool drawGizmo = false)
	{
		if (drawGizmo)
		{
			// Draws the ray in the Scene view at its full length.
			Debug.DrawRay(rayOriginPoint, rayDirection * rayDistance, color);
		}
		return Physics2D.Raycast(rayOriginPoint, rayDirection, rayDistance, mask);
	}
}
