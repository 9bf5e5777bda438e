/// <summary>
/// Character poses and activities, numbered 0 (SitDown) through 10 (Idle).
/// </summary>
public enum StateTypes
{
    SitDown = 0,
    LieOnMat = 1,
    LieOnParasol = 2,
    IdleNum = 3,
    SitDownWood = 4,
    Guitar = 5,
    Dance = 6,
    Board = 7,
    GuiChange = 8,
    Swimming = 9,
    Idle = 10
}
