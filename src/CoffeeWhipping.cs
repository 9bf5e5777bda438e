/*
 * Implements a topping bottle that sprays onto a cup while it is dragged over one. Each drag frame
 * casts a ray along +z from 0.1 above the bottle. If the ray hits a CoffeeCup, the cup gets
 * WhippingUp with this bottle's colour and the bottle eases toward a 40-degree tilt; otherwise it
 * eases back to 0. After release, Update keeps easing it upright.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoffeeWhipping : BaneungMulchae
{
    bool isOnCup;
    bool isStaying;
    float subtOffset;
    public Color color;
    public override void ActionUp(Vector3 mousePosition)
    {
        isStaying = false;
        base.ActionUp(mousePosition);
    }
    public override void ActionStay(Vector3 mousePosition)
    {
        isStaying = true;
        base.ActionStay(mousePosition);

        Ray ray = new Ray(transform.position + new Vector3(0, 0.1f, 0), new Vector3(0, 0, 1));
        RaycastHit2D hit = Physics2D.GetRayIntersection(ray, 1000);
        if (hit.collider != null && hit.collider.GetComponent<CoffeeCup>() != null)
        {
            // The spray sound plays only on the frame the bottle first reaches a cup, not on every
            // frame over it.
            if(!isOnCup)
            {
                JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Spray);
            }

            isOnCup = true;
            // The cup ignores this until the machine has filled it.
            hit.collider.GetComponent<CoffeeCup>().WhippingUp(color);
        }
        else
        {
            isOnCup = false;
        }
        transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, isOnCup==true?40:0), Time.deltaTime * 5f);
    }

    public virtual void Update()
    {
        if(isStaying==false)
        {
            transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 0), Time.deltaTime * 5f);
        }
    }

    IEnumerator FillUpCo()
    {
        yield return null;
    }
}
