/*
 * A fire that each press toggles. Turning it on grows fireGrp to full scale over 0.9 seconds,
 * starts the smoke and loops m_MusicSound. Turning it off shrinks fireGrp to 0.2 scale and stops
 * the smoke and sound. While it burns, BakableFood entering its trigger is marked isOnFire.
 */
using UnityEngine;

public class CampFire : BaneungMulchae
{
	private bool isFireOn;

	private GameObject fire;

	private ParticleSystem smokePtc;

	private AudioSource m_Source;

	public AudioClip m_MusicSound;

	protected override void Start()
	{
		base.Start();
		this.fire = base.transform.Find("fireGrp").gameObject;
		this.smokePtc = base.transform.Find("smoke").GetComponent<ParticleSystem>();
		this.m_Source = base.GetComponent<AudioSource>();
	}

	public override void ActionDown(Vector3 mousePosition)
	{
		if (!this.isFireOn)
		{
			this.isFireOn = true;
			TweenScale.Begin(this.fire.transform.gameObject, 0.9f, Vector3.one);
			this.smokePtc.Play();
			this.m_Source.clip = this.m_MusicSound;
			this.m_Source.loop = true;
			this.m_Source.Play();
		}
		else
		{
			this.isFireOn = false;
			TweenScale.Begin(this.fire.transform.gameObject, 0.9f, Vector3.one * 0.2f);
			this.smokePtc.Stop();
			this.m_Source.loop = false;
			this.m_Source.Stop();
		}
	}

	/// <summary>
	/// Food that enters while the fire is off is not marked, and nothing here clears the flag.
	/// </summary>
	protected virtual void OnTriggerEnter2D(Collider2D c)
	{
		BakableFood food = c.GetComponent<BakableFood>();
		if (food != null && this.isFireOn)
		{
			food.isOnFire = true;
		}
	}
}
