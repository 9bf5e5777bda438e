/*
 * Handles an attachment point on a character where a dragged object of an allowed type can be
 * dropped and mounted. OnTriggerEnter2D adds an Up handler to a pressed mount. Releasing the mount
 * inside the trigger swaps out the current mount of the same type, mounts the new one, and adds a
 * Down handler that releases it again. OnTriggerExit2D removes the pending Up handler. For
 * triggers named Right or Left, Update blends an animator layer toward a weight that depends on
 * distance to an ArmsUpMount target and on whether something is mounted.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Linq;

public class JuingongTrigger : BaneungMulchae
{
    public Juingong m_Parent;
    public MountRefactor m_MountedObject;
    private float m_Timer = 1f;
    public List<MountType> m_AvailableTypes = new List<MountType>();

    public float m_CurrentHandWeight;
    public float m_HandWeightTarget;
    private bool m_HandUp = false;
    /// <summary>
    /// 0 means this trigger is not a hand, and OnEnable and Update then do nothing. Right gives 2
    /// and Left gives 3; the animator layer used is this value plus 2.
    /// </summary>
    [HideInInspector]
    public int m_HandLayer = 0;

    public MountRefactor m_HandTarget;

    protected override void Start()
    {
        base.Start();

        // A mount assigned before start is mounted without an expression and gets a one-shot Down
        // handler that removes itself and then releases the mount.
        if (m_MountedObject != null)
        {
            MountObject(m_MountedObject, false);
            m_MountedObject.AddEvent(ActionType.Down, gameObject, delegate {
                m_MountedObject.RemoveEvent(ActionType.Down, gameObject);
                ReleaseObject(m_MountedObject, false);
            }, 1f);
        }

        // "Right" is checked first, so a name containing both words gets layer 2.
        if (name.Contains("Right"))
        {
            m_HandLayer = 2;
        }
        else
        {
            if (!name.Contains("Left"))
            {
                return;
            }
            m_HandLayer = 3;
        }
    }

    protected virtual void OnTriggerEnter2D(Collider2D c)
    {
        // Ignored while the owning character is pressed or locked, and for colliders that carry a
        // character.
        if (m_Parent.m_Pressed) return;
        if (m_Parent.isLocked) return;
        if (c.GetComponent<Juingong>() != null) return;
        MountRefactor[] mounts = c.GetComponents<MountRefactor>();
        if (mounts != null)
        {
            foreach (MountRefactor mount in mounts)
            {
                if (mount.m_Pressed)
                {
                    if (m_AvailableTypes.Contains(mount.m_Type))
                    {
                        // An ArmsUpMount becomes the hand target even if the locked-animation
                        // check below refuses to mount it.
                        if (mount.GetComponent<ArmsUpMount>())
                        {
                            m_HandTarget = mount;
                        }
                        if (mount.GetComponent<AnimatingMount>() && m_Parent.m_LockedAnimation)
                        {
                            Debug.Log("cant add on locked");
                        }
                        else
                        {
                            mount.AddEvent(ActionType.Up, gameObject, 
                                delegate
                                {
                                    // Only a current mount of the same type is removed, because
                                    // RemoveCurrentMount returns early otherwise.
                                    RemoveCurrentMount(mount, true);
                                    MountObject(mount, true);
                                    mount.AddEvent(ActionType.Down, gameObject,
                                        delegate
                                        {
                                            ReleaseObject(mount, false);
                                        }, 3f);
                                    if (mount.GetComponent<ArmsUpMount>() && transform.Find("Hand"))
                                    {
                                        transform.Find("Hand").GetComponent<SpriteRenderer>().flipY = true;
                                    }
                                }, 1f);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes the pending Up handlers, so releasing a mount after it has left the trigger does not
    /// mount it.
    /// </summary>
    private void OnTriggerExit2D(Collider2D c)
    {
        if (m_Parent.m_Pressed) return;
        if (m_Parent.isLocked) return;
        MountRefactor[] mounts = c.GetComponents<MountRefactor>();
        if (mounts != null)
        {
            foreach (MountRefactor mount in mounts)
            {
                if (mount == null) break;
                mount.RemoveEvent(ActionType.Up, gameObject);
            }
        }
    }

    protected virtual void OnTriggerStay2D(Collider2D c)
    {
    }

    /// <summary>
    /// Does nothing when nothing is mounted or when nextMount has a different type. Otherwise it
    /// detaches the current mount, restores its gravity and ordering, gives it the character's
    /// floor, and unflips the hand sprite unless it is an ArmsUpMount.
    /// </summary>
    public virtual void RemoveCurrentMount(MountRefactor nextMount = null, bool callFromSelf = true)
    {
        if (m_MountedObject == null || (nextMount != null && nextMount.m_Type != m_MountedObject.m_Type)) return;
        MountRefactor current = m_MountedObject;
        current.RemoveEvent(ActionType.Down, gameObject);
        current.EnableGravity(true);
        current.EnableOrder(true);
        current.transform.SetParent(null);
        current.ResetVisual(this);
        current.m_Floor = m_Parent.m_Floor;
        current.ApplyGravity(false);
        TweenMountDown(current.gameObject, Vector3.zero);
        if (!current.GetComponent<ArmsUpMount>() && transform.Find("Hand"))
        {
            transform.Find("Hand").GetComponent<SpriteRenderer>().flipY = false;
        }
    }

    /// <summary>
    /// Turns off ordering and gravity, parents the mount to this trigger, applies the mount visual,
    /// and records the mount. Fishes are also told they are on a boat.
    /// </summary>
    protected virtual void MountObject(MountRefactor mount, bool playExpression = true)
    {
        if (mount == null) return;
        mount.EnableOrder(false);
        mount.SetParent(transform);
        mount.ApplyMountVisual(this);
        mount.EnableGravity(false);
        mount.m_IsMounted = true;
        
        if (mount.transform.GetComponent<Fishes>() != null)
        {
            mount.transform.GetComponent<Fishes>().OnBoat();
        }
        m_MountedObject = mount;
    }

    public void ReleaseObject(MountRefactor mount, bool force = false)
    {
        // Returns unless the object is mounted and can be unmounted, and force skips the second
        // check. The object is reparented under the camera's floor objects.
        if (!mount.m_IsMounted || (!mount.m_CanUnmount && !force)) return;
        
        mount.transform.SetParent(JungangJojulja._Instance.m_Camera.m_FloorObjects.transform);
        mount.m_Floor = m_Parent.m_Floor;
        mount.EnableGravity(true);
        mount.EnableOrder(true);
        mount.ResetVisual(this);
        m_MountedObject = null;
    }

    protected virtual void TweenMountDown(GameObject g, Vector3 offset)
    {
    }

    private void OnEnable()
    {
        if (m_HandLayer == 0)
        {
            return;
        }
        // Reapplies the stored weight when the trigger is enabled again.
        m_Parent.m_Animator.SetLayerWeight(m_HandLayer + 2, m_CurrentHandWeight);
    }

    private void Update()
    {
        if (m_HandLayer == 0)
        {
            return;
        }
        if (m_MountedObject == null)
        {
            if (m_HandTarget != null)
            {
                // Hysteresis: the target is 0.5 within 0.5 units, 0 beyond 0.8 units, and
                // unchanged between the two, so the hand does not flicker at one threshold.
                if (Vector2.Distance(transform.position, m_HandTarget.transform.position) < 0.5f)
                {
                    m_HandWeightTarget = 0.5f;
                }
                if (Vector2.Distance(transform.position, m_HandTarget.transform.position) > 0.8f)
                {
                    m_HandWeightTarget = 0f;
                }
            }
        }
        else if (m_HandTarget != null)
        {
            m_HandWeightTarget = 1f;
        }
        if (m_CurrentHandWeight != m_HandWeightTarget)
        {
            // While a non-idle animation state is active, the hand layer is forced toward 0.
            if (m_Parent.m_AnimationStateName != "Idle" && m_Parent.m_AnimationStateName != string.Empty && m_Parent.m_AnimationStateValue)
            {
                m_HandWeightTarget = 0f;
            }
            // Moves at 3 units of weight per second, so going from 0 to 1 takes about a third of a
            // second.
            m_CurrentHandWeight = Mathf.MoveTowards(m_CurrentHandWeight, m_HandWeightTarget, Time.deltaTime * 3f);
            m_Parent.m_Animator.SetLayerWeight(m_HandLayer + 2, m_CurrentHandWeight);
            if (m_HandWeightTarget > 0f)
                m_Parent.RecalculateAnimator(true);
            else
                m_Parent.RecalculateAnimator();
        }
    }
}
