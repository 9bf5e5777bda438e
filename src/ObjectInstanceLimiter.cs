/*
 * Keeps spawned objects in creation order and destroys the oldest once the count passes
 * m_MaxCount; with 10, the eleventh add destroys the first.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectInstanceLimiter : MonoBehaviour
{
	public int m_MaxCount = 10;

	public List<GameObject> m_FruitList = new List<GameObject>();

	public void AddInstance(GameObject g)
	{
		m_FruitList.Add(g);
		if (m_FruitList.Count > m_MaxCount)
		{
			Object.Destroy(m_FruitList[0]);
			m_FruitList.RemoveAt(0);
		}
	}
}
