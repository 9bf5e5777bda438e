/*
 * A draggable topping tool that tilts while it is held and, when released, puts its topping on any
 * dessert under its point child. ActionStay sets isStaying and eases the Z rotation toward 40
 * degrees. Update eases the rotation back toward 0 whenever that flag is false, and ActionUp
 * clears it.
 */
using UnityEngine;

public class PillingJumoney : BaneungMulchae {

    public bool orange;
    public bool strawBerry;
    bool isStaying = false;

    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);

        // Only colliders within 0.25 units of the point child count, so the tool must be released
        // with that tip over the dessert.
        Collider2D[] theColliders = Physics2D.OverlapCircleAll(transform.Find("point").position, 0.25f);
        isStaying = false;

        // Every dessert found in the circle gets the topping, and each one plays its own sound and
        // particle.
        for (var i = 0; i < theColliders.Length; i++)
        {
            if (theColliders[i] != null)
                if (theColliders[i].GetComponent<PillingDessert>() != null)
                {
                    JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Bang);
                    JungangJojulja._Instance.m_Particles.CreateParticle(
                        ParticleJongryu.ClothesWear,
                        transform.Find("point").position + new Vector3(0, 0, -0.5F), 2f);

                    // When orange is false, the strawberry sprite is applied.
                    if (orange)
                    {
                        theColliders[i].GetComponent<PillingDessert>().PillingOrange();
                    }
                    else
                    {
                        theColliders[i].GetComponent<PillingDessert>().PillingStrawBerry();
                    }
                }
        }
    }

    public override void ActionStay(Vector3 mousePosition)
    {
        base.ActionStay(mousePosition);
        isStaying = true;
        // A Lerp factor of deltaTime*5 closes about a twelfth of the remaining angle per frame at
        // 60 fps, so the tilt eases in rather than snapping.
        transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles,
                                         new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 40F),
                                         Time.deltaTime * 5f);
    }

    public virtual void Update()
    {
        if (!isStaying)
        {
            transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles,
                                            new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 0F),
                                            Time.deltaTime * 5f);
        }
    }
}
