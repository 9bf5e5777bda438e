/*
 * Hides child cones one at a time from the last child backward, and ignores calls once all are
 * hidden.
 */
using UnityEngine;

public class IceCreamCornPicker : MonoBehaviour
{
    private int curCornCount;

	// Use this for initialization
	void Start ()
	{
	    curCornCount = transform.childCount;
	}
	
    public void UseCorn()
    {
        if (curCornCount == 0)
            return;

        transform.GetChild(curCornCount - 1).gameObject.SetActive(false);
        curCornCount--;
    }
}
