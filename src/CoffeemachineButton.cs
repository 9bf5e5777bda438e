/*
 * Implements a machine button that asks the parent CoffeeMachine to pour into holder A or holder
 * B, depending on isA.
 */
using UnityEngine;

public class CoffeemachineButton : BaneungMulchae
{
    public CoffeeMachine cf;
    public bool isA;
    protected override void Start()
    {
        base.Start();
        // Replaces any inspector value of cf with the parent's machine.
        cf = transform.parent.GetComponent<CoffeeMachine>();
    }

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        if (isA)
        {
            cf.coffeeDownA();
        }
        else
        {
            cf.coffeeDownB();
        }
    }
}
