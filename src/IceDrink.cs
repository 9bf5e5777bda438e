/*
 * Stores the starting local position and Euler angles in public fields when Start runs.
 */
using UnityEngine;

public class IceDrink : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		initPosition = transform.localPosition;
		initRotation = transform.localEulerAngles;
	}

	#region 동물병원

	public Vector3 initPosition;
	public Vector3 initRotation;
	#endregion
}
