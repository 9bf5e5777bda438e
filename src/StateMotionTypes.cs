/// <summary>
/// Character motion states; Idle is 4 here but 8 in ExpressionType.
/// </summary>
public enum StateMotionTypes
{
    Eat = 0,
    Sleep = 1,
    Smile = 2,
    Neutral = 3,
    Idle = 4
}
