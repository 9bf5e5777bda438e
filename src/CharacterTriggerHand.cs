/*
 * Lets a character's hand pick up mounts that are dragged onto it, and keeps the body trigger in
 * step when the hand drops what it holds. When a collider enters, a pressed mount of an accepted
 * type gets an Up handler. On release, that handler swaps it in as the held object and registers a
 * Down handler that lets go of it again. A held balloon stops its buoyancy and starts it again
 * once released. RemoveCurrentMount clears the hand and, only when the hand itself called it,
 * clears the body trigger as well.
 */
using UnityEngine;

public class CharacterTriggerHand : JuingongTrigger
{
    /// <summary>
    /// Fetched from m_Parent the first time a mount is removed, then reused.
    /// </summary>
    JuingongTrigger m_BodyTrigger;
    protected override void Start()
    {
        base.Start();
    }
    public override void RemoveCurrentMount(MountRefactor nextMount = null, bool callFromSelf = true)
    {
        // A held dish stays put when the incoming mount is a DishesSnapper, and neither trigger is
        // cleared.
        if (transform.childCount != 0 && transform.GetChild(0).GetComponent<DishesHolder>() != null && nextMount != null && nextMount.transform.GetComponent<DishesSnapper>() != null)
        {
            return;
        }
        base.RemoveCurrentMount(nextMount);

        if(m_BodyTrigger == null)
            m_BodyTrigger = m_Parent.m_BodyTrigger;
        // When the body trigger calls in with callFromSelf false, only the hand is cleared. On the
        // hand's own call the body trigger is cleared and is itself passed false.
        if (!callFromSelf)
            return;
        m_BodyTrigger.RemoveCurrentMount(null,false);
        m_BodyTrigger.m_MountedObject = null;
    }
    protected override void OnTriggerEnter2D(Collider2D c)
    {
        // Nothing can be grabbed while the character itself is being pressed.
        if (m_Parent.m_Pressed)
            return;
        // A character on a boat ignores colliders tagged Fishes.
        if (m_Parent.transform.GetComponent<Onthewater>() != null && c.transform.tag == "Fishes" && m_Parent.transform.GetComponent<Onthewater>().onBoat == true)
        {
            return;
        }
        // A fishing rod touching the hand is marked as not on the character.
        if (c.transform.GetComponent<OntheWaterFishingRod>() != null)
        {
            c.transform.GetComponent<OntheWaterFishingRod>().SetOnCharacter(false);
        }
       
        MountRefactor[] allcolliders = c.GetComponents<MountRefactor>();

        foreach (var target in allcolliders)
        {
            // Only mounts currently held by the pointer, and of a type this hand accepts, are
            // considered.
            if (target.m_Pressed && m_AvailableTypes.Contains(target.m_Type) )
            {
                // The target is stored as m_HandTarget before the lock and sit-down checks, so it
                // is stored even when it is then skipped.
                if(target.GetComponent<ArmsUpMount>())
                {
                    m_HandTarget = target;
                }
                if (target.GetComponent<AnimatingMount>() && m_Parent.m_LockedAnimation)
                {
                    Debug.Log("cant add on locked");
                    continue;
                }
                // Sitting on wood ends the whole scan, not just this target.
                if (m_Parent.transform.GetComponent<Animator>().GetBool("SitDownWood"))
                    return;
                target.AddEvent(ActionType.Up, gameObject, () =>
                {
                    
                    JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Pick);
                    m_Parent.PlayFacialMomentExpression(ExpressionType.Smile);
                    // Passing the target lets the dish check in RemoveCurrentMount keep a dish
                    // when the target is a DishesSnapper.
                    RemoveCurrentMount(target);
                    MountObject(target);
                    target.AddEvent(ActionType.Down, gameObject, () =>
                    {
                        ReleaseObject(target, false);
                        if(target.GetComponent<Balloon>() != null)
                        {
                            target.GetComponent<Balloon>().StartBuoyancy();
                        }
                    }, 3);
                    
                    if (target.GetComponent<Balloon>() != null)
                    {
                        target.GetComponent<Balloon>().StopBuoyancy();
                    }                   
                }, 1);

            }
        }
    }


}
