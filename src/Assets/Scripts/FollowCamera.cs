using System;
using UnityEngine;

[Serializable]
public class BackgroundParallax
{
	public GameObject go;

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
		float x = base.GetComponent<BoxCollider2D>().size.x;
		float y = base.GetComponent<BoxCollider2D>().size.y;
		float x2 = base.GetComponent<BoxCollider2D>().offset.x;
		float y2 = base.GetComponent<BoxCollider2D>().offset.y;
		float num = base.transform.position.y + y2 + y / 2f;
		float num2 = base.transform.position.y + y2 - y / 2f;
		float num3 = base.transform.position.x + x2 - x / 2f;
		float num4 = base.transform.position.x + x2 + x / 2f;
		Transform transform = this._cameraController.transform;
		if (transform.position.x > num3 && transform.position.x < num4 && transform.position.y > num2 && transform.position.y < num)
		{
			float num5 = (transform.position.x - num3) / x;
			for (int i = 0; i < this.backgroundParallaxes.Length; i++)
			{
				float x3 = transform.position.x + this.backgroundParallaxes[i]._xLeft + (this.backgroundParallaxes[i]._xRight - this.backgroundParallaxes[i]._xLeft) * num5;
				x3 = Mathf.Round(x3 * 16f) / 16f;
				this.backgroundParallaxes[i].go.transform.position = new Vector3(x3, this.backgroundParallaxes[i].go.transform.position.y, 0f);
			}
		}
	}

	public BackgroundParallax[] backgroundParallaxes;

	protected CameraController _cameraController;
}
