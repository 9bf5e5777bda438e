/*
 * Tweens the colour of a UI Text and/or Image on the same object, using components cached in
 * Awake.
 */
using UnityEngine;

/// <summary>
/// Tween the UIWidget's color.
/// </summary>

[AddComponentMenu("NGUI/Tween/Tween Color")]
public class TweenTextColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;
	
	UnityEngine.UI.Text mText;
	UnityEngine.UI.Image mImage;

	/// <summary>
	/// Tween's current value.
	/// </summary>
	
	public Color color
	{
		get
		{
			// When reading, an Image takes priority, and black is returned if neither component is
			// present. The setter writes to both when both exist.
			if (mImage != null)
				return mImage.color;
			else if (mText != null)
				return mText.color;
			return Color.black;
		}
		set
		{
			if (mText != null)
			{
				mText.color = value;
			}
			if (mImage == null) return;
			mImage.color = value;
		}
	}
	
	void Awake()
	{
		mText = GetComponent<UnityEngine.UI.Text>();
		mImage = GetComponent<UnityEngine.UI.Image>();
	}
	
	protected override void OnUpdate (float factor, bool isFinished) { color = Color.Lerp(from, to, factor); }
	
	/// <summary>
	/// Tween the value.
	/// </summary>
	
	static public TweenTextColor Begin (GameObject go, float duration, Color color)
	{
		TweenTextColor comp = UITweener.Begin<TweenTextColor>(go, duration);
		// The tween starts from whatever colour the component currently reports.
		comp.from = comp.color;
		comp.to = color;

		if (duration <= 0f)
		{
			// A non-positive duration applies the target colour at once and disables the tweener.
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
