/*
 * Plays the "rewardedVideo" Unity Ads placement and grants a reward only when the viewer watches
 * to the end. Each Show method checks that the placement is ready first, so if it is not ready
 * nothing happens and no callback runs. The scene reward starts the GUI timer and opens the scene
 * when the camera is on floor 1. The character reward uses the button saved in curPlayAds between
 * the Show call and its callback.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class UnityAdsController :Singleton<UnityAdsController> {

    /// <summary>
    /// Set by ShowRewardOpenCharacter, then read and cleared by its callback; a second call before
    /// the first result arrives replaces it.
    /// </summary>
    public PlayAdsButton curPlayAds;

    public void ShowRewardOpenScene()
    {
        // Check if UnityAds ready before calling Show method:
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleResultOpenScene };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleResultOpenScene(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:            // 광고를 끝까지 시청했다면
                switch (JungangJojulja._Instance.m_Camera.m_CurrentFloor)
                {
                    // Floor 0 grants nothing for a finished ad.
                    case 0:
                        break;
                    case 1:
                        JungangJojulja._Instance.transform.Find("GUI").Find("Timer").GetComponent<Timer>().TimerOn();
                        JungangJojulja._Instance.OpenScene();
                        break;
                }
                break;
            case ShowResult.Skipped:            // 광고를 띵깡쳤다면
                break;
            case ShowResult.Failed:
                break;
        }
    }

    public void ShowRewardOpenCharacter(PlayAdsButton PlayAds)
    {
        curPlayAds = PlayAds;
        // Check if UnityAds ready before calling Show method:
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleResultOpenCharacter };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleResultOpenCharacter(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                JungangJojulja._Instance.localData.SetCharacterPossible( curPlayAds.cNum );

                // Unity destroys the object at the end of the frame, so curPlayAds is still usable
                // on the next lines.
                Destroy(curPlayAds.gameObject);

                curPlayAds.character.isLocked = false;

                curPlayAds = null;
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }

}
