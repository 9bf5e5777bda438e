/*
 * Lets a held bottle pour into a JuiceCup. While held, it casts a ray along +z from just above
 * itself. When the ray hits a cup, the bottle tilts toward 40 degrees, fills and tints the cup,
 * and lowers its own liquid level. Update eases the tilt back once the bottle is released and
 * passes the liquid height to the shader.
 */
using UnityEngine;
using System.Collections;
public class JuiceBottle : BaneungMulchae
{
	private bool isOnCup;

	private bool isStaying;

	private float subtOffset;

	public Color liquidColor;

	public override void ActionUp(Vector3 mousePosition)
	{
		isStaying = false;
		base.ActionUp(mousePosition);
	}

	public override void ActionStay(Vector3 mousePosition)
	{
		isStaying = true;
		base.ActionStay(mousePosition);
		Ray ray = new Ray(base.transform.position + new Vector3(0f, 0.1f, 0f), new Vector3(0f, 0f, 1f));
		RaycastHit2D intersection = Physics2D.GetRayIntersection(ray, 1000f);
		if (intersection.collider != null && intersection.collider.GetComponent<JuiceCup>() != null)
		{
			// isOnCup still holds last frame's result here, so the pouring sound plays only when
			// the bottle first reaches a cup.
			if (!isOnCup)
			{
				JungangJojulja._Instance.m_Sounds.PlayOneShot(global::SoriJongryu.WaterPouring);
			}
			isOnCup = true;
			intersection.collider.GetComponent<JuiceCup>().FillUp();
			intersection.collider.GetComponent<JuiceCup>().ChangeColor(liquidColor);
			// Grows by 0.001 per pouring frame and is never reset, so 100 frames of pouring lower
			// the liquid by 0.1 units.
			subtOffset += 0.001f;
		}
		else
		{
			isOnCup = false;
		}
		base.transform.localEulerAngles = Vector3.Lerp(base.transform.localEulerAngles, new Vector3(base.transform.localEulerAngles.x, base.transform.localEulerAngles.y, isOnCup ? 40f : 0f), Time.deltaTime * 5f);
	}

	public virtual void Update()
	{
		if (!isStaying)
		{
			base.transform.localEulerAngles = Vector3.Lerp(base.transform.localEulerAngles, new Vector3(base.transform.localEulerAngles.x, base.transform.localEulerAngles.y, 0f), Time.deltaTime * 5f);
		}
		MaterialPropertyBlock materialPropertyBlock = new MaterialPropertyBlock();
		base.transform.Find("juiceLiquid").GetComponent<SpriteRenderer>().GetPropertyBlock(materialPropertyBlock);
		materialPropertyBlock.SetFloat("_worldY", base.transform.position.y - subtOffset);
		base.transform.Find("juiceLiquid").GetComponent<SpriteRenderer>().SetPropertyBlock(materialPropertyBlock);
	}

	private IEnumerator FillUpCo()
	{
		yield return null;
	}
}
