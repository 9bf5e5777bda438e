/*
 * After the Fishes base handling, plays the second child's OutWater animation while pressed and
 * InWater on release.
 */
using UnityEngine;

public class Puffer : Fishes {

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        transform.GetChild(1).GetComponent<Animator>().Play("OutWater");
    }

    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);
        transform.GetChild(1).GetComponent<Animator>().Play("InWater");
    }
}
