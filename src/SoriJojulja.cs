/*
 * Plays sound effects, either through the object's own AudioSource or through short-lived copies
 * of an audio prefab. SoriJongryu values are used as indexes into the m_Sounds array.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoriJojulja : MainComponent
{
    public List<Transform> m_Instruments = new List<Transform>();
    public int m_InstrumentCount;

    AudioSource m_Source;

    public AudioClip[] m_Sounds;
    public GameObject m_AudioShot;

	public override void Init ()
    {
        base.Init();
        // Init must run before any PlayOneShot call, because the shared source is only cached
        // here.
        m_Source = GetComponent<AudioSource>();
	}
	
    public void PlayOneShot(SoriJongryu type)
    {
        // None has no clip slot, so the method returns before indexing m_Sounds.
        if (type == SoriJongryu.None)
            return;
        m_Source.PlayOneShot(m_Sounds[(int)type]);
    }

	public void PlayOneShot (AudioClip clip)
    {
        m_Source.PlayOneShot(clip);
    }

    public void PlayOneShot(SoriJongryu type, float delay)
    {

    }

    //상호작용 실행시 생성되고 파괴됨, 사운드 셋팅
    public GameObject CreateAudioShot(SoriJongryu type)
    {
        // Each shot gets its own AudioSource child, which is destroyed once its clip length has
        // passed (for example, after 1.2 s for a 1.2 s clip).
        GameObject go = Instantiate(m_AudioShot, transform);
        go.GetComponent<AudioSource>().clip = m_Sounds[(int)type];
        go.GetComponent<AudioSource>().Play();
        Destroy(go, m_Sounds[(int)type].length);
        return go;
    }

    public GameObject CreateAudioShot(AudioClip clip)
    {
        if (clip == null)
            return null;
        GameObject go = Instantiate(m_AudioShot, transform);
        go.GetComponent<AudioSource>().clip = clip;
        go.GetComponent<AudioSource>().Play();
        Destroy(go, clip.length);
        return go;
    }
}
