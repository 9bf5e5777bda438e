/*
 * An object that can snap into a SnapperHolder, which records itself in m_Parent.
 */
using UnityEngine;

public class Snapper : BaneungMulchae
{
    public SnapperHolder m_Parent;
    public Vector3 m_Offset;
    public int m_InTriggerCount;

    public int m_InTrigger
    {
        get
        {
            return m_InTriggerCount;
        }
        // Clamping stops extra decrements from pushing the trigger count below zero.
        set { m_InTriggerCount = Mathf.Clamp(value, 0, int.MaxValue); }
    }

    protected override void Start()
    {
        GetComponent<JungryuckMulchae>().m_AutoDestructExtraEvent = false;
        base.Start();
    }
}
