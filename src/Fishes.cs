/*
 * Sea animals that swim on the water and can be caught on a fishing rod, where they sit at
 * fishingRodPosition and fishingRodRotation.
 */
using UnityEngine;

public class Fishes : TresureItems
{
    public bool isCanCatched = true;
    public Vector3 fishingRodPosition;
    public Vector3 fishingRodRotation;

    public void SetDirectionRight()
    {
        SetDirection(false);
    }

    public void SetDirectionLeft()
    {
        SetDirection(true);
    }

    // movingDirection false swims right; the sprite faces right with a positive x scale.
    void SetDirection(bool left)
    {
        movingDirection = left;
        Vector3 scale = transform.localScale;
        scale.x = Mathf.Abs(scale.x) * (left ? -1 : 1);
        transform.localScale = scale;
    }
}
