using UnityEngine;

public class EaselSelectColor : BaneungMulchae
{
    /// <summary>
    /// Implements a swatch that, when pressed, sets its colour on the DrawEasel two levels up.
    /// </summary>
    public Color curColor;
    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        transform.parent.parent.GetComponent<DrawEasel>().curColor = curColor;
    }
}
