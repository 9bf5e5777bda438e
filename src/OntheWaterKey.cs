/*
 * Key that opens a treasure box when dropped on it, and sinks while floating.
 */
using UnityEngine;

public class OntheWaterKey : Onthewater
{
	public override void ActionUp(Vector3 mousePosition)
	{
		base.ActionUp(mousePosition);
		// Release casts a ray along +z from the key; a hit TresureBox that can open starts its
		// holder's open coroutine, run on this key.
		Ray ray = new Ray(base.transform.position, new Vector3(0f, 0f, 1f));
		Debug.DrawRay(ray.origin, ray.direction, Color.yellow, 5f);
		RaycastHit2D hit = Physics2D.GetRayIntersection(ray, 1000f);
		if (hit.collider != null && hit.collider.GetComponent<TresureBox>() != null && hit.collider.GetComponent<TresureBox>().IsCanOpen())
		{
			StartCoroutine(hit.collider.GetComponent<TresureBoxHolder>().TresureBoxOpenCo(base.gameObject));
		}
	}

	public override void Update()
	{
		// Sinks toward sinkedPositionY at 1 unit per second with x and z held at releasedPosition;
		// base.Update, including its falling check, is skipped here.
		if (isOnWater && isSinkObject)
		{
			if (onBoat)
			{
				return;
			}
			movingY = Mathf.MoveTowards(base.transform.localPosition.y, sinkedPositionY, Time.deltaTime * 1f);
			base.transform.localPosition = new Vector3(releasedPosition.x, movingY, releasedPosition.z);
		}
		else
		{
			base.Update();
		}
	}
}
