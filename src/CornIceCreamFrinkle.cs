/*
 * Implements a snap holder that calls AddFrinkle on the IceCream snapped to it and plays a shake
 * sound.
 */
using UnityEngine;

public class CornIceCreamFrinkle : SnapperHolder
{
    public GameObject cornObject;
    public override void OnSnapped(GameObject g)
    {
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Shake);
        g.GetComponent<IceCream>().AddFrinkle();
    }
}
