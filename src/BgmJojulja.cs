/*
 * The background music. Each level hands over its clip; it plays once the music is on.
 */
using UnityEngine;

public class BgmJojulja : MonoBehaviour
{
    bool m_On;

    public void ChangeBg(AudioClip clip, float volume)
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        if (m_On)
            source.Play();
    }

    public void OnBg()
    {
        m_On = true;
        GetComponent<AudioSource>().Play();
    }
}
