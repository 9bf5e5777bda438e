/*
 * The AdMob banner, loaded when it starts. Intro shows it only while LocalData.GetAdsMode() is 0.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobJojuljaBanner : Singleton<AdmobJojuljaBanner>
{
    public string m_AdUnitId;

    BannerView m_Banner;

    void Start()
    {
        m_Banner = new BannerView(m_AdUnitId);
        m_Banner.LoadAd(new AdRequest.Builder().Build());
    }
}
