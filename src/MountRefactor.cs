/*
 * What a character can wear or hold: a JuingongTrigger of its MountType parents it and places it
 * at m_Position and m_Rotation (mirrored on the left hand with m_UseMirroring).
 */
using UnityEngine;

public class MountRefactor : JungryuckMulchae
{
    public MountType m_Type;
    public bool m_IsMounted;
    public bool m_CanUnmount = true;
    public bool m_UseMirroring;
    public Vector3 m_Position;
    public Vector3 m_Rotation;
    public JuingongTrigger m_Trigger;
    public bool m_UseManualInitScale;
    public Vector3 m_ManualInitScale;

    /// <summary>
    /// Set from localScale in Start; ResetVisual restores it unless m_UseManualInitScale picks
    /// m_ManualInitScale instead.
    /// </summary>
    Vector3 m_InitScale;

    protected override void Start()
    {
        base.Start();
        m_InitScale = transform.localScale;
    }

    public void SetParent(Transform parent)
    {
        transform.SetParent(parent);
    }

    /// <summary>
    /// Writes only local position and rotation, so they are measured from whatever parent the
    /// object has at that moment; SetParent to the trigger's transform has to come first.
    /// </summary>
    public virtual void ApplyMountVisual(JuingongTrigger ct)
    {
        m_Trigger = ct;
        m_IsMounted = true;
        // Mirroring needs a trigger named exactly "LeftHand". The x of the position and the z of
        // the rotation then flip sign, so m_Position (0.3, 0.1, 0) becomes (-0.3, 0.1, 0).
        if (ct.name == "LeftHand" && m_UseMirroring)
        {
            transform.localEulerAngles = new Vector3(m_Rotation.x, m_Rotation.y, -m_Rotation.z);
            transform.localPosition = new Vector3(m_Position.x * -1, m_Position.y, m_Position.z);
        }
        else
        {
            transform.localEulerAngles = m_Rotation;
            transform.localPosition = m_Position;
        }
    }

    public virtual void ResetVisual(JuingongTrigger ct)
    {
        // Rotation and scale go back to their starting values, but the parent and the local
        // position stay as they are.
        m_IsMounted = false;
        m_Trigger = null;
        transform.localRotation = Quaternion.identity;
        transform.localScale = m_UseManualInitScale ? m_ManualInitScale : m_InitScale;
        EnableColliders(true);
    }

    public void EnableColliders(bool value)
    {
        foreach (Collider2D c in GetComponents<Collider2D>())
        {
            c.enabled = value;
        }
    }
}
