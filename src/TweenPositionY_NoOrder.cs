/*
 * Tweens only the transform's local y by linear interpolation, with no floor clamping or depth
 * ordering.
 */
using UnityEngine;

/// <summary>
/// Tween the object's position.
/// </summary>

[AddComponentMenu("NGUI/Tween/PositionY")]
public class TweenPositionY_NoOrder : UITweener
{
	public float from;
	public float to;
	Transform mTrans;
	
	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }
	
	/// <summary>
	/// Tween's current value.
	/// </summary>
	
	public float positiony { get { return cachedTransform.position.y; } set { cachedTransform.localPosition = new Vector3(cachedTransform.localPosition.x, value, cachedTransform.localPosition.z); } }
	
	protected override void OnUpdate (float factor, bool isFinished) 
	{
		// For example, factor 0.5 with from 2 and to 6 sets local y to 4.
		positiony = from * (1f - factor) + to * factor;  
	}
}
