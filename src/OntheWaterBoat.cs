/*
 * Same dragging splash as the board, placed just above and in front of waterSpritePosition. On
 * later presses it plays only while the boat is below world height 2.5, the height Onthewater uses
 * for its falling check.
 */
using UnityEngine;

public class OntheWaterBoat : Onthewater
{
	private ParticleSystem draggingPtc;

	public float draggingSplashScale;

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		if (!isOnWater)
		{
			return;
		}
		// The first press plays the splash whatever the height.
		if (draggingPtc == null)
		{
			GameObject splash = Object.Instantiate(Singleton<BGHelper>.Instance.DragingWaterSplashPtc, base.transform);
			draggingPtc = splash.GetComponent<ParticleSystem>();
			draggingPtc.transform.localPosition = waterSpritePosition + new Vector3(0f, 0.05f, -1f);
			draggingPtc.transform.localScale = Vector3.one * draggingSplashScale;
			draggingPtc.Play();
		}
		else if (base.transform.position.y < 2.5f)
		{
			draggingPtc.Play();
		}
		else
		{
			draggingPtc.Stop();
		}
	}

	public override void ActionStay(Vector3 mousePosition)
	{
		base.ActionStay(mousePosition);
	}

	public override void ActionUp(Vector3 mousePosition)
	{
		base.ActionUp(mousePosition);
		if (draggingPtc != null)
		{
			draggingPtc.Stop();
		}
	}
}
