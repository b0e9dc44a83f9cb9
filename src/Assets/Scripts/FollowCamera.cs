/*
 * Slides background layers sideways while the camera is inside this object's BoxCollider2D zone,
 * giving a parallax effect. LateUpdate runs after the camera moves in Update. It maps the camera's
 * x within the zone to a progress from 0 to 1 and places each layer between its two offsets from
 * the camera.
 */
using System;
using UnityEngine;

[Serializable]
public class BackgroundParallax
{
	public GameObject go;

	/// <summary>
	/// Offset from the camera's x when the camera is at the zone's left edge; _xRight is the offset
	/// used at the right edge.
	/// </summary>
	public float _xLeft;

	public float _xRight;
}

public class FollowCamera : MonoBehaviour
{
	protected virtual void OnEnable()
	{
		this._cameraController = UnityEngine.Object.FindObjectOfType<CameraController>();
	}

	protected virtual void LateUpdate()
	{
		if (this._cameraController == null)
		{
			return;
		}
		float width = base.GetComponent<BoxCollider2D>().size.x;
		float height = base.GetComponent<BoxCollider2D>().size.y;
		float offsetX = base.GetComponent<BoxCollider2D>().offset.x;
		float offsetY = base.GetComponent<BoxCollider2D>().offset.y;
		float top = base.transform.position.y + offsetY + height / 2f;
		float bottom = base.transform.position.y + offsetY - height / 2f;
		float left = base.transform.position.x + offsetX - width / 2f;
		float right = base.transform.position.x + offsetX + width / 2f;
		Transform cameraTransform = this._cameraController.transform;
		// Outside the zone the layers keep their last positions.
		if (cameraTransform.position.x > left && cameraTransform.position.x < right && cameraTransform.position.y > bottom && cameraTransform.position.y < top)
		{
			float progress = (cameraTransform.position.x - left) / width;
			for (int i = 0; i < this.backgroundParallaxes.Length; i++)
			{
				// With zone left 0 and width 20, a camera at x 5 gives progress 0.25. With offsets
				// 2 and -2, the layer goes to 5 + 2 - 4×0.25 = 6.
				float x = cameraTransform.position.x + this.backgroundParallaxes[i]._xLeft + (this.backgroundParallaxes[i]._xRight - this.backgroundParallaxes[i]._xLeft) * progress;
				x = Mathf.Round(x * 16f) / 16f;
				// Keeps the layer's y and sets z to 0.
				this.backgroundParallaxes[i].go.transform.position = new Vector3(x, this.backgroundParallaxes[i].go.transform.position.y, 0f);
			}
		}
	}

	public BackgroundParallax[] backgroundParallaxes;

	protected CameraController _cameraController;
}
