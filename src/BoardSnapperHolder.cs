/*
 * Seats a snapped object on the board. After the base move, an optional Onthewater hook runs, the
 * Juingong animator enters Board, and the object is tweened instantly to a fixed local spot. The
 * object must carry a Juingong component.
 */
using UnityEngine;

public class BoardSnapperHolder : SnapperHolder
{
	protected override void MoveToHolder(GameObject g, Vector3 offset = default(Vector3), bool withSound = true)
	{
		base.MoveToHolder(g, offset, true);
		if (g.GetComponent<Onthewater>() != null)
		{
			g.GetComponent<Onthewater>().OnBoard();
		}
		g.GetComponent<Juingong>().SetAnimatorState("Board", true);
		g.GetComponent<Juingong>().SetAnimationCurState("Board");
		TweenPosition.Begin(g.transform.gameObject, 0f, new Vector3(-1.82f, -0.19f, 0.85f));
	}

	protected override void SnapDelegate(Snapper go, bool withsound = true)
	{
		base.SnapDelegate(go, true);
		// Pressing the object takes it off the board: it is reparented to the character init
		// holder and its animation goes back to Idle.
		go.AddEvent(ActionType.Down, base.gameObject, delegate()
		{
			go.transform.SetParent(JungangJojulja._Instance.CharInitHolder);
			go.GetComponent<Juingong>().SetAnimatorState("Board", false);
			go.GetComponent<Juingong>().SetAnimationCurState("Idle");
		}, 1f);
	}
}
