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

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void OnUpdate(float factor, bool isFinished) { transform.localPosition = from + (to - from) * factor; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = go.transform.localPosition;
        comp.to = pos;
        return Placed(comp);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from, to;

    protected override void OnUpdate(float factor, bool isFinished) { transform.localScale = from + (to - from) * factor; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = go.transform.localScale;
        comp.to = scale;
        return Placed(comp);
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;

    protected override void OnUpdate(float factor, bool isFinished) { transform.localRotation = Quaternion.Euler(from + (to - from) * factor); }

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation comp = Begin<TweenRotation>(go, duration);
        comp.from = go.transform.localEulerAngles;
        comp.to = rot.eulerAngles;
        return Placed(comp);
    }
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
