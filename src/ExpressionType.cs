/// <summary>
/// Facial expressions, from Neutral at 0 to Idle at 8.
/// </summary>
public enum ExpressionType
{
    Neutral = 0,
    Smile = 1,
    Open = 2,
    Eat = 3,
    Wow = 4,
    Mad = 5,
    Drink = 6,
    Sleep = 7,
    Idle = 8
}
