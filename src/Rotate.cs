/*
 * Spins the object around the Y axis at a steady rate.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
    Vector3 angle;
    // Start is called before the first frame update
    void Start()
    {
        angle = transform.eulerAngles;
    }

    // Update is called once per frame
    void Update()
    {
        // Multiplying by frame time keeps the spin at 100 degrees per second whatever the frame
        // rate.
        angle.y += Time.deltaTime * 100f;
        transform.eulerAngles = angle;
    }
}
