/*
 * A burger piece that stacks itself, on release, onto the first BurgerHolder found within 0.5
 * units. The holder's current child count sets the piece's height and depth. The piece then joins
 * the holder's childHolder and turns off its own snapper, ArmsUpMount and collider. It also moves
 * the holder's A sprite above the new top and emits a particle burst.
 */
using UnityEngine;

public class BurgerSnapper : BaneungMulchae
{
	public Vector3 snappedScale;

	public bool changeSprite;

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		if (this.changeSprite)
		{
			base.transform.GetComponent<SpriteRenderer>().enabled = false;
			base.transform.Find("spriteImg").Find("A").gameObject.SetActive(true);
		}
	}

	public override void ActionUp(Vector3 mousePosition)
	{
		base.ActionUp(mousePosition);
		Collider2D[] colliders = Physics2D.OverlapCircleAll(base.transform.position, 0.5f);
		for (int i = 0; i < colliders.Length; i++)
		{
			if (colliders != null && colliders[i].GetComponent<BurgerHolder>() != null)
			{
				float stackHeight = 0f;
				Transform holder = colliders[i].transform;
				// The first piece placed shows the holder's layered sprite in place of its plain
				// one.
				if (!holder.transform.Find("spriteImg").gameObject.activeSelf)
				{
					holder.GetComponent<SpriteRenderer>().enabled = false;
					holder.transform.Find("spriteImg").gameObject.SetActive(true);
				}
				if (holder.GetComponent<BurgerHolder>().isHotdog)
				{
					Debug.Log("dddd");
					// Hotdog layers are 0.07 apart and rise in z. With 2 pieces already present,
					// the new piece goes to y 0.14 plus its ObjectBottom width, and to z 0.15.
					int childCount = holder.GetComponent<BurgerHolder>().childHolder.childCount;
					for (int j = 0; j < childCount; j++)
					{
						stackHeight += 0.07f;
					}
					// Holders on a dish keep their collider, while other holders grow it by 0.4
					// for each piece added.
					if (!holder.GetComponent<BurgerHolder>().isOnDish)
					{
						holder.GetComponent<BurgerHolder>().ColliderReSize();
					}
					base.transform.GetComponent<BurgerSnapper>().enabled = false;
					base.transform.GetComponent<ArmsUpMount>().enabled = false;
					base.transform.GetComponent<BoxCollider2D>().enabled = false;
					base.transform.SetParent(holder.GetComponent<BurgerHolder>().childHolder);
					base.transform.localPosition = new Vector3(0f, stackHeight, 0f);
					base.transform.localScale = Vector3.one * 0.8333f;
					TweenPosition.Begin(base.transform.gameObject, 0f, Vector3.zero + new Vector3(0f, stackHeight + base.transform.GetComponent<ObjectBottom>().m_Width, (childCount + 1) * 0.05f));
					holder.transform.Find("spriteImg").Find("A").localPosition = new Vector3(0f, stackHeight + base.transform.GetComponent<ObjectBottom>().m_Width, (childCount + 1) * 0.1f);
					JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, base.transform.position + new Vector3(0f, 0f, -4f), 2f);
				}
				else
				{
					// Burger layers are 0.25 apart and move toward negative z. With 2 pieces, y is
					// 0.5 plus the width and z is -0.1, and A sits a further 0.25 higher at z
					// -0.15.
					int childCount = holder.GetComponent<BurgerHolder>().childHolder.childCount;
					for (int k = 0; k < childCount; k++)
					{
						stackHeight += 0.25f;
					}
					if (!holder.GetComponent<BurgerHolder>().isOnDish)
					{
						holder.GetComponent<BurgerHolder>().ColliderReSize();
					}
					base.transform.GetComponent<BurgerSnapper>().enabled = false;
					base.transform.GetComponent<ArmsUpMount>().enabled = false;
					base.transform.GetComponent<BoxCollider2D>().enabled = false;
					base.transform.SetParent(holder.GetComponent<BurgerHolder>().childHolder);
					base.transform.localPosition = new Vector3(0f, stackHeight, 0f);
					base.transform.localScale = Vector3.one * 0.8333f;
					TweenPosition.Begin(base.transform.gameObject, 0f, Vector3.zero + new Vector3(0f, stackHeight + base.transform.GetComponent<ObjectBottom>().m_Width, childCount * -0.05f));
					holder.transform.Find("spriteImg").Find("A").localPosition = new Vector3(0f, stackHeight + base.transform.GetComponent<ObjectBottom>().m_Width + 0.25f, (childCount + 1) * -0.05f);
					JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, base.transform.position + new Vector3(0f, 0f, -4f), 2f);
				}
				// Only the first matching holder is used.
				break;
			}
		}
	}
}
