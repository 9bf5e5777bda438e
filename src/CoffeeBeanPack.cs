/*
 * Implements a draggable bean pack that tilts while held and refills the coffee machine when
 * dropped on its lid. While held, ActionStay eases the z angle toward 40 each frame, and the
 * isStaying flag stops Update from undoing that tilt. On release, Update eases the angle back to
 * 0, and each CoffeeMachineTop within 0.25 units gets FillBean along with a particle burst.
 */
using UnityEngine;

public class CoffeeBeanPack : BaneungMulchae
{
    bool isStaying;
    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);
        // Every CoffeeMachineTop in the circle triggers its own refill.
        Collider2D[] col = Physics2D.OverlapCircleAll(transform.position, 0.25f);

        isStaying = false;
        for (int i = 0; i < col.Length; i++)
        {
            if (col != null && col[i].GetComponent<CoffeeMachineTop>() != null)
            {
                JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, transform.position+new Vector3(0,0,-.5f), 2);
                col[i].GetComponent<CoffeeMachineTop>().FillBean();
            }
        }
    }
    public override void ActionStay(Vector3 mousePosition)
    {
        base.ActionStay(mousePosition);
        isStaying = true;
        transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 40), Time.deltaTime * 5f);
    }
    public virtual void Update()
    {
        if (isStaying == false)
        {
            transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 0), Time.deltaTime * 5f);
        }
    }
}
