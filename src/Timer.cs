/*
 * Tracks a 15-minute unlock window that starts when an ad is watched, and saves the start time in
 * PlayerPrefs under AdsTimer. Update checks about once a second and refreshes the countdown label.
 * When the window ends, it slides the panel away and asks the scene controller to restore the ad
 * lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//광고 잠금해제
public class Timer : Singleton<Timer> {
	public DateTime m_TimeWatched;
	float m_SecondsTimer;
	public UILabel timeText;

	public bool m_CurrentlyUnlockedWithAds;

	int waitMinute = 15;
	
	public void SetTimeWatched()
    {
        m_TimeWatched = DateTime.Now;
        PlayerPrefs.SetString("AdsTimer", m_TimeWatched.ToString());
    }

	public bool IsUnlockedWithAds()
	{
		LoadTimer();
		// With no saved key the start time is 1 January 2000, so this returns false.
		return ((DateTime.Now - m_TimeWatched).TotalMinutes < waitMinute);
	}
	
	void Start ()
	{
	}

	void EnableAdsTimer(bool value)
	{
		if (value)
			gameObject.SetActive (true);
	}
	
	public string GetTimeleftString()
	{
		// Example: watched at 10:00:00 and now 10:05:30 leaves 9:30, formatted as "09:30".
		TimeSpan tts = new TimeSpan (0, waitMinute, 0) - (DateTime.Now - m_TimeWatched);
		string toreturn = "";
		toreturn = tts.Minutes.ToString("00") + ":" + tts.Seconds.ToString("00");
		return toreturn;
	}

	void LoadTimer()
	{
        if (PlayerPrefs.HasKey("AdsTimer"))
            m_TimeWatched = DateTime.Parse(PlayerPrefs.GetString("AdsTimer"));
        else
            m_TimeWatched = new DateTime(2000, 1, 1);
	}

	void Update()
	{
		// Frame time accumulates until it passes one second; then the checks run and the counter
		// resets.
		if (m_SecondsTimer > 1f)
		{
			if (m_CurrentlyUnlockedWithAds)
			{
				timeText.text = GetTimeleftString();
			}

			if (!IsUnlockedWithAds() && m_CurrentlyUnlockedWithAds)
			{
                m_CurrentlyUnlockedWithAds = false;
				TimerOff();
				JungangJojulja._Instance.sceneJojulja.InitLevelAdLock();
			}
			m_SecondsTimer = 0f;
		}
		else m_SecondsTimer += Time.deltaTime;
	}

	public void TimerOn()
	{
		StartCoroutine(TimerOnCo());
	}

	public void TimerOff()
	{
		StartCoroutine(TimerOffCo());
	}

	IEnumerator TimerOnCo()
	{
		TweenPosition.Begin(transform.Find("Timer").gameObject, 0.5f, new Vector3(-515, -339, 0));
		// SetTimeWatched then stamps the current time, so each TimerOn restarts the full window.
		LoadTimer();
		SetTimeWatched();
		m_CurrentlyUnlockedWithAds = true;
		yield return null;
	}

	IEnumerator TimerOffCo()
	{
		TweenPosition.Begin(transform.Find("Timer").gameObject, 0.5f, new Vector3(-515f, -432, 0));
		yield return null;
	}
}
