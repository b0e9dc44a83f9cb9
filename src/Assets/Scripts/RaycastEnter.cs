/*
 * Scans each frame with the first RaycastList entry, always facing right, until something on
 * TargetLayerMask is found. From then on DoSomething runs once or every frame, as set by times.
 */
using UnityEngine;

public class RaycastEnter : MonoBehaviour
{
	private void Update()
	{
		if (this.AlertTarget == null)
		{
			this.AlertTarget = Raycast.RaycastCircle(base.transform, true, this.TargetLayerMask, this.RaycastList[0].RaycastOriginOffset, this.RaycastList[0].InitAngle, this.RaycastList[0].RaycastAccurate, this.RaycastList[0].Distance, Color.yellow);
			return;
		}
		if (this.times == RaycastEnter.Times.Once && this.alreadyTriggered)
		{
			return;
		}
		this.alreadyTriggered = true;
		this.DoSomething();
	}

	public virtual void DoSomething()
	{
	}

	public RaycastEnter.Times times;

	private bool alreadyTriggered;

	protected GameObject AlertTarget;

	public LayerMask TargetLayerMask;

	public RaycastList[] RaycastList;

	public enum Times
	{
		Once,
		Everytime
	}
}
