using UnityEngine;
using GoogleMobileAds.Api;
using System;
using UnityEngine.SceneManagement;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    private RewardBasedVideoAd rewardBasedVideom;
    public bool Requesting, Loading, Loaded;
    void Start()
    {
        this.RequestRewardBasedVideo();
    }
    void Update()
    {
        if (rewardBasedVideom != null && !rewardBasedVideom.IsLoaded())
        {

            Requesting = false;
            Loading = true;
        }
        else if (rewardBasedVideom != null && rewardBasedVideom.IsLoaded())
        {
            Requesting = false;
            Loading = false;
            Loaded = true;
        }
    }
    
    public void ShowAd()
    {
        this.showAdd();
    }
    public void RequestRew()
    {
        RequestRewardBasedVideo();
    }
    private void RequestRewardBasedVideo()
    {


    #if UNITY_ANDROID
        string adUnitId = "YOUR_ANDROID_REWARDED_AD_UNIT_ID";
    #elif UNITY_IPHONE
        string adUnitId = "YOUR_IOS_REWARDED_AD_UNIT_ID";
    #else
        string adUnitId = "unexpected_platform";
    #endif
        RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, adUnitId);
        rewardBasedVideom = rewardBasedVideo;
        Requesting = true;

    }
    private void showAdd()
    {
        if (rewardBasedVideom.IsLoaded())
        {
            // The ad is shared: handlers from an earlier show are taken off first, so each show rewards once.
            rewardBasedVideom.OnAdRewarded -= HandleRewardBasedVideoRewarded;
            rewardBasedVideom.OnAdClosed -= HandleRewardBasedVideoClosed;
            rewardBasedVideom.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
            rewardBasedVideom.OnAdRewarded += HandleRewardBasedVideoRewarded;
            rewardBasedVideom.OnAdClosed += HandleRewardBasedVideoClosed;
            rewardBasedVideom.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            rewardBasedVideom.Show();
        }
    }
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        transform.parent.GetComponent<RewardParent>().ShowedAds();
    }
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        transform.parent.GetComponent<RewardParent>().FailedAds();
    }
    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        transform.parent.GetComponent<RewardParent>().FailedAds();
    }
}
