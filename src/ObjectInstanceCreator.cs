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
		GameObject gameObject = Object.Instantiate(base.gameObject, base.gameObject.transform.position, base.gameObject.transform.rotation);
		gameObject.name = base.gameObject.name;
		gameObject.transform.SetParent(base.gameObject.transform.parent);
		gameObject.transform.localScale = base.gameObject.transform.localScale;
		gameObject.transform.localPosition = initPos;
		gameObject.transform.GetComponent<SpriteRenderer>().enabled = false;
		gameObject.GetComponent<JungryuckMulchae>().m_IsDraggable = false;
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
