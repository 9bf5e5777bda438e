/*
 * Models a cup whose child "liquid" is scaled on y as its fill level, by 0.01 per FillUp or
 * FillDown call, while the nested liquid sprite blends toward each color given to ChangeColor;
 * JuiceBottle calls FillUp and ChangeColor every frame it pours.
 */
using UnityEngine;
using System.Collections;
public class JuiceCup : BaneungMulchae
{
	private Transform juice;

	private Color curColor = Color.white;

	public void FillUp()
	{
		if (base.transform.Find("liquid").localScale.y < 1f)
		{
			base.transform.Find("liquid").localScale = new Vector3(1f, base.transform.Find("liquid").localScale.y + 0.01f, 1f);
		}
	}

	public void FillDown()
	{
		if (base.transform.Find("liquid").localScale.y > 0f)
		{
			base.transform.Find("liquid").localScale = new Vector3(1f, base.transform.Find("liquid").localScale.y - 0.01f, 1f);
		}
	}

	public void ChangeColor(Color color)
	{
		// Blends by deltaTime*5 per call, so repeated calls converge on the color instead of
		// jumping to it.
		curColor = Color.Lerp(curColor, color, Time.deltaTime * 5f);
		base.transform.Find("liquid").Find("liquid").GetComponent<SpriteRenderer>().color = curColor;
	}

	public override void ActionUp(Vector3 mousePosition)
	{
		base.ActionUp(mousePosition);
		Ray ray = new Ray(base.transform.position, new Vector3(0f, 0f, 1f));
		Physics2D.GetRayIntersection(ray, 1000f);
	}

	private IEnumerator FillUpCo()
	{
		TweenScale.Begin(base.transform.Find("liquid").gameObject, 0.2f, new Vector3(1f, 1f, 1f));
		yield return null;
	}
}
