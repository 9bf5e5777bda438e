using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoffeeMachineTop : BaneungMulchae
{
    /// <summary>
    /// Implements the machine's lid, which toggles on each press by tweening to 120 or 0 degrees
    /// over 0.3 seconds, and passes bean refills on to the parent CoffeeMachine.
    /// </summary>
    bool isOpen;

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);

        // The flag flips before the tween starts, so a second press mid-tween reverses it at once.
        if (isOpen == true)
        {
            isOpen = false;
            StartCoroutine(CloseCo());
        }
        else
        {
            isOpen = true;
            StartCoroutine(OpenCo());
        }
    }
    public void FillBean()
    {
        // The parent must carry a CoffeeMachine.
        transform.parent.GetComponent<CoffeeMachine>().FillBean();
    }

    IEnumerator OpenCo()
    {
        TweenRotation.Begin(this.transform.gameObject, 0.3f, Quaternion.Euler(0f, 0f, 120));
        yield return null;
    }

    IEnumerator CloseCo()
    {
        TweenRotation.Begin(this.transform.gameObject, 0.3f, Quaternion.Euler(0f, 0f, 0));
        yield return null;
    }
}
