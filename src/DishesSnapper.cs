/*
 * Implements a food item that joins a plate when dropped within 0.25 units of one. It is
 * reparented under the plate's "foods" child, and its ArmsUpMount and collider are turned off so
 * it no longer reacts on its own. A BurgerHolder is instead flagged as on a dish and keeps a 0.01
 * × 0.01 collider.
 */
using UnityEngine;

public class DishesSnapper : BaneungMulchae
{
    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);
        Collider2D[] col = Physics2D.OverlapCircleAll(transform.position, 0.25f);
        for (int i = 0; i < col.Length; i++)
        {
            if (col != null && col[i].GetComponent<DishesHolder>() != null)
            {
                Transform parent = col[i].transform;
                transform.parent = parent.transform.Find("foods");
                // The item is placed at the plate's centre and 0.1 nearer on z, so it draws over
                // the plate.
                transform.position = col[i].GetComponent<DishesHolder>().transform.position + new Vector3(0, 0, -.1f);
                transform.GetComponent<ArmsUpMount>().enabled = false;
                transform.GetComponent<BoxCollider2D>().enabled = false;
                if(GetComponent<BurgerHolder>()!=null)
                {
                    transform.GetComponent<BurgerHolder>().isOnDish = true;
                    transform.GetComponent<BoxCollider2D>().enabled = true;
                    transform.GetComponent<BoxCollider2D>().size = new Vector2(.01f, .01f);
                }
            }
        }
    }
}
