/*
 * While pressed, plays the OutWater animation on the second child and runs the particle effect;
 * release plays InWater and stops it.
 */
using UnityEngine;

public class Octopus : Fishes
{
	public ParticleSystem ptc;

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		base.transform.GetChild(1).GetComponent<Animator>().Play("OutWater");
		ptc.Play();
	}

	public override void ActionUp(Vector3 mousePosition)
	{
		base.ActionUp(mousePosition);
		base.transform.GetChild(1).GetComponent<Animator>().Play("InWater");
		ptc.Stop();
	}
}
