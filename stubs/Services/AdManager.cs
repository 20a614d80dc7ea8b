// Stand-in for the ad network's SDK (banner and rewarded video ads). No ad is shown: a rewarded video
// is ready unless a test says otherwise, and showing one reports it as watched at once.
using System;
using UnityEngine;

namespace Assests.SDKManager.Scripts.Services.Ads
{
    public class AdManager : Extentions.MonoSingleton<AdManager>
    {
        public static event Action<string> AdRewardVideoFinished;

        public bool IsRewardVideoAdReady { get; set; } = true;

        public void InitAdsAvailability()
        {
            Debug.Log("Ads: availability checked");
        }

        public void CloseBannerAd()
        {
            Debug.Log("Ads: banner closed");
        }

        public void ShowRewardedAd(string placement)
        {
            Debug.Log("Ads: rewarded video watched at " + placement);
            AdRewardVideoFinished?.Invoke(placement);
        }
    }
}
