/*
 * Wraps the Unity Ads SDK. It initializes on Start and shows plain ads on a one-in-three chance
 * unless ad removal was purchased. Rewarded videos grant the reward named by rewardType through
 * the gameplay controller when the video finishes. Callers must set rewardType before
 * ShowRewardedAd, because the callback reads it only at the end of the video.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
public class UnityAds : MonoBehaviour
{
    //--------VERY IMPORTANT----------//
    public UniversalScript US;

    public enum RewardType
    {
        none, repairAndFullfuel, doubleCoins
    }
    public RewardType rewardType;

    [SerializeField]
    string androidGameId = "YOUR_ANDROID_GAME_ID";
    [SerializeField]
    string iosGameId = "xxxx";

    // Start is called before the first frame update
    void Start()
    {
        InitializeAds();
    }

    public void InitializeAds()
    {
        // Initialization is skipped when ads are unsupported or already set up, so the show
        // methods can retry it whenever an ad is not ready.
        if (Advertisement.isSupported && !Advertisement.isInitialized)
        {
            Advertisement.Initialize(androidGameId);
        }
    }

    public bool IsAdReady()
    {
        return Advertisement.IsReady("rewardedVideo");
    }
    public void ShowAd()
    {
        if (!US.svg.adsRemovedPurchased)
        {
            if (Advertisement.IsReady())
            {
                // A ready ad is shown only when a is 0, so about one call in three.
                int a = UnityEngine.Random.Range(0, 3);//0,1,2
                if (a == 0)
                {
                    Advertisement.Show();
                }
            }
            else
            {
                InitializeAds();
            }
        }
    }

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // HandleShowResult runs when the video ends. Skipped or failed views grant nothing,
            // and a finished view with rewardType none grants nothing either.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            Debug.Log("Ads is not ready, try again.");
            InitializeAds();
        }
    }

    void HandleShowResult(ShowResult result)
    {      
        switch (result)
        {
            case ShowResult.Finished:
                if (rewardType == RewardType.repairAndFullfuel)
                {
                    US.gm.gamePlayRelated.RepairCarAndKeepPlaying_byUnityAds();
                }
                if (rewardType == RewardType.doubleCoins)
                {
                    US.gm.gamePlayRelated.DoubleCoins_byUnityAds();
                }
               
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
