/*
 * Throws an object away: plays the trash sound, sets the object's local z to 0.35 and destroys it
 * two seconds later through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Trash : BaneungMulchae {
	
	public void Trashing(GameObject go)
	{
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Trash);
		go.transform.localPosition = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y, 0.35f);
		StartCoroutine(DelayDeleteCo(go));
	}

	IEnumerator DelayDeleteCo(GameObject go)
	{
		yield return new WaitForSeconds(2f);
		Destroy(go);
		yield return null;
	}
}
