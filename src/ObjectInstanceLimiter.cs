using System.Collections.Generic;
using UnityEngine;

public class ObjectInstanceLimiter : MonoBehaviour
{
	public int m_MaxCount = 10;

	public List<GameObject> m_FruitList = new List<GameObject>();

	public void AddInstance(GameObject g)
	{
	}
}
