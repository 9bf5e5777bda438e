/*
 * Named depth layers, numbered 0 (Idle) through 3 (WaterFishes).
 */
using UnityEngine;

public enum ZLayer
{
    Idle = 0,
    Selected = 1,
    ForeGround = 2,
    WaterFishes = 3
}
