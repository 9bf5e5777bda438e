/*
 * The fader in front of the main camera, which can also wait before it fades to clear.
 */
using UnityEngine;
using System.Collections;

public class FaderInScene : Fader
{
    public void FadeToAlphaDelay(ActionDelegate finished, float delay)
    {
        StartCoroutine(FadeToAlphaDelayCo(finished, delay));
    }

    IEnumerator FadeToAlphaDelayCo(ActionDelegate finished, float delay)
    {
        yield return new WaitForSeconds(delay);
        FadeToAlpha(finished);
    }
}
