/*
 * Stacks snapped pieces into a chain. MoveToHolder is replaced by FindParent, which places the
 * piece under this holder when it is empty and otherwise passes it to the first child's holder.
 * OnSnapped is emptied, so no base reaction runs.
 */
using UnityEngine;

public class SandCastleHolder : SnapperHolder
{
    public GameObject cornObject;
    public bool isPink;

    public override void OnSnapped(GameObject g)
    {
    }

    protected override void MoveToHolder(GameObject g, Vector3 offset = default(Vector3), bool withSound = true)
    {
        FindParent(g);
    }
    public void FindParent(GameObject g)
    {
        if (transform.childCount == 0)
        {
            g.transform.SetParent(transform);
            // Each placement scales to 80% of the piece's current scale. The zero-length tween
            // places it at once, raised by its ObjectBottom width.
            g.transform.localScale = g.transform.localScale * 0.8f;
            TweenPosition.Begin(g, 0f,
                            Vector3.zero + new Vector3(0f, g.GetComponent<ObjectBottom>().m_Width * 1f, -0.05f));

            JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Bang);
            JungangJojulja._Instance.m_Particles.CreateParticle(
                ParticleJongryu.ClothesWear, transform.position + new Vector3(0, 0, -4), 2f);
        }
        else
        {
            // If the first child is not a holder, the piece is not placed.
            if ((transform.GetChild(0).GetComponent<SandCastleHolder>() != null))
            {
                (transform.GetChild(0).GetComponent<SandCastleHolder>()).FindParent(g);
            }
        }
    }
}
