/*
 * A fish whose shell toggles open and closed on each press. It plays a sound every time and keeps
 * the animator's open and close bools opposite.
 */
using UnityEngine;

public class Turtle : Fishes {
	
	bool isOpen;

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Turtle);
		if (!isOpen)
		{
			isOpen = true;
			transform.GetComponent<Animator>().SetBool("close", false);
			transform.GetComponent<Animator>().SetBool("open", true);
		}
		else
		{
			isOpen = false;
			transform.GetComponent<Animator>().SetBool("close", true);
			transform.GetComponent<Animator>().SetBool("open", false);
		}
	}

	public override void ActionUp(Vector3 mousePosition)
	{
		base.ActionUp(mousePosition);
	}
}
