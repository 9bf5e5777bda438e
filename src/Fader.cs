/*
 * A full-screen cover that fades from black to clear or back over m_Duration seconds, then calls
 * the given delegate.
 */
using UnityEngine;
using System.Collections;

public class Fader : MonoBehaviour
{
    public float m_Duration = 0.5f;

    public void FadeToAlpha(ActionDelegate finished = null)
    {
        StopAllCoroutines();
        StartCoroutine(FadeCo(1f, 0f, finished));
    }

    public void FadeToBlack(ActionDelegate finished = null)
    {
        StopAllCoroutines();
        StartCoroutine(FadeCo(0f, 1f, finished));
    }

    IEnumerator FadeCo(float from, float to, ActionDelegate finished)
    {
        SpriteRenderer cover = GetComponent<SpriteRenderer>();
        for (float t = 0f; t < m_Duration; t += Time.deltaTime)
        {
            cover.color = new Color(0f, 0f, 0f, Mathf.Lerp(from, to, t / m_Duration));
            yield return null;
        }
        cover.color = new Color(0f, 0f, 0f, to);
        if (finished != null)
            finished();
    }
}
