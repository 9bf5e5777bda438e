/*
 * Implements a snap holder that adds a scoop to a snapped IceCream, passing isPink.
 */
using UnityEngine;

public class CornIceCreamHolder : SnapperHolder
{
    public GameObject cornObject;
    public bool isPink;
    public override void OnSnapped(GameObject g)
    {
        g.GetComponent<IceCream>().AddIceCream(isPink);
    }
}
