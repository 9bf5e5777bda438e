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
		Collider2D[] array = Physics2D.OverlapCircleAll(base.transform.position, 0.5f);
		for (int i = 0; i < array.Length; i++)
		{
			if (array != null && array[i].GetComponent<BurgerHolder>() != null)
			{
				float num = 0f;
				Transform transform = array[i].transform;
				if (!transform.transform.Find("spriteImg").gameObject.activeSelf)
				{
					transform.GetComponent<SpriteRenderer>().enabled = false;
					transform.transform.Find("spriteImg").gameObject.SetActive(true);
				}
				if (transform.GetComponent<BurgerHolder>().isHotdog)
				{
					Debug.Log("dddd");
					int childCount = transform.GetComponent<BurgerHolder>().childHolder.childCount;
					for (int j = 0; j < childCount; j++)
					{
						num += 0.07f;
					}
					if (!transform.GetComponent<BurgerHolder>().isOnDish)
					{
						transform.GetComponent<BurgerHolder>().ColliderReSize();
					}
					base.transform.GetComponent<BurgerSnapper>().enabled = false;
					base.transform.GetComponent<ArmsUpMount>().enabled = false;
					base.transform.GetComponent<BoxCollider2D>().enabled = false;
					base.transform.SetParent(transform.GetComponent<BurgerHolder>().childHolder);
					base.transform.localPosition = new Vector3(0f, num, 0f);
					base.transform.localScale = Vector3.one * 0.8333f;
					TweenPosition tweenPosition = TweenPosition.Begin(base.transform.gameObject, 0f, Vector3.zero + new Vector3(0f, num + base.transform.GetComponent<ObjectBottom>().m_Width, (float)(childCount + 1) * 0.05f));
					transform.transform.Find("spriteImg").Find("A").localPosition = new Vector3(0f, num + base.transform.GetComponent<ObjectBottom>().m_Width, (float)(childCount + 1) * 0.1f);
					JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, base.transform.position + new Vector3(0f, 0f, -4f), 2f);
				}
				else
				{
					int childCount2 = transform.GetComponent<BurgerHolder>().childHolder.childCount;
					for (int k = 0; k < childCount2; k++)
					{
						num += 0.25f;
					}
					if (!transform.GetComponent<BurgerHolder>().isOnDish)
					{
						transform.GetComponent<BurgerHolder>().ColliderReSize();
					}
					base.transform.GetComponent<BurgerSnapper>().enabled = false;
					base.transform.GetComponent<ArmsUpMount>().enabled = false;
					base.transform.GetComponent<BoxCollider2D>().enabled = false;
					base.transform.SetParent(transform.GetComponent<BurgerHolder>().childHolder);
					base.transform.localPosition = new Vector3(0f, num, 0f);
					base.transform.localScale = Vector3.one * 0.8333f;
					TweenPosition tweenPosition2 = TweenPosition.Begin(base.transform.gameObject, 0f, Vector3.zero + new Vector3(0f, num + base.transform.GetComponent<ObjectBottom>().m_Width, (float)childCount2 * -0.05f));
					transform.transform.Find("spriteImg").Find("A").localPosition = new Vector3(0f, num + base.transform.GetComponent<ObjectBottom>().m_Width + 0.25f, (float)(childCount2 + 1) * -0.05f);
					JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, base.transform.position + new Vector3(0f, 0f, -4f), 2f);
				}
				break;
			}
		}
	}
}
