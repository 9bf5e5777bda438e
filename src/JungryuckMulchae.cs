/*
 * A draggable object under gravity: released, it falls onto the ground below it.
 */
using UnityEngine;

public class JungryuckMulchae : EdongMulchae
{
    public bool m_UseGravity = true;
    public bool m_AutoDestructExtraEvent = true;

    public void EnableGravity(bool value)
    {
        JungryuckMulchae[] mulchaes = gameObject.GetComponents<JungryuckMulchae>();
        foreach (JungryuckMulchae mulchae in mulchaes)
        {
            mulchae.m_UseGravity = value;
        }
        m_UseGravity = value;
        if (!value)
            JungangJojulja._Instance.m_Gravity.HitGround(this);
    }

    public virtual void ApplyGravity(bool withsound = true)
    {
        JungangJojulja._Instance.m_Gravity.ApplyGravity(this, withsound, default(Vector3), null);
    }

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        JungangJojulja._Instance.m_Gravity.HitGround(this);
    }

    public override void ActionUp(Vector3 mousePosition)
    {
        // The events run first: one may mount or snap this object and turn its gravity off.
        base.ActionUp(mousePosition);
        if (m_UseGravity)
            ApplyGravity();
    }
}
