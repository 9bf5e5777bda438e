/*
 * Food that bakes on a lit campfire: after m_BakeTime seconds there it shows m_BakedSprite.
 */
using UnityEngine;

public class BakableFood : MonoBehaviour
{
    public bool isOnFire;
    public float m_BakeTime = 3f;
    public Sprite m_BakedSprite;

    float m_Timer;

    void Update()
    {
        if (!isOnFire)
            return;
        m_Timer += Time.deltaTime;
        if (m_Timer >= m_BakeTime)
            GetComponent<SpriteRenderer>().sprite = m_BakedSprite;
    }
}
