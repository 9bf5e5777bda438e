/*
 * Holder for the treasure chest that reacts to an object tagged Puffer. Once the sand is cleared,
 * it spawns a key above the chest instead of moving the object in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TresureBoxHolder : SnapperHolder {
	
	protected override void MoveToHolder(GameObject g, Vector3 offset = new Vector3(), bool withSound = true)
	{
		// Any other object, or a puffer that arrives before both sand layers are dug, is ignored.
		if (g.tag == "Puffer" && GetComponent<TresureBox>().IsCanOpen())
			StartCoroutine(TresureBoxPufferCo(g));
	}

	IEnumerator TresureBoxPufferCo(GameObject g)
	{
		JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, transform.position + new Vector3(0 , 0, -0.2f), 2f);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Bang);
		GameObject key = Instantiate(Singleton<BGHelper>.Instance.Key, JungangJojulja._Instance.m_Camera.m_FloorObjects.transform);
		// The key sits 4 units above the chest, tilted 20 degrees, under the floor objects parent.
		key.transform.position = transform.position + new Vector3(0, 4, 0);
		key.transform.localEulerAngles = new Vector3(0 , 0, 20);
		yield return null;
	}

	public IEnumerator TresureBoxOpenCo(GameObject g)
	{
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.HatTrigger);
		JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.GoldStar, transform.position + new Vector3(0 , 0, -0.2f), 2f);
		GetComponent<TresureBox>().OpenBox();
		// Destroys the given object before the 0.25 s wait that swaps in the open sprite.
		Destroy (g);
		yield return new WaitForSeconds(0.25f);
		transform.Find("Animation").gameObject.SetActive(false);
		transform.Find("OpenSprite").gameObject.SetActive(true);
		Debug.Log("p0ppppp");
		yield return null;
	}
}
