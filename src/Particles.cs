/*
 * Spawns one of the prefab effects in m_Particles at a world position and destroys that copy after
 * a delay, two seconds by default.
 */
using UnityEngine;

public class Particles : MonoBehaviour {

    public GameObject[] m_Particles;

	public void CreateParticle(ParticleJongryu type, Vector3 pos, float destroy = 2)
    {
        Destroy(Instantiate(m_Particles[(int)type], pos, Quaternion.identity), destroy);
    }
}
