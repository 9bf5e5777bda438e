using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Implements a machine that takes a plate, slides it 4 units to the right over 2 seconds, and
/// sweeps the "dishingMachineTrail" child from x -6 to 3 over the same time. A second coroutine
/// destroys the plate after 2 seconds, so removal lines up with the end of the slide.
/// </summary>
public class DishingMachine : SnapperHolder
{
    Transform trail;
    protected override void Start()
    {
        base.Start();
        trail = transform.Find("dishingMachineTrail");
    }
    public void Dishing(GameObject go)
    {
        StartCoroutine(DishingCo(go));
        StartCoroutine(DelayDeleteCo(go));
    }

    IEnumerator DishingCo(GameObject go)
    {
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Dishing);
        go.GetComponent<ArmsUpMount>().enabled = false;
        go.transform.localPosition = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y, .35f);
        TweenPosition.Begin(go, 2f, new Vector3(go.transform.localPosition.x + 4f, go.transform.localPosition.y, go.transform.localPosition.z));
        // The trail restarts from -6 on each call, so a new plate restarts a sweep already
        // running.
        trail.localPosition = new Vector3(-6f, trail.localPosition.y, trail.localPosition.z);
        TweenPosition.Begin(trail.gameObject, 2f, new Vector3(3f, trail.transform.localPosition.y, trail.transform.localPosition.z));
        yield return null;
    }
    IEnumerator DelayDeleteCo(GameObject go)
    {
        yield return new WaitForSeconds(2);
        Destroy(go);
        yield return null;
    }
}
