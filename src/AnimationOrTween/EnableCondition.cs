/*
 * Whether playing first enables a disabled object, does nothing, or ignores its disabled state.
 */
namespace AnimationOrTween
{
    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2
    }
}
