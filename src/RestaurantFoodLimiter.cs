/*
 * Counts the food sprites under the first child and hides the last visible one on each Use, so the
 * tray visibly empties. At zero, Use does nothing and IsAllUsed returns true.
 */
using UnityEngine;

public class RestaurantFoodLimiter : MonoBehaviour {
    int foodCount;
	// Use this for initialization
	void Start () {
        foodCount = transform.GetChild(0).childCount;

    }

    public void Use()
    {
        if (foodCount == 0)
            return;
        
        transform.GetChild(0).GetChild(foodCount - 1).gameObject.SetActive(false);
        foodCount--;
    }

    public bool IsAllUsed()
    {
        if (foodCount == 0)
            return true;
        else
            return false;
    }
}
