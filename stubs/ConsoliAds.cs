// Stands in for the ConsoliAds ads SDK: ads are only printed, and a rewarded video counts
// as watched at once unless a test says none is available.
using System;
using UnityEngine;

public class ConsoliAds
{
    // A test may set this to false to act as if no rewarded video is ready.
    public static bool rewardedVideoAvailable = true;

    public static event Action onRewardedVideoAdCompletedEvent;

    public static ConsoliAds Instance { get; } = new ConsoliAds();

    private ConsoliAds()
    {
    }

    public void ShowInterstitial(int scene)
    {
        Debug.Log("ConsoliAds: interstitial shown for scene " + scene);
    }

    public void ShowRewardedVideo(int scene)
    {
        if (!IsRewardedVideoAvailable(scene))
        {
            Debug.Log("ConsoliAds: no rewarded video is ready for scene " + scene);
            return;
        }
        Debug.Log("ConsoliAds: rewarded video watched for scene " + scene);
        onRewardedVideoAdCompletedEvent?.Invoke();
    }

    public bool IsRewardedVideoAvailable(int scene)
    {
        return rewardedVideoAvailable;
    }
}
