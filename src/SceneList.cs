/*
 * Identifies the two scenes, with Beach as 0 and Restaurant as 1.
 */
using UnityEngine;

public enum SceneList
{
    Beach = 0,
    Restaurant = 1
}
