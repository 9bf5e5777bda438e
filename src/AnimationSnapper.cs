/*
 * A seat that poses the character snapped into it (SitDown, LieOnMat, LieOnParasol, SitDownWood,
 * ...), gives it the seat's emotion (m_EmotionName: "Sleep" for a bed; empty for none) until it is
 * released, and, with m_LockAnimation, keeps animating items off it until then.
 */
using UnityEngine;

public class AnimationSnapper : SnapperHolder
{
    public string m_AnimationName;
    public string m_EmotionName;
    public bool m_LockAnimation;

    public void PlayEmotion(Juingong c)
    {
        c.SetAnimatorState(m_AnimationName, true);
        c.SetAnimationCurState(m_AnimationName);
        if (m_LockAnimation)
            c.m_LockedAnimation = true;
        if (string.IsNullOrEmpty(m_EmotionName))
            return;
        c.SetAnimationCurMotionState(m_EmotionName);
        c.PlayFacialExpression(c.curStateMotionTypes);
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
        if (string.IsNullOrEmpty(m_EmotionName))
            return;
        c.SetAnimationCurMotionState("Neutral");
        c.PlayFacialExpression(ExpressionType.Neutral);
        c.m_SleepParticle.Stop();
    }

    protected override void RemoveSnapDelegate(Snapper go)
    {
        base.RemoveSnapDelegate(go);
        OnReleased(go.gameObject);
    }
}
