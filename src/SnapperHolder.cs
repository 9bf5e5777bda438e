/*
 * Holds one Snapper at a time, parenting it and tweening it to the holder's centre. When a pressed
 * Snapper with a matching tag or name enters the trigger, a release handler is registered on it;
 * releasing it there runs SnapDelegate, which turns off its gravity and order and links both
 * sides. Leaving the trigger removes the handler and drops the object onto the current floor,
 * unless the holder holds another one. An object preset in m_SnapObject is snapped at Start
 * without sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class SnapperHolder : BaneungMulchae
{
    public Vector3 m_MyOffset;
    public bool m_HoldingObject;
    public string m_SnapName;
    public Snapper m_SnapObject;
    public List<string> m_SnapTags = new List<string>();

    private int m_TriggerEnter;
    private float m_Timer;
    // Use this for initialization
    protected override void Start()
    {
        base.Start();
        if (m_SnapObject != null)
        {
            m_SnapObject.m_InTrigger++;
            SnapDelegate(m_SnapObject, false);
            // This release handler re-snaps the preset object each time it is released, unless
            // m_SnapObject has been cleared.
            m_SnapObject.AddEvent(ActionType.Up, gameObject, delegate
              {
                  if (m_SnapObject == null) return;
                  SnapDelegate(m_SnapObject);
              }, 1.0f);
        }

        GetComponent<Rigidbody2D>().isKinematic = true;
    }

    protected virtual void OnTriggerEnter2D(Collider2D c)
    {
        // A non-empty m_SnapTags list filters by tag. Only when the list is empty is the
        // collider's name compared with m_SnapName.
        if (m_SnapTags.Count > 0)
        {
            if (!m_SnapTags.Contains(c.tag)) return;
        }
        else if (m_SnapName != c.name) return;

        if (m_HoldingObject) return;

        Snapper go = c.GetComponent<Snapper>();
        // Rejects colliders that are not pressed Snappers, are already children, or are this
        // holder's parent or grandparent, so an object cannot snap onto a holder it is carrying.
        if (go == null
            || !go.m_Pressed
            || HasChild(go.transform)
            || transform.parent == c.transform
            || transform.parent.parent == c.transform) return;

        AddSnappEvent(go);
    }

    protected virtual void OnTriggerStay2D(Collider2D c)
    {

    }

    protected virtual void OnTriggerExit2D(Collider2D c)
    {
        if (m_SnapTags.Count > 0)
        {
            if (!m_SnapTags.Contains(c.tag)) return;
        }
        else if (m_SnapName != c.name) return;
        Snapper go = c.GetComponent<Snapper>();
        if (go == null || !go.m_Pressed || (m_HoldingObject && go != m_SnapObject)) return;
        RemoveSnapDelegate(go);
    }

    protected virtual void AddSnappEvent(Snapper go)
    {
        // Registered under this holder's gameObject, the same key RemoveSnapDelegate uses to
        // remove it.
        go.AddEvent(ActionType.Up, gameObject, delegate
        {
            SnapDelegate(go);
            OnSnapped(go.gameObject);

        }, 1.0f);
    }

    public void RemoveSnapHolder(Snapper go)
    {
        RemoveSnapDelegate(go);
    }

    public void DoSnapeDelegate(Snapper go)
    {
        SnapDelegate(go);
    }

    protected virtual void RemoveSnapDelegate(Snapper go)
    {
        JungryuckMulchae jungryuck = go.GetComponent<JungryuckMulchae>();
        go.RemoveEvent(ActionType.Up, gameObject);
        go.RemoveEvent(ActionType.Down, gameObject);

        // A Juingong in the GUI keeps its parent and physics. Everything else is moved onto the
        // floor with order and gravity turned back on.
        if (go.GetComponent<Juingong>())
        {
            if (!go.GetComponent<Juingong>().m_InGUI)
            {
                go.transform.SetParent(JungangJojulja._Instance.m_Camera.m_FloorObjects.transform);
                go.EnableOrder(true);
                jungryuck.EnableGravity(true);
                go.GetComponent<Juingong>().curSnapperHolder = null;
            }
        }
        else
        {
            go.transform.SetParent(JungangJojulja._Instance.m_Camera.m_FloorObjects.transform);
            go.EnableOrder(true);
            jungryuck.EnableGravity(true);
        }

        go.m_Parent = null;
        m_SnapObject = null;
        m_HoldingObject = false;
    }

    protected virtual void SnapDelegate(Snapper go, bool withsound = true)
    {
        go.GetComponent<JungryuckMulchae>().EnableGravity(false);
        go.EnableOrder(false);
        m_HoldingObject = true;
        // The offsets are summed, but the base MoveToHolder ignores them.
        MoveToHolder(go.gameObject, go.m_Offset + m_MyOffset, withsound);
        m_SnapObject = go;
        m_SnapObject.m_Parent = this;

        if (go.GetComponent<Juingong>() != null)
            go.GetComponent<Juingong>().curSnapperHolder = this;

    }

    protected virtual void MoveToHolder(GameObject g, Vector3 offset = default(Vector3), bool withSound = true)
    {
        g.transform.SetParent(transform);

        // The 0.2 s tween moves the object to local zero, shifted slightly toward negative z.
        TweenPosition.Begin(g, 0.2f, Vector3.zero + new Vector3(0f, 0f, -0.05f));
    }

    public virtual void OnSnapped(GameObject g) { }
    public virtual void OnReleased(GameObject g) { }
    bool HasChild(Transform t)
    {
        foreach (Transform c in transform)
        {
            if (c == t) return true;
        }
        return false;
    }
}
