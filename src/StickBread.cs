/*
 * A draggable bread stick whose sprite switches to butter or chocolate when it is released over a
 * sauce piece.
 */
using UnityEngine;

public class StickBread : BaneungMulchae
{
	public Sprite choco;
	public Sprite butter;

	public void PillingChoco()
	{
		GetComponent<SpriteRenderer>().sprite = choco;
	}

	public void PillingButter()
	{
		GetComponent<SpriteRenderer>().sprite = butter;
	}

	public override void ActionUp(Vector3 mousePosition)
	{
		base.ActionUp(mousePosition);
		// Every collider within 0.25 units counts. If several sauce pieces overlap, each one plays
		// its effect and the last one found sets the sprite.
		Collider2D[] colls = Physics2D.OverlapCircleAll(transform.position, 0.25f);
		for (int i = 0; i < colls.Length; i ++)
		{
			if (colls[i] != null)
			{
				if (colls[i].GetComponent<StickBreadSauce>() != null)
				{
					JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Bang);
					JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, transform.position, 2);
					if (colls[i].GetComponent<StickBreadSauce>().butter)
						PillingButter();
					else
						PillingChoco();
				}
			}
		}
	}
}
