using System;
using UnityEngine;

/// <summary>
/// Holds the reward video ad and hands its reward to ControlAdRewardVideo.
/// </summary>
public class MobileRewardAd : MonoBehaviour
{
    public static MobileRewardAd instance;
    public RewardBasedVideoAd rewardBasedVideoAd;

    void Awake()
    {
        instance = this;
        rewardBasedVideoAd = new RewardBasedVideoAd();
        rewardBasedVideoAd.OnAdRewarded += HandleRewardBasedVideoRewarded;
        DontDestroyOnLoad(gameObject);
    }

    void HandleRewardBasedVideoRewarded(object sender, EventArgs args)
    {
        ControlAdRewardVideo.instance.Reward();
    }
}
