/*
 * Checks rewarded and interstitial ads through the game: an ad character's button unlocks its
 * number for good, the scene reward unlocks the Restaurant for 15 minutes, and ad mode 0 requests
 * interstitials. Private ad state is read and set by reflection, and the stored AdsTimer is
 * backdated to force expiry.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
    // Only a test may make a rewarded ad ready, and only in its own code.
    static void WithAd(params string[] commands)
    {
        // The finally clears s_Ready even if a command throws, so no later test starts with an ad
        // ready.
        FieldInfo ready = typeof(UnityEngine.Advertisements.Advertisement).GetField("s_Ready", BindingFlags.NonPublic | BindingFlags.Static);
        ready.SetValue(null, true);
        try { Run(commands); }
        finally { ready.SetValue(null, false); }
    }

    const string Reward = "press Game/GameManager ShowRewardOpenScene", ToRestaurant = "down @Beach/SignToRestaurant";

    static void Expire()
    {
        // Sixteen minutes back is past the 15-minute unlock; the 1.1-second wait lets frames run
        // so the expiry shows.
        PlayerPrefs.SetString("AdsTimer", DateTime.Now.AddMinutes(-16).ToString());
        Run("wait 1.1");
    }

    static Juingong Kid(string name, float x, int number)
    {
        Juingong kid = Scenes.Character(Program.Find("Beach"), name, x, -3f, 0);
        kid.isAdsCharacter = true;
        kid.AdsCharacterNum = number;
        // Lets the new character's set-up run before the caller checks its lock and button.
        Run("wait 0.1");
        return kid;
    }

    /// <summary>
    /// The tests compare it by reference to tell a reused interstitial from a new one.
    /// </summary>
    static object Interstitial { get { return typeof(AdmobJojulja).GetField("m_Interstitial", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AdmobJojulja.Instance); } }

    [Fact]
    public void ALockedCharacterCarriesTheAdButtonAndAWatchedAdUnlocksItForGood()
    {
        StartGame();
        Juingong kid = Kid("Kid", 10f, 7);
        PlayAdsButton button = Get<PlayAdsButton>("Beach/Kid/AdsButton(Clone)");
        Assert.Contains(button, Game.PlayAdsButtonList);
        // With no ad ready the press changes nothing.
        Run("down @Beach/Kid/AdsButton(Clone)", "up");
        Assert.True(kid.isLocked && button != null);
        WithAd("down @Beach/Kid/AdsButton(Clone)", "up");
        Assert.False(kid.isLocked);
        Assert.True(button == null && Game.localData.IsCharacterPossible(7));

        // A new character with number 7 starts unlocked; one with number 8 stays locked.
        Juingong again = Kid("Again", 12f, 7), other = Kid("Other", 14f, 8);
        Assert.False(again.isLocked);
        Assert.Null(again.transform.Find("AdsButton(Clone)"));
        Assert.True(other.isLocked && !Game.localData.IsCharacterPossible(8));
    }

    [Fact]
    public void TheSceneRewardOpensTheRestaurantFor15MinutesOnly()
    {
        StartGame();
        Timer timer = Get<Timer>("Game/GameManager/GUI/Timer");
        // On the Beach the reward starts no timer; in the Restaurant it shows the lock screen
        // until an ad is ready.
        WithAd(Reward);
        Assert.False(timer.m_CurrentlyUnlockedWithAds);
        Run(ToRestaurant, "up", "wait 2.1", Reward);
        Assert.True(Game.lockScreen.activeSelf);
        WithAd(Reward, "wait 1.1");
        Assert.False(Game.lockScreen.activeSelf || Game.m_Camera.curSceneLocked);
        Assert.StartsWith("14:5", timer.timeText.text);
        Expire();
        Assert.True(Game.lockScreen.activeSelf && Game.m_Camera.curSceneLocked && !timer.m_CurrentlyUnlockedWithAds);

        WithAd(Reward);
        // An expiry while away from the Restaurant locks nothing now, only the next visit.
        Run("down @Restaurant/SignToBeach", "up", "wait 2.1");
        Expire();
        Assert.False(Game.m_Camera.curSceneLocked || timer.m_CurrentlyUnlockedWithAds);
        Run(ToRestaurant, "up", "wait 2.1");
        Assert.True(Game.lockScreen.activeSelf);
    }

    [Fact]
    public void InAdMode0TheWeatherMenuAndASignAskForAnInterstitial()
    {
        StartGame();
        Assert.Null(Interstitial);
        Run("press Game/GameManager/Weather PushButton", "wait 1.5");
        object first = Interstitial;
        Assert.NotNull(first);
        Run("press Game/GameManager/Weather PushButton", "wait 1.5");
        Assert.Same(first, Interstitial);
        Run(ToRestaurant, "up", "wait 2.1");
        object second = Interstitial;
        Assert.NotSame(first, second);
        Run("press Game/GameManager/Weather PushButton");
        Assert.Same(second, Interstitial);
    }
}
