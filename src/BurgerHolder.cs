/*
 * The base of a burger or hotdog stack. BurgerSnapper parents pieces under childHolder, reads
 * isHotdog and isOnDish, and calls ColliderReSize.
 */
using UnityEngine;

public class BurgerHolder : BaneungMulchae
{
	public GameObject cornObject;

	public bool isPink;

	public bool isPicked;

	public Transform childHolder;

	public bool isHotdog;

	public bool isOnDish;

	protected override void Start()
	{
		base.Start();
		this.childHolder = base.transform.Find("childHolder");
	}

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		// isPicked limits the 1.2x enlarge and the rotation reset to the first press.
		if (!this.isPicked)
		{
			this.isPicked = true;
			base.transform.localScale *= 1.2f;
			base.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		}
	}

	public void ColliderReSize()
	{
		BoxCollider2D box = base.transform.GetComponent<BoxCollider2D>();
		// Each call adds 0.4 to the height and recentres the box: a 1x1 box becomes 1x1.4 with a y
		// offset of 0.2.
		box.size = new Vector2(box.size.x, box.size.y + 0.4f);
		box.offset = new Vector2(box.offset.x, box.size.y / 2f - 0.5f);
	}
}
