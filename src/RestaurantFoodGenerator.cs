/*
 * Turns a tap on a tray item into a loose piece of food and leaves a fresh, hidden copy in its
 * place. The RestaurantFoodLimiter on the grandparent is consumed once per tap. When that limiter
 * reports all used, a tap does nothing.
 */
using UnityEngine;

public class RestaurantFoodGenerator : BaneungMulchae
{
    Vector3 initPos;
    public Vector2 initColScale = new Vector2(1.0f, 1.0f);
    public void Start()
    {
        initPos = transform.localPosition;

    }

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        CreateInstance(mousePosition);
    }

    protected virtual void CreateInstance(Vector3 mousePosition)
    {
        if (transform.parent.parent.GetComponent<RestaurantFoodLimiter>().IsAllUsed())
            return;
        else
            transform.parent.parent.GetComponent<RestaurantFoodLimiter>().Use();
        
        // The clone becomes the tray's next generator, hidden and not draggable. This object
        // becomes the loose food: its collider is resized, order and gravity are enabled, and this
        // script is disabled so further taps on it spawn nothing.
        GameObject t_object = Instantiate(gameObject, gameObject.transform.position, gameObject.transform.rotation);
        t_object.name = gameObject.name;
        t_object.transform.SetParent(gameObject.transform.parent);
        t_object.transform.localScale = gameObject.transform.localScale;
        t_object.transform.localPosition = initPos;

        t_object.transform.GetComponent<SpriteRenderer>().enabled = false;
        t_object.GetComponent<JungryuckMulchae>().m_IsDraggable = false;

        GetComponent<BoxCollider2D>().size = initColScale;
        EnableOrder(true);
        GetComponent<SpriteRenderer>().enabled = true;
        GetComponent<JungryuckMulchae>().EnableGravity(true);
        this.enabled = false;
    }
}
