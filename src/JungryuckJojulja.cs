/*
 * Gravity. A released object falls from its bottom point onto the first ground collider below it
 * (the ground layers are in m_GroundMask); one that starts inside the ground stays where it is,
 * and one with no ground below it stays too, ordered.
 */
using UnityEngine;

public class JungryuckJojulja : MainComponent
{
    public LayerMask m_GroundMask;

    public void ApplyGravity(JungryuckMulchae obj, bool withsound, Vector3 offset, EventDelegate finished)
    {
        RaycastHit2D hit = Physics2D.Raycast(obj.m_Bottom.GetCenterPoint() + offset, -Vector2.up, Mathf.Infinity, m_GroundMask);
        if (hit.collider == null)
        {
            obj.OrderObject(ZLayer.Idle);
            return;
        }
        float from = obj.transform.position.y;
        float to = from - hit.distance;
        Vector3 landing = new Vector3(obj.transform.position.x, to, obj.transform.position.z);
        float groundZ = JungangJojulja._Instance.m_Zorder.GetOrderedPosition(landing, ZLayer.Idle, obj.m_Floor).z;
        // The fall takes longer the higher it starts.
        TweenPositionY.Begin(obj.gameObject, Mathf.Sqrt(hit.distance) * 0.25f, from, to, groundZ, false, UITweener.Method.EaseIn, finished, obj.m_Floor);
        if (withsound && hit.distance > 0f)
            JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Drop);
    }

    public void HitGround(JungryuckMulchae obj)
    {
        TweenPositionY fall = obj.GetComponent<TweenPositionY>();
        if (fall != null)
            fall.enabled = false;
    }
}
