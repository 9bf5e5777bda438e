/*
 * Fishing rod that rides the boat and hooks fish. While on the boat and empty, each frame casts a
 * ray along +z from the fishingRodLineBott child and attaches the first catchable Fishes it hits
 * to that anchor. Grabbing the hooked fish moves it to the floor objects and frees the rod half a
 * second later. Off the boat the rod only pins its z depth.
 */
using System.Collections;
using UnityEngine;

public class OntheWaterFishingRod : Onthewater
{
	private Animator anim;

	private Transform anchor;

	private bool isOnCharacter;

	private bool isEmpty = true;

	/// <summary>
	/// Replaces the base Start entirely, so the rod begins on the boat without the base's initial
	/// ActionUp or water mask setup.
	/// </summary>
	public override void Start()
	{
		anim = GetComponent<Animator>();
		spRenderers = GetComponentsInChildren<SpriteRenderer>();
		onBoat = true;
		anchor = base.transform.Find("fishingRodLineBott");
	}

	public override void OnBoat()
	{
		onBoat = true;
		isOnWater = false;
		SetThresholdLen(-100f);
		anim.Play("Idle");
	}

	public void RewindLine()
	{
	}

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		anim.Play("OffBoat");
		base.transform.SetParent(JungangJojulja._Instance.m_Camera.m_FloorObjects.transform);
	}

	public void SetOnCharacter(bool inputBool)
	{
		isOnCharacter = inputBool;
	}

	public virtual void Update()
	{
		base.Update();
		if (!onBoat)
		{
			// When both flags are set, the water depth of -2 wins over the character depth of 0
			// because it is applied last.
			if (isOnCharacter)
			{
				base.transform.localPosition = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y, 0f);
			}
			if (isOnWater)
			{
				base.transform.localPosition = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y, -2f);
			}
			return;
		}
		if (!isEmpty)
		{
			return;
		}
		Ray ray = new Ray(anchor.position, new Vector3(0f, 0f, 1f));
		RaycastHit2D hit = Physics2D.GetRayIntersection(ray, 1000f);
		if (hit.collider != null && hit.collider.GetComponent<Fishes>() != null)
		{
			if (!hit.collider.GetComponent<Fishes>().isCanCatched)
			{
				return;
			}
			hit.collider.GetComponent<Fishes>().OnBoat();
			hit.collider.GetComponent<Fishes>().SetDirectionRight();
			hit.collider.transform.SetParent(anchor);
			hit.collider.transform.localPosition = hit.collider.GetComponent<Fishes>().fishingRodPosition;
			hit.collider.transform.localEulerAngles = hit.collider.GetComponent<Fishes>().fishingRodRotation;
			isEmpty = false;
			// The Down callback is keyed to the rod; isEmpty stays false for 0.5 s after the grab,
			// so scanning resumes only then.
			hit.collider.GetComponent<ArmsUpMount>().AddEvent(ActionType.Down, base.gameObject, delegate
			{
				hit.collider.GetComponent<Fishes>().SetDirectionLeft();
				hit.collider.transform.SetParent(JungangJojulja._Instance.m_Camera.m_FloorObjects.transform);
				StartCoroutine(DelayEmptyTrueCo());
			}, 3f);
		}
	}

	private IEnumerator DelayEmptyTrueCo()
	{
		yield return new WaitForSeconds(0.5f);
		isEmpty = true;
		yield return 0;
	}
}
