/*
 * Destroys its game object TimeBeforeDestruction seconds after Start; a value of 0 leaves it
 * alive. Destruction is virtual, so subclasses can change what happens when the time runs out.
 */
using System;
using System.Collections;
using UnityEngine;

public class Duration : MonoBehaviour
{
	private void Start()
	{
		if (this.TimeBeforeDestruction != 0f)
		{
			this._timeBeforeDestructionWFS = new WaitForSeconds(this.TimeBeforeDestruction);
			base.StartCoroutine(this.Destruction());
		}
	}

	protected virtual IEnumerator Destruction()
	{
		yield return this._timeBeforeDestructionWFS;
		UnityEngine.Object.Destroy(base.gameObject);
		yield break;
	}

	public float TimeBeforeDestruction;

	private WaitForSeconds _timeBeforeDestructionWFS;
}
