using UnityEngine;
using KangaObjects;
using Kanga;
using Kanga.Market;
using Core.Audio;
using Core.XP;
using UI;
using Core.Utils;
using DrawItServerObject;
using Assests.SDKManager.Scripts.Services.Ads;
using System.Collections.Generic;
using Assests.SDKManager.Scripts.Services.Analytics;

///<summary>
/// Offers coins for watching a video when the player cannot afford a word pack
///</summary>
public class PopupNotEnoughCoinsForGatcha : PopupBase 
{
    const string REWARD_AD_COINS = "COINS";
    public const string PREFAB_NAME = "Prefabs/Popups/PopupNotEnoughCoinsForGatcha";
    // Properties set in the inspector
    [SerializeField] UnityEngine.UI.Text m_ButtonText;
    [SerializeField] GridPacksOwned m_gridPacksOwned;
    /// <summary>
    /// Awake this instance.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        // The owned-pack grid is configured once, on Awake.
        m_gridPacksOwned.Configure();
        DrawItGameSettings gameSettings = DrawItGameSettingsManager.Instance.GetGameSettings();
        // The button text shows the configured coin amount through the localised format string.
        m_ButtonText.text = string.Format(Core.Localisation.TextManager.Get("PopupNotEnoughCoinsForGatcha.RewardButton"), gameSettings.gatchaSettings.videoForCoins);
        // Must be removed on every close path, or a later video would keep calling this handler.
        AdManager.AdRewardVideoFinished += AwardCoins;
    }
    /// <summary>
    /// Removes the reward handler from the static event.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        AdManager.AdRewardVideoFinished -= AwardCoins;
    }
    /// <summary>
    /// Raises the close pressed event.
    /// </summary>
    public void OnClosePressed()
    {
        AdManager.AdRewardVideoFinished -= AwardCoins;
        AudioManager.Instance.PlayOneShot(AudioClips.AUDIO_SFX_NOT_NOW, 2);
        Close();
    }
    /// <summary>
    /// Raises the video for coins pressed event.
    /// </summary>
    public void OnVideoForCoinsPressed()
    {
        AudioManager.Instance.PlayOneShot(AudioClips.AUDIO_SFX_CONFIRM, 2);
        if (AdManager.Instance.IsRewardVideoAdReady)
        {
            AdManager.Instance.ShowRewardedAd("OnVideoForCoinsPressed");
        }
        else
        {
            PopupBase.ShowPopup<PopUpNoConnection>(PopUpNoConnection.PREFAB_NAME);
        }
    }
    /// <summary>
    /// Awards the coins.
    /// </summary>
    /// <param name="s">The s value.</param>
    private void AwardCoins(string s)
    {
        // Only ads started from this popup's button are rewarded.
        if (s == "OnVideoForCoinsPressed")
        {
            DrawItGameSettings gameSettings = DrawItGameSettingsManager.Instance.GetGameSettings();
            MutationHistoryManager.Instance.DoBankTransaction("coin", gameSettings.gatchaSettings.videoForCoins, "none");
            // The popup closes only once the balance covers the pack cost; otherwise it stays open
            // for another video.
            if (BankManager.Instance.GetCurrencyBalance("coin") >= WordPacksScreen.GetGatchaCost())
            {
                AdManager.AdRewardVideoFinished -= AwardCoins;
                Close();
            }
            // The event is sent for every rewarded video, whether or not the popup closed.
            Dictionary<string, string> eventProperties = new Dictionary<string, string>();
            eventProperties.Add("Levels_" + XPManager.Instance.GetLevel().ToString(), "CoinsVideo");
            AnalyticsManager.Instance.UpLoadTDEvent("Reward_Video", eventProperties);
        }
    }
}
