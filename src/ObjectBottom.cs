/*
 * Describes an object's bottom as a horizontal segment of width m_Width centred at m_Center, which
 * is added to the world position without rotation or scale; Onthewater zeroes and restores
 * m_Height.
 */
using UnityEngine;

public class ObjectBottom : MonoBehaviour
{
	public Vector3 m_Center;

	public float m_Width = 0.5f;

	public float m_Height = 0.5f;

	public Vector3 GetRightSidePoint()
	{
		// Example: position (1, 0, 0), m_Center (0, -0.5, 0) and width 0.5 give (1.25, -0.5, 0)
		// here and (0.75, -0.5, 0) on the left.
		return base.transform.position + m_Center + Vector3.right * m_Width / 2f;
	}

	public Vector3 GetLeftSidePoint()
	{
		return base.transform.position + m_Center - Vector3.right * m_Width / 2f;
	}

	public Vector3 GetCenterPoint()
	{
		return base.transform.position + m_Center;
	}

	public Vector3 GetPointByIndex(int i)
	{
		switch (i)
		{
		case 0:
			return GetLeftSidePoint();
		case 1:
			return GetCenterPoint();
		case 2:
			return GetRightSidePoint();
		default:
			return Vector3.zero;
		}
	}

	private void OnDrawGizmos()
	{
		Gizmos.color = Color.black;
		Gizmos.DrawLine(base.transform.position + m_Center, base.transform.position + m_Center + Vector3.right * m_Width / 2f);
		Gizmos.DrawLine(base.transform.position + m_Center, base.transform.position + m_Center - Vector3.right * m_Width / 2f);
	}
}
