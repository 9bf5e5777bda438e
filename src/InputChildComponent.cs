/*
 * Base class with empty virtual up, down and stay handlers for subclasses to override.
 */
using UnityEngine;

public class InputChildComponent : MonoBehaviour {

	public virtual void ActionUp(Vector3 mousePosition) 
	{
	}
	
	public virtual void ActionDown(Vector3 mousePosition) 
	{
	}
	
	public virtual void ActionStay(Vector3 mousePosition)
	{
	}
}
