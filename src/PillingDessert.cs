/*
 * Swaps the dessert's SpriteRenderer sprite to the strawberry or orange topping whenever a topping
 * tool calls it.
 */
using UnityEngine;

public class PillingDessert : MonoBehaviour {

    public Sprite strawBerry;
    public Sprite orange;

    public void PillingStrawBerry()
    {
        GetComponent<SpriteRenderer>().sprite = strawBerry;
    }

    public void PillingOrange()
    {
        GetComponent<SpriteRenderer>().sprite = orange;
    }
}
