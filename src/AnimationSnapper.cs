/*
 * A seat that poses the character snapped into it (SitDown, LieOnMat, LieOnParasol, SitDownWood,
 * ...) and, with m_LockAnimation, keeps animating items off it until it is released.
 */
using UnityEngine;

public class AnimationSnapper : SnapperHolder
{
    public string m_AnimationName;
    public bool m_LockAnimation;

    public void PlayEmotion(Juingong c)
    {
        c.SetAnimatorState(m_AnimationName, true);
        c.SetAnimationCurState(m_AnimationName);
        if (m_LockAnimation)
            c.m_LockedAnimation = true;
    }

    protected override void SnapDelegate(Snapper go, bool withsound = true)
    {
        PlayEmotion(go.GetComponent<Juingong>());
        base.SnapDelegate(go, withsound);
    }

    public override void OnReleased(GameObject g)
    {
        Juingong c = g.GetComponent<Juingong>();
        c.SetAnimatorState(m_AnimationName, false);
        c.SetAnimationCurState("Idle");
        c.m_LockedAnimation = false;
    }

    protected override void RemoveSnapDelegate(Snapper go)
    {
        base.RemoveSnapDelegate(go);
        OnReleased(go.gameObject);
    }
}
