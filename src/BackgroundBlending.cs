/*
 * A sky sprite with one picture per time of day: 0 day, 1 sunset, 2 night.
 */
using UnityEngine;

public class BackgroundBlending : MonoBehaviour
{
    public Sprite[] m_Backgrounds;

    public void ChangeBg(int index)
    {
        GetComponent<SpriteRenderer>().sprite = m_Backgrounds[index];
    }
}
