// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenScale, TweenRotation), EventDelegate
// and UILabel: each tween eases its value from `from` to `to` over its duration, frame by frame.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut }

    public Method method = Method.Linear;
    public float duration = 1f;
    public float delay;
    /// <summary>
    /// This stub always advances with Time.deltaTime and Time.time, so this flag changes nothing.
    /// NGUI uses real time, which Time.timeScale does not affect, when the flag is set.
    /// </summary>
    public bool ignoreTimeScale = true;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    bool m_Begun;
    float m_StartTime;
    float m_Factor;

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void Sample(float factor, bool isFinished)
    {
        float f = Mathf.Clamp01(factor);
        if (method == Method.EaseIn) f = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - f));
        else if (method == Method.EaseOut) f = Mathf.Sin(0.5f * Mathf.PI * f);
        else if (method == Method.EaseInOut) f = f - Mathf.Sin(2f * Mathf.PI * f) / (2f * Mathf.PI);
        OnUpdate(f, isFinished);
    }

    void Update()
    {
        if (!m_Begun)
        {
            m_Begun = true;
            m_StartTime = Time.time + delay;
        }
        if (Time.time < m_StartTime) return;
        m_Factor += duration > 0f ? Time.deltaTime / duration : 1f;
        if (m_Factor < 1f)
        {
            Sample(m_Factor, false);
            return;
        }
        Sample(1f, true);
        enabled = false;
        // This stub drops every finished delegate after one run. NGUI runs them and then puts back
        // those that are not one-shot, so those fire again when the tween is replayed.
        List<EventDelegate> finished = new List<EventDelegate>(onFinished);
        onFinished.Clear();
        foreach (EventDelegate d in finished) d.Execute();
    }

    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>() ?? go.AddComponent<T>();
        comp.duration = duration;
        comp.m_Begun = false;
        comp.m_Factor = 0f;
        comp.enabled = true;
        return comp;
    }

    // A tween of no duration is at its end at once.
    protected static T Placed<T>(T comp) where T : UITweener
    {
        if (comp.duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}

// Shared by TweenPosition, TweenScale and TweenRotation: each eases a Vector3 of the transform.
public abstract class TweenVector3 : UITweener
{
    public Vector3 from, to;

    protected abstract Vector3 Value { get; set; }

    protected override void OnUpdate(float factor, bool isFinished) { Value = from + (to - from) * factor; }

    protected static T Begin<T>(GameObject go, float duration, Vector3 to) where T : TweenVector3
    {
        T comp = Begin<T>(go, duration);
        comp.from = comp.Value;
        comp.to = to;
        return Placed(comp);
    }
}

public class TweenPosition : TweenVector3
{
    protected override Vector3 Value { get { return transform.localPosition; } set { transform.localPosition = value; } }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) { return Begin<TweenPosition>(go, duration, pos); }
}

public class TweenScale : TweenVector3
{
    protected override Vector3 Value { get { return transform.localScale; } set { transform.localScale = value; } }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale) { return Begin<TweenScale>(go, duration, scale); }
}

public class TweenRotation : TweenVector3
{
    protected override Vector3 Value { get { return transform.localEulerAngles; } set { transform.localRotation = Quaternion.Euler(value); } }

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot) { return Begin<TweenRotation>(go, duration, rot.eulerAngles); }
}

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback m_Callback;

    public EventDelegate(Callback call) { m_Callback = call; }

    public void Execute()
    {
        if (m_Callback != null) m_Callback();
    }

    public static void Set(List<EventDelegate> list, Callback callback) { Set(list, callback == null ? null : new EventDelegate(callback)); }

    public static void Set(List<EventDelegate> list, EventDelegate del)
    {
        list.Clear();
        if (del != null) list.Add(del);
    }
}

public class UILabel : MonoBehaviour
{
    public string text = "";
}
