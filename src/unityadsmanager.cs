/*
 * Start initializes the monetization service and begins polling for the banner placement.
 * ShowAdRew freezes the game with timeScale 0 and waits frame by frame for the rewarded placement
 * before showing it. AdFinished sets WatchedAds to true only on Finished. It hides WatchManager
 * and sets timeScale back to 1 for each of the three results it handles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Monetization;
using ShowResult = UnityEngine.Monetization.ShowResult;


public class unityadsmanager : MonoBehaviour
{
    public bool WatchedAds;
    public GameObject WatchManager;
    public bool testMode = false;
    [SerializeField] string AppID = "YOUR_GAME_ID";
    public string placementIdRew = "rewardedVideo";
    public string bannerPlacement = "bannerae";
   
    void Start()
    {
        AppID = "YOUR_GAME_ID";
        WatchedAds = false;
        Monetization.Initialize(AppID, testMode);
        StartCoroutine(ShowBannerWhenReady());
    }

    IEnumerator ShowBannerWhenReady()
    {
        // WaitForSeconds uses scaled time, so this poll stalls while ShowAdRew holds timeScale at
        // 0.
        while (!Advertisement.IsReady(bannerPlacement))
        {
            yield return new WaitForSeconds(0.5f);
        }
        Advertisement.Banner.Show(bannerPlacement);
    }

    public void ShowAdRew()
    {
        StartCoroutine(WaitForAd());
        Time.timeScale = 0;
    }

    

    public bool CheckIfAdisReady()
    {
        return Monetization.IsReady(placementIdRew);
    }

    IEnumerator WaitForAd()
    {
        while (!Monetization.IsReady(placementIdRew))
        {
            // yield return null still resumes every frame when timeScale is 0, which is the state
            // this wait runs in after ShowAdRew.
            yield return null;
        }

        ShowAdPlacementContent ad = Monetization.GetPlacementContent(placementIdRew) as ShowAdPlacementContent;

        if (ad != null)
        {
            ad.Show(AdFinished);
        }
    }

    void AdFinished(ShowResult result)
    {
        // Skipped and Failed get the same handling as Finished, except that WatchedAds is set to
        // false.
        if (result == ShowResult.Finished)
        {
            // Reward the user for watching the ad to completion.


            WatchedAds = true;
            WatchManager.SetActive(false);
            Time.timeScale = 1f;
        }
        else if (result == ShowResult.Skipped)
        {
            // Do not reward the user for skipping the ad.
            WatchedAds = false;
            WatchManager.SetActive(false);
            Time.timeScale = 1f;
        }
        else if (result == ShowResult.Failed)
        {
            WatchedAds = false;
            WatchManager.SetActive(false);
            Time.timeScale = 1f;
        }
    }

    public void BannerAds()
    {
        
        
    }
}
