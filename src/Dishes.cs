/*
 * Implements an ArmsUpMount whose pose is mirrored for the left hand and which will not mount onto
 * a trigger already holding a dish.
 */
using UnityEngine;

public class Dishes : ArmsUpMount
{
    public override void ApplyMountVisual(JuingongTrigger ct)
    {
        // If the trigger already holds a DishesHolder and this object is not one, nothing is
        // mounted and the colliders stay on.
        if (ct.transform.childCount != 0 && ct.transform.GetChild(0).GetComponent<DishesHolder>() != null && GetComponent<DishesHolder>() == null)
        {
            return;
        }
        // For the left hand with mirroring, the z rotation and the x offset are negated; for
        // example, an offset of (0.2, 0, 0) becomes (-0.2, 0, 0). The right hand and all other
        // cases use the stored pose unchanged.
        if (ct.name == "LeftHand" && m_UseMirroring)
        {
            m_Trigger = ct;
            m_IsMounted = true;
            transform.localEulerAngles = new Vector3(m_Rotation.x, m_Rotation.y, -m_Rotation.z);
            transform.localPosition = new Vector3(m_Position.x * -1, m_Position.y, m_Position.z);
        }
        else if (ct.name == "RightHand" && m_UseMirroring)
        {
            m_Trigger = ct;
            m_IsMounted = true;
            transform.localEulerAngles = m_Rotation;
            transform.localPosition = new Vector3(m_Position.x, m_Position.y, m_Position.z);
        }
        else
        {
            m_Trigger = ct;
            m_IsMounted = true;
            transform.localEulerAngles = m_Rotation;
            transform.localPosition = new Vector3(m_Position.x, m_Position.y, m_Position.z);
        }

        EnableColliders(false);
    }
}
