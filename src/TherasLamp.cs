/*
 * Toggles a lamp on each press by swapping which of the child objects LampOn and LampOff is
 * active, and plays a click every time.
 */
using UnityEngine;

public class TherasLamp : BaneungMulchae {
	
	bool isLampOn;

	public override void ActionDown(Vector3 mousePosition)
	{
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.LightClick);
		if (!isLampOn)
		{
			isLampOn = true;
			transform.Find("LampOn").gameObject.SetActive(true);
			transform.Find("LampOff").gameObject.SetActive(false);
		}
		else
		{
			isLampOn = false;
			transform.Find("LampOn").gameObject.SetActive(false);
			transform.Find("LampOff").gameObject.SetActive(true);
		}
	}
}
