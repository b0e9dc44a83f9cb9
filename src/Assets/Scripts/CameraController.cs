/*
 * Keeps a 16:9 camera on a target and clamps it to bounds taken from the CameraTrigger zone that
 * contains the target. Each Update checks whether the target has left the current zone's box. If
 * it has, it picks a new zone from the cached list, reports that zone's id to miniMap and
 * recomputes the bounds. It then eases toward the clamped target. UpdateCameraTrigger must fill
 * the list first. The target stays the camera itself until FindHero switches it to the
 * Player-tagged object.
 */
using System;
using UnityEngine;

public class CameraController : MonoBehaviour
{
	private void Awake()
	{
		this.CameraRect();
		this._target = base.transform;
	}

	private void Update()
	{
		if (!this.InCameraTrigger(this.currCameraTrigger, this._target.position))
		{
			this.SetCurrCameraTrigger(this._target.position);
			this.SetBounds(this.currCameraTrigger);
		}
		this.FollowTarget(this._target.position);
	}

	private void CameraRect()
	{
		// Letterboxes or pillarboxes the view to 16:9. At 2560x1080 the aspect is about 2.37,
		// giving width 0.75 and x 0.125. At 4:3 it gives height 0.75 and y 0.125.
		float aspect = (float)Screen.width / Screen.height;
		float targetAspect = 16f / 9f;
		if (aspect >= targetAspect)
		{
			float width = targetAspect / aspect;
			float x = (1f - width) / 2f;
			base.GetComponent<Camera>().rect = new Rect(x, 0f, width, 1f);
			return;
		}
		float height = aspect / targetAspect;
		float y = (1f - height) / 2f;
		base.GetComponent<Camera>().rect = new Rect(0f, y, 1f, height);
	}

	public void SetCameraPos()
	{
		base.transform.position = TempData.GetCheckPointV2();
		this.SetCurrCameraTrigger(this._target.position);
		this.SetBounds(this.currCameraTrigger);
		// Clamps and places the camera at once, with no easing, so a respawn shows no slide.
		this.posX = Mathf.Clamp(base.transform.position.x, this._xMin, this._xMax);
		this.posY = Mathf.Clamp(base.transform.position.y, this._yMin, this._yMax);
		base.transform.position = new Vector3(this.posX, this.posY, -10f);
	}

	public void FindHero()
	{
		this._target = GameObject.FindGameObjectWithTag("Player").transform;
	}

	public void UpdateCameraTrigger()
	{
		this.cameraTriggers = UnityEngine.Object.FindObjectsOfType<CameraTrigger>();
	}

	private void FollowTarget(Vector2 t)
	{
		this.posX = Mathf.Clamp(t.x, this._xMin, this._xMax);
		this.posY = Mathf.Clamp(t.y, this._yMin, this._yMax);
		Vector3 target = new Vector3(this.posX, this.posY, -10f);
		// Each frame covers 10×deltaTime of the remaining gap, about a sixth at 60 fps. The 0.2
		// snap ends the slow tail.
		Vector3 position = Vector3.Lerp(base.transform.position, target, 10f * Time.deltaTime);
		if (Vector2.Distance(target, position) < 0.2f)
		{
			position = target;
		}
		// Rounds to 1/16 unit: 3.47 gives round(55.52) = 56, which is 3.5.
		this.posX = Mathf.Round(position.x * 16f) / 16f;
		this.posY = Mathf.Round(position.y * 16f) / 16f;
		base.transform.position = new Vector3(this.posX, this.posY, -10f);
	}

	private bool InCameraTrigger(CameraTrigger cameraTrigger, Vector2 point)
	{
		if (cameraTrigger == null)
		{
			return false;
		}
		BoxCollider2D box = cameraTrigger.GetComponent<BoxCollider2D>();
		float width = box.size.x;
		float height = box.size.y;
		float offsetX = box.offset.x;
		float offsetY = box.offset.y;
		float top = cameraTrigger.transform.position.y + offsetY + height / 2f;
		float bottom = cameraTrigger.transform.position.y + offsetY - height / 2f;
		float left = cameraTrigger.transform.position.x + offsetX - width / 2f;
		float right = cameraTrigger.transform.position.x + offsetX + width / 2f;
		// The comparisons are strict, so a point exactly on an edge counts as outside.
		return point.x > left && point.x < right && point.y > bottom && point.y < top;
	}

	private void SetCurrCameraTrigger(Vector2 point)
	{
		if (this.cameraTriggers == null)
		{
			return;
		}
		// The first trigger in array order that contains the point wins. If none does, the current
		// zone and bounds stay as they were.
		foreach (CameraTrigger cameraTrigger in this.cameraTriggers)
		{
			if (this.InCameraTrigger(cameraTrigger, point))
			{
				this.currCameraTrigger = cameraTrigger;
				this.miniMap.MiniMapTrigger(this.currCameraTrigger.id);
				break;
			}
		}
	}

	private void SetBounds(CameraTrigger cameraTrigger)
	{
		if (cameraTrigger == null)
		{
			return;
		}
		// Each step of right or left spans 25 units, and each step of up or down spans 14. A
		// trigger at x 100 with left 0 and right 1 gives x from 100 to 125.
		this._xMax = cameraTrigger.transform.position.x + cameraTrigger.right * 25f;
		this._xMin = cameraTrigger.transform.position.x - cameraTrigger.left * 25f;
		this._yMax = cameraTrigger.transform.position.y + cameraTrigger.up * 14f;
		this._yMin = cameraTrigger.transform.position.y - cameraTrigger.down * 14f;
	}

	public CameraTrigger[] cameraTriggers;

	public CameraTrigger currCameraTrigger;

	private Transform _target;

	public MiniMap miniMap;

	/// <summary>
	/// Bounds start at zero, so until a zone is found the camera clamps to the origin.
	/// </summary>
	private float _xMax;

	private float _xMin;

	private float _yMax;

	private float _yMin;

	private float posX;

	private float posY;
}
