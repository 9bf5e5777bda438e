/// <summary>
/// Pairs a parameterless callback with a float distance value.
/// </summary>
public struct ActionAndDistance
{
    public ActionDelegate m_Action;
    public float m_Distance;
}

public delegate void ActionDelegate();
