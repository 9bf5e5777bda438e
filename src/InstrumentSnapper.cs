/*
 * Snaps a character to this holder: it plays an emotion, turns off the character's gravity and
 * ordering, moves it to the holder by its offset plus m_MyOffset, and records it as m_SnapObject
 * with this as its parent. A later press on the character restores gravity and ordering, unlocks
 * its animation when m_LockAnimation is set, drops its Up event, calls OnReleased and re-runs
 * OnTriggerEnter2D.
 */
using UnityEngine;

public class InstrumentSnapper : AnimationSnapper 
{
	protected override void Start()
	{
		base.Start ();
	}


    protected override void SnapDelegate(Snapper go, bool withsound = true)
    {
        PlayEmotion(go.GetComponent<Juingong>());

        go.GetComponent<JungryuckMulchae>().EnableGravity(false);
        go.EnableOrder(false);
        m_HoldingObject = true;

        MoveToHolder(go.gameObject, go.m_Offset + m_MyOffset, withsound);

        go.AddEvent(ActionType.Down, gameObject, delegate
        {
            if (this.m_LockAnimation)
            {
                go.GetComponent<Juingong>().m_LockedAnimation = false;
            }
            go.GetComponent<JungryuckMulchae>().EnableGravity(true);
            go.EnableOrder(true);
            m_HoldingObject = false;
            go.RemoveEvent(ActionType.Up, gameObject);
            OnReleased(go.gameObject);
            OnTriggerEnter2D(go.GetComponent<Collider2D>());
        }, 1);

        m_SnapObject = go;
        if (m_SnapObject == null)
            return;

        m_SnapObject.m_Parent = this;
    }

    public override void OnReleased(GameObject g)
    {
        base.OnReleased(g);
    }
}
