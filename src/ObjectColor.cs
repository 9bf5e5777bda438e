/*
 * Holds a tint, white by default, that MouthOpen passes to the eat expression.
 */
using UnityEngine;

public class ObjectColor : MonoBehaviour
{
	public Color m_Color = Color.white;
}
