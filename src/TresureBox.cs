/*
 * A buried chest. The first two presses each clear one sand layer, A and then B, with a sound and
 * a splash particle. Only after both are gone does IsCanOpen return true and OpenBox play the
 * opening animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TresureBox : BaneungMulchae {

	Transform SandGrp;
	Transform AnimateGrp;
	public ParticleSystem ptc;
	int sandIdx = 0;
	
	public void Start()
	{
		AnimateGrp = transform.Find("Animation");
		SandGrp = transform.Find("Sand");
	}

	void DigSand()
	{
		// Presses after the second leave sandIdx at 2 and do nothing here.
		if (sandIdx == 0)
		{
			JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Bang);
			// The particle is offset by -5 in z from the sand piece it replaces.
			JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.SandSplash, SandGrp.Find("A").gameObject.transform.position + new Vector3(0 , 0, -5f), 2f);
			SandGrp.Find("A").gameObject.SetActive(false);
			sandIdx = 1;
		}
		else if (sandIdx == 1)
		{
			JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Bang);
			JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.SandSplash, SandGrp.Find("B").gameObject.transform.position + new Vector3(0 , 0, -5f), 2f);
			SandGrp.Find("B").gameObject.SetActive(false);
			sandIdx = 2;
		}
	}

	public bool IsCanOpen()
	{
		return sandIdx == 2 ? true : false;
	}

	public void OpenBox()
	{
		if (sandIdx == 2)
		{
			StartCoroutine(TresureBoxOpenCo());
		}
	}
	
	public override void ActionDown(Vector3 mousePosition)
	{
		DigSand();
		base.ActionDown(mousePosition);
	}

	public override void ActionUp(Vector3 mousePosition)
	{
		base.ActionUp(mousePosition);
	}

	public IEnumerator TresureBoxOpenCo()
	{
		JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.GoldStar, transform.position + new Vector3(0 , 0, -0.2f), 2f);
		AnimateGrp.GetComponent<Animator>().Play("TresureBoxOpen");
		// After 0.25 s the animated group is hidden and the static open sprite takes its place.
		yield return new WaitForSeconds(0.25f);
		transform.Find("Animation").gameObject.SetActive(false);
		transform.Find("OpenSprite").gameObject.SetActive(true);
		yield return null;
	}
}
