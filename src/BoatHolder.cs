/*
 * Places objects on the boat by tag. Character and Fishes keep their x and are tweened instantly
 * to a fixed deck height, while FishingRod gets a fixed local pose. Objects with any other tag are
 * left untouched.
 */
using UnityEngine;

public class BoatHolder : SnapperHolder
{
	protected override void MoveToHolder(GameObject g, Vector3 offset = default(Vector3), bool withSound = true)
	{
		if (g.tag == "Character")
		{
			g.transform.SetParent(base.transform);
			g.GetComponent<Onthewater>().OnBoat();
			// This is read after reparenting, so it is the x within the boat's own space.
			float x = g.transform.localPosition.x;
			TweenPosition.Begin(g.transform.gameObject, 0f, new Vector3(x, 1.15f, -0.18f));
		}
		else if (g.tag == "FishingRod")
		{
			g.transform.SetParent(base.transform);
			g.GetComponent<OntheWaterFishingRod>().OnBoat();
			g.transform.localPosition = new Vector3(-3.01f, 1.07f, -0.19f);
			g.transform.localEulerAngles = new Vector3(0f, 0f, -12.5f);
		}
		else if (g.tag == "Fishes")
		{
			Debug.Log("ppppp");
			g.transform.SetParent(base.transform);
			g.GetComponent<Fishes>().OnBoat();
			float x = g.transform.localPosition.x;
			TweenPosition.Begin(g.transform.gameObject, 0f, new Vector3(x, 1.15f, -0.18f));
		}
	}

	protected override void AddSnappEvent(Snapper go)
	{
		// Snapping waits for release, so the base snap and OnSnapped run only when the object is
		// let go.
		go.AddEvent(ActionType.Up, base.gameObject, delegate()
		{
			base.SnapDelegate(go, true);
			base.OnSnapped(go.gameObject);
		}, 3f);
	}
}
