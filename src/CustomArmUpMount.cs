/*
 * An ArmsUpMount that logs a debug message after the base release handling.
 */
using UnityEngine;

public class CustomArmUpMount : ArmsUpMount
{
    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);
        Debug.Log("fdddd");
    }
}
