/// <summary>
/// Which part of a character an item covers: upper, lower or full.
/// </summary>
public enum BodyPart
{
    Upper = 0,
    Lower = 1,
    Full = 2
}
