/*
 * Makes a BaneungMulchae follow the pointer while dragged. Press stores the offset from the
 * pointer's world point to the object, so the object does not jump. Each drag frame puts it at the
 * pointer minus that offset, optionally ordered through GetOrderedPosition in the Selected layer.
 * Release clears the offset and reorders it to Idle when m_CanOrder is set. With m_CanDrag off,
 * all three steps are skipped.
 */
using UnityEngine;

/// <summary>
/// Draggable mulchae
/// </summary>
public class EdongMulchae : BaneungMulchae
{
    public bool m_LockPickPosition = false;

    [HideInInspector]
    public bool m_IsDraggable;
    public Vector3 m_StartDragOffset;

    public bool m_CanBeHolding = true;
    public bool m_CanDrag = true;
    public bool m_CanOrderWhileDragging = true;

    public Vector3 m_PickOffset = new Vector3(0, 0.2f, 0);

    public override void ActionDown(UnityEngine.Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);

        if (m_CanDrag == false)
            return;

        m_IsDraggable = true;
        // For example, with the pointer at world (2,1) and the object at (1.5,1), the offset is
        // (0.5,0); dragging to (3,1) puts the object at (2.5,1).
        m_StartDragOffset = UnityEngine.Camera.main.ScreenToWorldPoint(mousePosition) - transform.position;


    }

    public override void ActionUp(UnityEngine.Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);

        if (m_CanDrag == false)
            return;

        m_IsDraggable = false;
        
        if (m_CanOrder)
        {
            OrderObject(ZLayer.Idle);
        }
        m_StartDragOffset = Vector3.zero;
    }

    public override void ActionStay(UnityEngine.Vector3 mousePosition)
    {
        // The base ActionStay is not called; only the movement runs.
        ProcessMovement(mousePosition);
    }

    /// <summary>
    /// With m_LockPickPosition set, the drag offset is added; otherwise m_PickOffset, which is 0.2
    /// up by default.
    /// </summary>
    public virtual void ApplyDownOffset()
    {
        if (m_LockPickPosition)
        {
            transform.position += m_StartDragOffset;
        }
        else
        {
            transform.position += m_PickOffset;
        }
    }

    protected virtual void ProcessMovement(UnityEngine.Vector3 mousePosition)
    {
        if (m_CanDrag == false)
            return;

        Vector3 newPosition = Camera.main.ScreenToWorldPoint(mousePosition) - m_StartDragOffset;
        Debug.DrawLine(newPosition, newPosition + Vector3.up, Color.blue);
        if (m_CanOrderWhileDragging)
        {
            Vector3 orderedPosition = GetOrderedPosition(newPosition, ZLayer.Selected, m_Floor);
            // z is set to -17 whatever the ordering returned.
            orderedPosition.z = -17;

            transform.position = orderedPosition;
        }
        else
        {
            transform.position = newPosition;
        }
    }
}
