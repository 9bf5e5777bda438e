/*
 * An object that reacts to touch. IpryuckJojulja calls ActionDown, ActionStay and ActionUp on each
 * of these components of the touched object. Other objects register extra events for its next
 * press or release, each under their own GameObject; only the closest one runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaneungMulchae : SunserMulchae
{
    public bool m_Pressed;
    /// <summary>
    /// Keyed by the GameObject that registered the event, so each object has at most one event of
    /// each kind; AddEvent with the same key replaces it.
    /// </summary>
    public Dictionary<GameObject, ActionAndDistance> m_ExtraDownEvent = new Dictionary<GameObject, ActionAndDistance>();
    public Dictionary<GameObject, ActionAndDistance> m_ExtraUpEvent = new Dictionary<GameObject, ActionAndDistance>();
    /// <summary>
    /// Kept to tell a click from a drag on release.
    /// </summary>
    Vector3 m_DownPosition;

    public virtual void ActionDown(Vector3 mousePosition)
    {
        m_Pressed = true;
        m_DownPosition = mousePosition;
        // A down event is used once.
        GetClosestEvent(ref m_ExtraDownEvent, true, true);
    }

    public virtual void ActionStay(Vector3 mousePosition)
    {
    }

    public virtual void ActionUp(Vector3 mousePosition)
    {
        m_Pressed = false;
        JungryuckMulchae jungryuck = GetComponent<JungryuckMulchae>();
        // Up events are dropped after each release unless the object has a JungryuckMulchae with
        // m_AutoDestructExtraEvent off; then they stay for later releases.
        GetClosestEvent(ref m_ExtraUpEvent, true, jungryuck == null || jungryuck.m_AutoDestructExtraEvent);
        // Unity's Vector3 == allows only a tiny difference, so any move between press and release
        // means no click; Program's down then up at one point does click.
        if (mousePosition == m_DownPosition)
            ActionClick(mousePosition);
    }

    public virtual void ActionClick(Vector3 mousePosition)
    {
    }

    public void AddEvent(ActionType type, GameObject key, ActionDelegate action, float distance)
    {
        ActionAndDistance e = new ActionAndDistance { m_Action = action, m_Distance = distance };
        if (type == ActionType.Down)
            m_ExtraDownEvent[key] = e;
        else if (type == ActionType.Up)
            m_ExtraUpEvent[key] = e;
    }

    public void RemoveEvent(ActionType type, GameObject key)
    {
        if (type == ActionType.Down)
            m_ExtraDownEvent.Remove(key);
        else if (type == ActionType.Up)
            m_ExtraUpEvent.Remove(key);
    }

    public void RemoveAllEvents()
    {
        m_ExtraDownEvent.Clear();
        m_ExtraUpEvent.Clear();
    }

    public ActionDelegate GetClosestEvent(ref Dictionary<GameObject, ActionAndDistance> events, bool execute, bool clear)
    {
        ActionDelegate closest = null;
        // The smallest distance wins; on a tie the first one met is kept, and keys already
        // destroyed, which compare equal to null, are skipped.
        float distance = float.PositiveInfinity;
        foreach (KeyValuePair<GameObject, ActionAndDistance> e in events)
        {
            if (e.Key != null && e.Value.m_Distance < distance)
            {
                closest = e.Value.m_Action;
                distance = e.Value.m_Distance;
            }
        }
        // Cleared before the chosen action runs, so events that action registers are kept.
        if (clear)
            events.Clear();
        if (execute && closest != null)
            closest();
        // Returned whether run or not, null when no live entry exists.
        return closest;
    }
}
