/*
 * Abstract base that gives subclasses an overridable, empty OnTriggerEnter.
 */
using UnityEngine;

abstract public class SCR_Trigger_Base : MonoBehaviour {

	public virtual void OnTriggerEnter(Collider col)
	{
	}

}
