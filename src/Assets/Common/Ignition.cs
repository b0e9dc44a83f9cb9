/*
 * On entering this state, collects every active Combustible in the loaded scenes and calls
 * Ignition on each, so one animation state sets off all of them at once.
 */
using UnityEngine;

public class Ignition : StateMachineBehaviour
{
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		Combustible[] _explosiveBlocks = FindObjectsOfType<Combustible>();
		foreach (Combustible _combustible in _explosiveBlocks)
		{
			if (_combustible.GetComponent<Combustible>() != null)
				_combustible.Ignition();
		}
	}
}
