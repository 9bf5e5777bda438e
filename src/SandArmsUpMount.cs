/*
 * A stackable sand piece. When it is picked up while parented to another ArmsUpMount, it detaches
 * onto the current floor object and can restore its manual scale.
 */
using UnityEngine;

public class SandArmsUpMount : ArmsUpMount
{
    bool isOnParent;
    bool isOnSandHolder;
    
    // Use this for initialization
    protected override void Start()
    {
        
        base.Start();
    }

    /// <summary>
    /// Records contact with a SandCastleHolder in isOnSandHolder.
    /// </summary>
    protected virtual void OnTriggerEnter2D(Collider2D c)
    {
        if ((c.GetComponent<SandCastleHolder>() != null))
        {

            isOnSandHolder = true;
        }
    }
    
    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);

        if (transform.parent.GetComponent<ArmsUpMount>() != null)
        {
            isOnParent = true;
        }

        // Reparenting to m_FloorObjects lets a piece lifted off a stack move on its own, apart
        // from the piece below it.
        if (isOnParent)
        {
            transform.SetParent(JungangJojulja._Instance.m_Camera.m_FloorObjects.transform);
            if (m_UseManualInitScale)
            {
                transform.localScale = m_ManualInitScale;
            }
            isOnParent = false;
        }
    }

    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);
    }
}
