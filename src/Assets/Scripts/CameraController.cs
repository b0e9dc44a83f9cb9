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
		float num = 1f * (float)Screen.width / (float)Screen.height;
		float num2 = 1.7777778f;
		if (num >= num2)
		{
			float width = num2 / num;
			float num3 = (1f - width) / 2f;
			base.GetComponent<Camera>().rect = new Rect(num3, 0f, width, 1f);
			return;
		}
		float width2 = num / num2;
		float num4 = (1f - width2) / 2f;
		base.GetComponent<Camera>().rect = new Rect(0f, num4, 1f, width2);
	}

	public void SetCameraPos()
	{
		base.transform.position = TempData.GetCheckPointV2();
		this.SetCurrCameraTrigger(this._target.position);
		this.SetBounds(this.currCameraTrigger);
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
		Vector3 b = new Vector3(this.posX, this.posY, -10f);
		Vector3 vector = Vector3.Lerp(base.transform.position, b, 10f * Time.deltaTime);
		if (Vector2.Distance(b, vector) < 0.2f)
		{
			vector = b;
		}
		this.posX = Mathf.Round(vector.x * 16f) / 16f;
		this.posY = Mathf.Round(vector.y * 16f) / 16f;
		base.transform.position = new Vector3(this.posX, this.posY, -10f);
	}

	private bool InCameraTrigger(CameraTrigger cameraTrigger, Vector2 vector2)
	{
		if (cameraTrigger == null)
		{
			return false;
		}
		BoxCollider2D component = cameraTrigger.GetComponent<BoxCollider2D>();
		float x = component.size.x;
		float y = component.size.y;
		float x2 = component.offset.x;
		float y2 = component.offset.y;
		float num = cameraTrigger.transform.position.y + y2 + y / 2f;
		float num2 = cameraTrigger.transform.position.y + y2 - y / 2f;
		float num3 = cameraTrigger.transform.position.x + x2 - x / 2f;
		float num4 = cameraTrigger.transform.position.x + x2 + x / 2f;
		return vector2.x > num3 && vector2.x < num4 && vector2.y > num2 && vector2.y < num;
	}

	private void SetCurrCameraTrigger(Vector2 vector2)
	{
		if (this.cameraTriggers == null)
		{
			return;
		}
		foreach (CameraTrigger cameraTrigger in this.cameraTriggers)
		{
			if (this.InCameraTrigger(cameraTrigger, vector2))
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
		float num = cameraTrigger.right;
		this._xMax = cameraTrigger.transform.position.x + num * 25f;
		float num2 = cameraTrigger.left;
		this._xMin = cameraTrigger.transform.position.x - num2 * 25f;
		float num3 = cameraTrigger.up;
		this._yMax = cameraTrigger.transform.position.y + num3 * 14f;
		float num4 = cameraTrigger.down;
		this._yMin = cameraTrigger.transform.position.y - num4 * 14f;
	}

	public CameraTrigger[] cameraTriggers;

	public CameraTrigger currCameraTrigger;

	private Transform _target;

	public MiniMap miniMap;

	private float _xMax;

	private float _xMin;

	private float _yMax;

	private float _yMin;

	private float posX;

	private float posY;
}
