/*
 * Drives a character's mouth as a trigger zone for dragged food and drink. Entering with a
 * draggable Food or Coffee object sets a facial expression. For solid food it also registers a
 * release callback, so that letting go inside the zone eats the food. Staying drains cups, and
 * exiting removes the callback and clears m_Food, m_HadFood and soundOn, which all three trigger
 * handlers share.
 */
using UnityEngine;

public class MouthOpen : BaneungMulchae
{
	private float m_Timer;

	private bool m_HadFood;

	private GameObject m_Food;

	private bool m_Down;

	public Juingong m_Character;

	public bool soundOn;

	protected override void Start()
	{
		base.Start();
		// When no character is assigned, it is taken from the fifth ancestor, so the mouth must
		// sit exactly five levels below the Juingong object.
		if (!(m_Character != null))
		{
			m_Character = (Juingong)base.transform.parent.parent.parent.parent.parent.GetComponent(typeof(Juingong));
		}
	}

	private void OnTriggerEnter2D(Collider2D c)
	{
		if (m_Character.isLocked)
		{
			return;
		}
		if (c.CompareTag("Food") || c.CompareTag("Coffee"))
		{
			EdongMulchae eo = c.GetComponent<EdongMulchae>();
			ObjectColor objectColor = c.GetComponent<ObjectColor>();
			// This is the fallback tint for the eat expression when the food has no ObjectColor,
			// and the release callbacks below capture it.
			Color color = new Color(0.4941176f, 0.4117647f, 0.1411765f);
			if (objectColor != null)
			{
				color = objectColor.m_Color;
			}
			if (!eo.m_IsDraggable)
			{
				return;
			}
			// Refused food only makes the face mad, and only while no sound is playing; no
			// callback is registered, so dropping it here does nothing.
			if (eo.GetComponent<CanEatFood>() != null && !eo.GetComponent<CanEatFood>().CanEat(m_Character))
			{
				if (!m_Character.IsPlayingSound())
				{
					m_Character.PlayFacialExpressionFast(ExpressionType.Mad, default(Color));
				}
			}
			else if (eo.GetComponent<JuiceCup>())
			{
				m_Character.PlayFacialExpressionFast(ExpressionType.Open, default(Color));
				m_HadFood = true;
			}
			else if (eo.GetComponent<CoffeeCup>())
			{
				m_Character.PlayFacialExpressionFast(ExpressionType.Open, default(Color));
				m_HadFood = true;
			}
			else if (eo.GetComponent<DishesHolder>())
			{
				m_Character.PlayFacialExpressionFast(ExpressionType.Open, default(Color));
				// Releasing the dish here plays the eat sound, freezes it and tweens it over 0.4 s
				// to its pickedPos, showing the eat expression on arrival; EatFinished runs at
				// release, before the tween ends.
				eo.AddEvent(ActionType.Up, base.gameObject, delegate
				{
					JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.EatA);
					m_HadFood = false;
					m_Food = null;
					eo.GetComponent<JungryuckMulchae>().EnableGravity(false);
					TweenPosition tween = TweenPosition.Begin(eo.gameObject, 0.4f, eo.GetComponent<DishesHolder>().pickedPos);
					EventDelegate.Set(tween.onFinished, delegate
					{
						m_Character.PlayFacialExpressionFast(ExpressionType.Eat, color);
					});
					eo.GetComponent<DishesHolder>().EatFinished();
				}, 1f);
				m_Food = c.gameObject;
				m_HadFood = true;
			}
			else
			{
				m_Character.PlayFacialExpressionFast(ExpressionType.Open, default(Color));
				// Plain food is parented under the mouth, tweened to its local origin and
				// destroyed as the eat expression starts.
				eo.AddEvent(ActionType.Up, base.gameObject, delegate
				{
					JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.EatB);
					m_HadFood = false;
					m_Food = null;
					eo.GetComponent<JungryuckMulchae>().EnableGravity(false);
					eo.transform.SetParent(transform);
					TweenPosition tween = TweenPosition.Begin(eo.gameObject, 0.4f, Vector3.zero);
					EventDelegate.Set(tween.onFinished, delegate
					{
						m_Character.PlayFacialExpressionFast(ExpressionType.Eat, color);
						Object.Destroy(eo.gameObject);
					});
				}, 1f);
				m_Food = c.gameObject;
				m_HadFood = true;
			}
		}
	}

	private void OnTriggerStay2D(Collider2D c)
	{
	if (c.gameObject.tag != "Food" && c.gameObject.tag != "Coffee")
	{
	    return;
	}
	if (m_Character.isLocked)
	{
	    return;
	}
	// Cups drain on every stay callback; the drink sound plays once until OnTriggerExit2D clears
	// soundOn.
	if (c.GetComponent<JuiceCup>() != null)
	{
	    if (c.GetComponent<JuiceCup>())
	    {
		c.GetComponent<JuiceCup>().FillDown();
		if (!soundOn)
		{
		    JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Drink);
		    soundOn = true;
		}
	    }
	    return;
	}
	if (c.GetComponent<CoffeeCup>() != null)
	{
	    if (c.GetComponent<CoffeeCup>())
	    {
		c.GetComponent<CoffeeCup>().DrinkCoffee();
		if (!soundOn)
		{
		    JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Drink);
		    soundOn = true;
		}
	    }
	    return;
	}
	if (m_Food == null)
	{
	    m_Character.PlayFacialExpressionFast(ExpressionType.Neutral, default(Color));
	    m_HadFood = false;
	}
	else if (!m_Food.GetComponent<BaneungMulchae>().m_Pressed)
	{
	    m_Character.PlayFacialExpressionFast(ExpressionType.Neutral, default(Color));
	    m_HadFood = false;
	}
    }

	private void OnTriggerExit2D(Collider2D c)
	{
		if (!c.CompareTag("Food") && !c.CompareTag("Coffee"))
		{
			return;
		}
		soundOn = false;
		EdongMulchae eo = c.GetComponent<EdongMulchae>();
		// Removing the Up callback keyed to this mouth means dropping the food after it has left
		// no longer eats it.
		if (eo.m_IsDraggable)
		{
			eo.RemoveEvent(ActionType.Up, base.gameObject);
			m_Character.StopSound();
			m_Character.PlayFacialExpressionFast(ExpressionType.Neutral, default(Color));
		}
		if (m_Food != null)
		{
			m_Character.PlayFacialExpressionFast(ExpressionType.Neutral, default(Color));
		}
		m_Food = null;
		m_HadFood = false;
	}
}
