/*
 * An item that poses its wearer while worn: m_AnimationName is a StateTypes name such as "Guitar".
 */
public class AnimatingMount : MountRefactor
{
    public string m_AnimationName;

    public override void ApplyMountVisual(JuingongTrigger ct)
    {
        base.ApplyMountVisual(ct);
        ct.m_Parent.SetAnimatorState(m_AnimationName, true);
        ct.m_Parent.SetAnimationCurState(m_AnimationName);
    }

    public override void ResetVisual(JuingongTrigger ct)
    {
        base.ResetVisual(ct);
        ct.m_Parent.SetAnimatorState(m_AnimationName, false);
        ct.m_Parent.SetAnimationCurState("Idle");
    }
}
