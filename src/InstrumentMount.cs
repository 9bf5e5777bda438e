/*
 * Turns a mounted instrument into a looping music source that makes nearby characters dance.
 * ApplyMountVisual starts the first child's particles and the looping clip and switches on a scan.
 * Update then circle-casts each frame, sets "Dance" on newly found Juingong objects that have an
 * Animator, and clears it for tracked ones more than 3 units away. ResetVisual stops the scan,
 * clears every tracked dancer and stops the particles and audio. Start caches the AudioSource and
 * particle system these calls use.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

public class InstrumentMount : AnimatingMount
{
	#region 훈이 연주
	protected override void Start()
	{
		base.Start ();

		m_Source = GetComponent <AudioSource> ();
        ptc = this.transform.GetChild(0).GetComponent<ParticleSystem>();
	}

    private void OnEnable()
    {
        // The first OnEnable runs before Start caches the source, so playback only resumes on
        // later enables while mounted.
        if ((!m_IsMounted)||(!m_Source))
            return;
        m_Source.Play();
    }

    public override void ApplyMountVisual(JuingongTrigger ct)
    {
        base.ApplyMountVisual(ct);
        searchOn = true;
        goList = new List<GameObject>();
        ptc.Play();
        ct.m_Parent.PlayFacialMomentExpression(ExpressionType.Smile);
        m_Source.clip = m_MusicSound;
        m_Source.loop = true;
        m_Source.Play();
    }

    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);
        
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.GuitarDrop);
    }

    private AudioSource m_Source;
    public AudioClip m_MusicSound;
    float m_PlayTime;

    List<GameObject> goList;
    bool searchOn;
    ParticleSystem ptc;
    private void Update()
    {
        if(searchOn)
        {
            // A zero direction makes the cast return the colliders that overlap the radius-3
            // circle around the instrument.
            RaycastHit2D[] hits = Physics2D.CircleCastAll(transform.position, 3, Vector3.zero);
            for (int i = 0; i < hits.Length; i++)
            {
                Collider2D hit = hits[i].collider;
                if (hit != null)
                {
                    if (hit.GetComponent<Juingong>() != null && !goList.Contains(hits[i].collider.gameObject))
                    {
                        if (hit.GetComponent<Animator>() != null)
                        {
                            goList.Add(hit.gameObject);
                            hit.GetComponent<Juingong>().SetAnimatorState("Dance", true);
                        }
                    }
                }
            }
            for (int i = 0; i < goList.Count; i++)
            {
                if(Vector3.Magnitude(goList[i].transform.position-transform.position) > 3)
                {
                    goList[i].GetComponent<Juingong>().SetAnimatorState("Dance", false);
                    goList.RemoveAt(i);
                }
            }
        }
    }

    public override void ResetVisual(JuingongTrigger ct)
    {
        base.ResetVisual(ct);
        searchOn = false;
        // goList is created in ApplyMountVisual, so this expects a mount to have happened first.
        for (int i = 0; i < goList.Count; i++)
        {
            goList[i].GetComponent<Juingong>().SetAnimatorState("Dance", false);
        }
        goList.Clear();
        ptc.Stop();
        m_Source.loop = false;
        m_Source.Stop();
    }

	public override void  ActionClick (Vector3 mousePosition)
	{
        // Clicks are ignored while the music is playing.
        if ((m_Source != null) && (m_Source.isPlaying))
            return;
        base.ActionClick(mousePosition);
	}
	#endregion
}
