/*
 * Its Start and Update bodies are empty, so the component adds no behaviour.
 */
using UnityEngine;

public class ShoeMount : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
