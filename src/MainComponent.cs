/*
 * Base of the central controllers. Unity never calls Init: JungangJojulja does, in its Awake.
 */
using UnityEngine;

public class MainComponent : MonoBehaviour
{
    public virtual void Init() { }
}
