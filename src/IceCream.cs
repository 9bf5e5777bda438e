/*
 * Adds up to two scoops to a cone and can decorate or hide them. AddIceCream turns on a numbered
 * child, spawns a particle at it and stretches the second BoxCollider2D upward, so Start must
 * cache that collider first. RemoveIceCream, AddSift and RemoveSift walk the first m_Count keys of
 * m_IceCreamSift and toggle those objects or their children, so the dictionary must hold at least
 * m_Count entries.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
public class IceCream : MonoBehaviour
{
	bool m_Initialized;

	// Use this for initialization
	void Start()
    {
        Init();

        // Index 1 takes the second BoxCollider2D on this object, so the object needs at least two.
        m_Collider = GetComponents<BoxCollider2D> ()[1];
        m_InitColliderSize = new Vector2 (m_Collider.size.x, m_Collider.size.y); 
        m_InitColliderOffset = new Vector2 (m_Collider.offset.x, m_Collider.offset.y);
	}

    public void Init()
    {
        // Makes repeat calls do nothing.
        if (m_Initialized) return;

        m_Initialized = true;
    }

    #region Cone
    public bool AddIceCream(bool isPink)
    {
        // The sound plays before the limit check, so rejected adds still make it.
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Bang);
        // Only counts 0 and 1 get past this check, so a cone holds at most two scoops.
        if (m_Count > 1)
            return false;

        // Pink scoops use children named "2" and "3", others use "0" and "1"; for example, m_Count
        // 1 with pink activates "3".
        if (isPink)
        {
            JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, transform.Find((m_Count + 2).ToString ()).position, 2);
            transform.Find((m_Count + 2).ToString ()).gameObject.SetActive(true);
            m_Count++;
        }
        else
        {
            Debug.Log(m_Count.ToString());
            JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, transform.Find(m_Count.ToString()).position, 2);
            transform.Find(m_Count.ToString()).gameObject.SetActive(true);
            m_Count++;
        }

        // Each scoop adds 0.6 to the collider's height and 0.4 to its offset, so two scoops add
        // 1.2 and 0.8.
        m_Collider.size = new Vector2 (m_Collider.size.x, m_Collider.size.y + .6f);
        m_Collider.offset = new Vector2 (m_Collider.offset.x, m_Collider.offset.y + .4f);

        return true;
    }

    public void AddFrinkle()
    {
        JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, transform.position, 2);
        transform.Find("Frinkle").gameObject.SetActive(true);
    }

    IEnumerator AddGravity(GameObject g)
    {
        yield return null;
    }

    public void RemoveIceCream()
    {
        for (int j = 0; j < m_Count; j++)
        {
            m_IceCreamSift.ElementAt(j).Key.SetActive(false);
        }
    }

    public void AddSift(Color c = new Color())
    {
        for (int j = 0; j < m_Count; j++)
        {
            foreach (Transform color in m_IceCreamSift.ElementAt(j).Key.transform)
            {
                color.gameObject.SetActive (true);
                // A color passed in is used as is; the parameter's default instead picks a random
                // m_Colors entry for each child, so m_Colors must then be non-empty.
                color.GetComponent<SpriteRenderer>().color = c == new Color() ? m_Colors[Random.Range(0, m_Colors.Length)] : c;
            }
        }
    }

    public void RemoveSift()
    {
        for (int j = 0; j < m_Count; j++)
        {
            foreach (Transform color in m_IceCreamSift.ElementAt(j).Key.transform)
            {
                color.gameObject.SetActive (false);
            }
        }
    }

    public GameObject m_FallenObject;
    public int m_Count;
    public Sprite m_FallenSprite;
    public Color[] m_Colors;
    Dictionary<GameObject, List<GameObject>> m_IceCreamSift = new Dictionary<GameObject, List<GameObject>>();
    BoxCollider2D m_Collider;
    Vector2 m_InitColliderSize;
    Vector2 m_InitColliderOffset;
    #endregion
}
