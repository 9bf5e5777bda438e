/*
 * While pressed, touching an IceCream queues a release action that parents the stick to it, sets
 * its sort order to 0, disables its collider, mount and this script, and tilts it 50 degrees to a
 * random side. Leaving the trigger while pressed clears the queued events.
 */
using UnityEngine;

public class IceCreamStick : JungryuckMulchae
{
    #region Drag
    private float m_TimerCollider = 1f;

	void OnTriggerEnter2D(Collider2D c)
	{
        if (!m_Pressed)
            return;

        IceCream ic = c.GetComponent <IceCream> (); 
		if (ic != null) 
		{
			AddEvent (ActionType.Up, gameObject, delegate 
			{
				transform.SetParent(c.transform);
				transform.GetComponent<SpriteRenderer>().sortingOrder = 0;
				transform.GetComponent<BoxCollider2D>().enabled = false;

				float r = Random.RandomRange(-50f, 50f);
				transform.localRotation = Quaternion.Euler(new Vector3(0, 0, r > 0 ? -50 : 50));

				GetComponent<ArmsUpMount>().enabled = false;
				enabled = false;
				
			}, 1f);
		}
	}
    
    protected virtual void OnTriggerStay2D(Collider2D c)
    {
    }

    // call back
    void OnTriggerExit2D(Collider2D c)
    {
        if (!m_Pressed)
            return;

        RemoveAllEvents ();
    }
    #endregion
}
