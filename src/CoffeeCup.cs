using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a cup's fill level through its "liquid" child and its topping through its "whipping"
/// child. The machine calls FillUpComplete, which tweens the liquid to maxY and marks the cup
/// filled. WhippingUp does nothing until then. DrinkCoffee clears the flag, hides the topping and
/// lowers the liquid one step. Both children are looked up by name on every call, so they must
/// exist.
/// </summary>
public class CoffeeCup : BaneungMulchae
{
    private Transform juice;

    /// <summary>
    /// Set by a machine fill and cleared by drinking; it gates WhippingUp.
    /// </summary>
    private bool isLiquidUp;
    /// <summary>
    /// Limits for the liquid's local y: FillUpCompleteCo moves it to maxY and FillDown stops once
    /// it is at or below minY.
    /// </summary>
    private float minY = -.4f;
    private float maxY = .15f;

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        // Pressing the cup reparents it under the camera's floor objects, taking it out of
        // whatever holder it sat in.
        transform.SetParent(JungangJojulja._Instance.m_Camera.m_FloorObjects.transform);
    }

    public void FillUp()
    {
        if (transform.Find("liquid").localScale.y < maxY)
        {
            // Each call adds 0.01 to the scale's y and stops once y reaches maxY, so it can
            // overshoot by less than 0.01.
            transform.Find("liquid").localScale = new Vector3(.9897634f, transform.Find("liquid").localScale.y +.01f, 1);
        }
    }
    public void FillDown()
    {
        if (transform.Find("whipping").gameObject.activeSelf)
        {
            transform.Find("whipping").gameObject.SetActive(false);
        }
        Vector3 originPos = transform.Find("liquid").localPosition;
        if (transform.Find("liquid").localPosition.y > minY)
        {
            // Each step lowers the liquid 0.01, so going from 0.15 down to -0.4 takes about 55
            // calls.
            transform.Find("liquid").localPosition = new Vector3(originPos.x, originPos.y -.01f,  originPos.z);
        }
    }
    public void WhippingUp(Color color)
    {
        if (isLiquidUp)
        {
            // If the same colour is already showing, nothing changes and no particle plays.
            if (transform.Find("whipping").gameObject.activeSelf && transform.Find("whipping").GetComponent<SpriteRenderer>().color == color) //라떼가 되어있으면 리턴
            {
                return;
            }
            JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.MixingParticle, transform.position+new Vector3(0,0,-5), 2);
            transform.Find("whipping").gameObject.SetActive(true);
            transform.Find("whipping").GetComponent<SpriteRenderer>().color = color;
        }
    }
    public void DrinkCoffee()
    {
        isLiquidUp = false;
        FillDown();
    }

    public void FillUpComplete()
    {
        StartCoroutine(FillUpCompleteCo());
    }

    IEnumerator FillUpCompleteCo()
    {
        isLiquidUp = true;
        Vector3 originPos = transform.Find("liquid").localPosition;
        TweenPosition.Begin(transform.Find("liquid").gameObject, 0.2f,new Vector3(originPos.x, maxY, originPos.z));
        yield return null;
    }
}
