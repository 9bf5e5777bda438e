/*
 * Each press runs the base press handling, then plays the SharkPicabu animation on its Animator.
 */
using UnityEngine;


public class Shark : BaneungMulchae
{
    public override void ActionDown(Vector3 mousePosition)
    {
                base.ActionDown(mousePosition);
        Debug.Log("Dddddd");
        transform.GetComponent<Animator>().Play("SharkPicabu");
    }

    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);
    }
}
