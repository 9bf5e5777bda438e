/*
 * Tweens an object's world y between two values while keeping its x. Each step passes through the
 * central z-ordering component, so the position stays clamped to the floor, and then z is forced
 * to a fixed value.
 */
using UnityEngine;

/// <summary>
/// Tween the object's position.
/// </summary>

[AddComponentMenu("NGUI/Tween/PositionY")]
public class TweenPositionY : UITweener
{
	public float from;
	public float to;
	public int floor;
	
	Transform mTrans;

	public float groundZ;
	public float FinalZ;
	
	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }
	
	/// <summary>
	/// Tween's current value.
	/// </summary>
	
	public float positiony { get { return cachedTransform.position.y; } set { cachedTransform.position = new Vector3(cachedTransform.position.x, value, cachedTransform.position.z); } }
	
	protected override void OnUpdate (float factor, bool isFinished)
	{
		Vector3 p = new Vector3(cachedTransform.position.x, from * (1f - factor) + to * factor, cachedTransform.position.z);
		Vector3 v = JungangJojulja._Instance.m_Zorder.GetOrderedPosition(p, ZLayer.Idle, floor);
		// The ordered depth is discarded here: FinalZ, which Begin sets equal to groundZ, fixes z
		// for the whole tween.
		v.z = FinalZ;
		cachedTransform.position = v;
	}
	 
	/// <summary>
	/// Tween the value.
	/// </summary>
	
	static public TweenPositionY Begin (GameObject go, float duration, float from, float to, float groundZ, bool destroyafter,  Method method, EventDelegate finished, int floor = 0)
	{
		TweenPositionY comp = UITweener.Begin<TweenPositionY>(go, duration);
        // Uses scaled time, so the tween pauses along with Time.timeScale.
        comp.ignoreTimeScale = false;

        comp.from = from;
        comp.to = to;
		comp.method = method;
		comp.floor = floor;
		comp.groundZ = groundZ;
		comp.FinalZ = groundZ;
		EventDelegate.Set(comp.onFinished, finished);

		if (duration <= 0f) 
        {
			// A non-positive duration jumps straight to the end position and disables the tweener.
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
