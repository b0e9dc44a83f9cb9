/*
 * Marks a camera zone: an id plus extents that CameraController scales into clamp bounds.
 */
using UnityEngine;

public class CameraTrigger : MonoBehaviour
{
	public float up;

	public float down;

	public float left;

	public float right;

	public int id;
}
