/// <summary>
/// Kinds of input action: press, release, click and hold.
/// </summary>
public enum ActionType
{
    Down = 0,
    Up = 1,
    Click = 2,
    Hold = 3
}
