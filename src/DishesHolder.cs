/*
 * Implements a plate that holds food under its "foods" child and is sent away when dropped on a
 * dishing machine. Pressing it records where it was picked up. Releasing it box-casts a 1×1 area
 * and hands the plate to each DishingMachine found, which slides it off and destroys it two
 * seconds later. EatFinished removes the food.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DishesHolder : SnapperHolder
{
    public Vector3 pickedPos;
    public override void ActionUp(UnityEngine.Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);

        // With a zero cast distance this only checks what overlaps the box at the plate's
        // position.
        RaycastHit2D[] col = Physics2D.BoxCastAll(transform.position, Vector2.one, 0, new Vector2(0, 0));

        for (int i = 0; i < col.Length; i++)
        {
            if (col != null && col[i].collider.GetComponent<DishingMachine>() != null)
            {
                col[i].collider.GetComponent<DishingMachine>().Dishing(gameObject);
            }
        }
    }

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        pickedPos = transform.position;
    }

    protected override void MoveToHolder(GameObject g, Vector3 offset = default(Vector3), bool withSound = true)
    {
        // withSound is forced to true whatever the caller passed.
        base.MoveToHolder(g, offset, true);
    }

    public void EatFinished()
    {
        if (transform.Find("foods").childCount > 0)
        {
            // Destroy removes objects at the end of the frame, so childCount and indices stay
            // fixed during the loop and every food child goes.
            for (int i = 0; i < transform.Find("foods").childCount; i++)
            {
                Destroy(transform.Find("foods").GetChild(i).gameObject);
            }
        }
    }

    protected virtual void OnTriggerStay2D(Collider2D c)
    {
        base.OnTriggerStay2D(c);
    }

    IEnumerator DelayDeleteCo()
    {
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
        yield return null;
    }
}
