/*
 * A cup that swaps its plain sprite for child A on the first press, and swaps A for child B when
 * EatFinished is called.
 */
using UnityEngine;

public class BurgerCup : BaneungMulchae
{
	public Vector3 snappedScale;

	public bool changeSprite;

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		// The enabled check makes the swap happen only once.
		if (base.transform.GetComponent<SpriteRenderer>().enabled)
		{
			base.transform.GetComponent<SpriteRenderer>().enabled = false;
			base.transform.Find("spriteImg").Find("A").gameObject.SetActive(true);
		}
	}

	public void EatFinished()
	{
		base.transform.Find("spriteImg").Find("A").gameObject.SetActive(false);
		base.transform.Find("spriteImg").Find("B").gameObject.SetActive(true);
	}
}
