/*
 * Each press turns the fire child on, and nothing here turns it off.
 */
using UnityEngine;

public class Candle : BaneungMulchae
{
	public override void ActionDown(Vector3 mousePosition)
	{
		base.transform.Find("fire").gameObject.SetActive(true);
	}
}
