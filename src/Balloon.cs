/*
 * A balloon that floats up, while it is not pressed, once it is let go of a hand.
 */
using UnityEngine;

public class Balloon : MonoBehaviour
{
    public float m_RiseSpeed = 1f;
    public float m_MaxY = 4f;

    bool m_Buoyant;

    public void StartBuoyancy()
    {
        m_Buoyant = true;
        GetComponent<JungryuckMulchae>().EnableGravity(false);
    }

    public void StopBuoyancy()
    {
        m_Buoyant = false;
    }

    void Update()
    {
        if (!m_Buoyant || GetComponent<BaneungMulchae>().m_Pressed)
            return;
        Vector3 position = transform.position;
        position.y = Mathf.MoveTowards(position.y, m_MaxY, m_RiseSpeed * Time.deltaTime);
        transform.position = position;
    }
}
