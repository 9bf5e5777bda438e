/*
 * The AdMob interstitial: each call shows the ad loaded before, if any, and loads the next one.
 * Its callers ask only while LocalData.GetAdsMode() is 0.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobJojulja : Singleton<AdmobJojulja>
{
    public string m_AdUnitId;

    InterstitialAd m_Interstitial;

    public void ShowAdRoutine()
    {
        if (m_Interstitial != null && m_Interstitial.IsLoaded())
            m_Interstitial.Show();
        m_Interstitial = new InterstitialAd(m_AdUnitId);
        m_Interstitial.LoadAd(new AdRequest.Builder().Build());
    }
}
