/*
 * Turns a pressed object into a spawned instance. The first press leaves a hidden, non-draggable
 * copy at the start position under the same parent. The pressed object then falls under gravity
 * and is registered with the parent's ObjectInstanceLimiter.
 */
using UnityEngine;

public class ObjectInstanceCreator : BaneungMulchae
{
	public bool m_ResetRotation;

	[HideInInspector]
	public bool m_Dublicated;

	protected ObjectInstanceLimiter m_Parent;

	private Vector3 initPos;

	public void Start()
	{
		initPos = base.transform.localPosition;
	}

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		if (!m_Dublicated)
		{
			CreateInstance();
		}
	}

	protected virtual void CreateInstance()
	{
		// The copy is made before m_Dublicated is set, so it keeps false and spawns again when
		// pressed.
		GameObject copy = Object.Instantiate(base.gameObject, base.gameObject.transform.position, base.gameObject.transform.rotation);
		copy.name = base.gameObject.name;
		copy.transform.SetParent(base.gameObject.transform.parent);
		copy.transform.localScale = base.gameObject.transform.localScale;
		copy.transform.localPosition = initPos;
		copy.transform.GetComponent<SpriteRenderer>().enabled = false;
		copy.GetComponent<JungryuckMulchae>().m_IsDraggable = false;
		if (m_ResetRotation)
		{
			base.transform.localRotation = Quaternion.identity;
		}
		if (m_Parent == null)
		{
			m_Parent = base.transform.parent.GetComponent<ObjectInstanceLimiter>();
		}
		m_Parent.AddInstance(base.gameObject);
		m_Dublicated = true;
		EnableOrder(true);
		GetComponent<SpriteRenderer>().enabled = true;
		GetComponent<JungryuckMulchae>().EnableGravity(true);
	}
}
