using UnityEngine;
using UnityEngine.UI;
using KangaObjects;
using Core.Localisation;
using UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Core.Audio;
using Core.XP;
using Kanga;
using Kanga.Market;
using Core.Utils;
using DrawItServerObject;
using Assests.SDKManager.Scripts.Services.Ads;
using Assests.SDKManager.Scripts.Services.Analytics;
using Assests.SDKManager.Scripts.Services;

///<summary>
/// Shows the level up reward: coins and, when one is unlocked, a character
///</summary>
public class PopupLevelUpReward : PopupBase 
{
    const string ANIM_COINREWARD = "CoinReward";
    const string ANIM_CHARACTERREWARD = "CharacterReward";
    const string DOUBLE_COINS = "LEVEL_UP_DOUBLE_COINS";

    public const string PREFAB_NAME = "Prefabs/Popups/PopupLevelUpReward";
    // Properties set in the inspector
    [SerializeField] UIAnimator         m_animator;
    [SerializeField] Image              m_characterImage;
    [SerializeField] Text               m_levelText;
    [SerializeField] Text               m_coinsText;
    [SerializeField] Text               m_charUnlockText;
    [SerializeField] GameObject         m_continueButtonObject;
    [SerializeField] Image              m_imagePencil;
    int                     m_coinsEarned;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        // Coins come from the first currency unlock of the current level; an empty values list
        // throws here.
        m_coinsEarned = XPManager.Instance.GetSettingsForCurrentLevel().currencyUnlocks.values[0];
        m_coinsText.text = m_coinsEarned.ToString();
        m_levelText.text = XPManager.Instance.GetLevel().ToString();

        // The check and the loop below both find the first character the player does not yet own.
        if (!DoesHaveItemToUnlock())
        {
            m_animator.PlayAnimation(ANIM_COINREWARD);
        }
        else
        {
            m_animator.PlayAnimation(ANIM_CHARACTERREWARD);

            List < KangaObjects.Product > productList = ProductManager.Instance.GetAllShopProducts("characters", false);
            productList.AddRange(ProductManager.Instance.GetAllShopProducts("subscriptions", false));

            InventoryItem           newInvItem = null;
            CharacterThemeAccessor  thumbnailAccessor = null;
            int level = XPManager.Instance.GetLevel();

            // Once a character is found, later products at the same level are passed over.
            foreach (Product product in productList)
            {
                if (!thumbnailAccessor && level == product.extraData.levelUnlockRequirement)
                {
                    foreach (string invItemCode in product.GetInventoryItemCodes())
                    {
                        newInvItem = InventoryItemManager.Instance.GetInventoryItem(invItemCode);
                        if (newInvItem != null && !InventoryItemManager.Instance.GetPlayerOwnsInventoryItem(newInvItem))
                        {
                            thumbnailAccessor = InventoryItemThemeManager.Instance.GetItemInformation(newInvItem.clientID) as CharacterThemeAccessor;
                            if (thumbnailAccessor)
                            {
                                m_characterImage.sprite = thumbnailAccessor.m_characterPortrait;

                                m_charUnlockText.text = TextManager.Get("LevelUpUI.Unlocked");
                                m_imagePencil.sprite = thumbnailAccessor.m_spritePencil;
                                m_imagePencil.SetNativeSize();
                                break;
                            }
                        }
                    }
                }
            }

            // newInvItem is the character shown, granted and, when set, equipped.
            if (newInvItem != null)
            {
                // The character is granted once per Awake with a count of one, before the player
                // picks any coin option.
                MutationHistoryManager.Instance.DoInventoryTransaction(newInvItem.code, 1);

                DrawItGameSettings gameSettings = DrawItGameSettingsManager.Instance.GetGameSettings();
                if (gameSettings.levelUpResultsSettings.autoEquipCharacter)
                {
                    InventoryItemThemeManager.Instance.EquipItem(newInvItem);
                }
            }
        }


        // The continue button stays hidden until the configured delay passes.
        m_continueButtonObject.SetActive(false);
        StartCoroutine(ShowContinueButton());
        // Subscribed on Awake and removed in CloseAndReturn and when the popup is destroyed.
        AdManager.AdRewardVideoFinished += OnDoubleCoinsPressedVideo;
    }
    /// <summary>
    /// Removes the reward handler from the static event.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        AdManager.AdRewardVideoFinished -= OnDoubleCoinsPressedVideo;
    }
    /// <summary>
    /// Does the have item to unlock.
    /// </summary>
    /// <returns><c>true</c>, if have item to unlock was done, <c>false</c> otherwise.</returns>
    bool DoesHaveItemToUnlock()
    {
        // This must stay in step with the lookup in Awake so the chosen animation matches the
        // reward shown.
        bool isGot = false;
        List<KangaObjects.Product> productList = ProductManager.Instance.GetAllShopProducts("characters", false);
        productList.AddRange(ProductManager.Instance.GetAllShopProducts("subscriptions", false));
       
        InventoryItem newInvItem = null;
        CharacterThemeAccessor thumbnailAccessor = null;
        int level = XPManager.Instance.GetLevel();
        
        foreach (Product product in productList)
        {
            if (level == product.extraData.levelUnlockRequirement)
            {
                foreach (string invItemCode in product.GetInventoryItemCodes())
                {
                    newInvItem = InventoryItemManager.Instance.GetInventoryItem(invItemCode);
                    if (newInvItem != null)
                    {
                        bool gotChar =    InventoryItemManager.Instance.GetPlayerOwnsInventoryItem(newInvItem);
                        if (!gotChar)
                        {
                            thumbnailAccessor = InventoryItemThemeManager.Instance.GetItemInformation(newInvItem.clientID) as CharacterThemeAccessor;
                            if (thumbnailAccessor)
                            {
                                isGot = true;
                                break;
                            }
                        }
                    }
                }
            }
        }
        return isGot;
    }
    /// <summary>
    /// Shows the continue button.
    /// </summary>
    /// <returns>The continue button.</returns>
    IEnumerator ShowContinueButton () 
	{ 
		DrawItGameSettings gameSettings = DrawItGameSettingsManager.Instance.GetGameSettings ();
        
		// The delay setting is in milliseconds; 1500 waits 1.5 seconds of scaled time, so it
		// stalls while timeScale is 0.
		yield return new WaitForSeconds ((float)(gameSettings.levelUpResultsSettings.continueButtonDelay / 1000d)); 
		m_continueButtonObject.SetActive (true); 
	} 
    /// <summary>
    /// Defines a function which will be called from an animation - 
    /// we have an issue with timing in video callBack and not enough time to cover this up  - this call back disables it's canvas
    /// </summary>
    public void AnimEventHideScreen() 
	{
        // Hides the current screen while the video plays; CloseAndReturn turns it back on.
        UI.Screen screen = ScreenManager.Instance.GetCurrentScreen();
        screen.gameObject.SetActive(false);
    }
    /// <summary>
    /// Raises the no thanks pressed event.
    /// </summary>
    public void OnNoThanksPressed()
    {
        AudioManager.Instance.PlayOneShot(AudioClips.AUDIO_SFX_NOT_NOW, 2);
        // Coins are awarded only on a button press, never just by opening the popup.
        AwardCoins();
        CloseAndReturn();
    }
    /// <summary>
    /// Raises the double coins pressed event.
    /// </summary>
    public void OnDoubleCoinsPressed()
    {
        AudioManager.Instance.PlayOneShot(AudioClips.AUDIO_SFX_CONFIRM, 2);
        if (AdManager.Instance.IsRewardVideoAdReady)
        {
            AdManager.Instance.ShowRewardedAd("OnDoubleCoinsPressed");
        }
        else
        {
            // An ad that is not ready is treated as having no connection.
            PopupBase.ShowPopup<PopUpNoConnection>(PopUpNoConnection.PREFAB_NAME);
        }
    }
    /// <summary>
    /// Raises the double coins pressed video event.
    /// </summary>
    /// <param name="s">The s value.</param>
    public void OnDoubleCoinsPressedVideo(string s)
    {
        // The event is shared with other popups, so only the tag passed to ShowRewardedAd counts
        // here.
        if (s == "OnDoubleCoinsPressed")
        {
            // Awarding twice doubles the reward: 50 coins a level gives 100.
            AwardCoins();
            AwardCoins();
            CloseAndReturn();
            AudioManager.Instance.PlayOneShot(AudioClips.AUDIO_SFX_CONFIRM, -1);
        }
    }
    /// <summary>
    /// Awards the coins.
    /// </summary>
    void AwardCoins()
    {
        MutationHistoryManager.Instance.DoBankTransaction("coin", m_coinsEarned, "results_coins");
    }
    /// <summary>
    /// Closes the and return.
    /// </summary>
    void CloseAndReturn()
    {
        // The review prompt is requested once, on the first close while the "IsFirst" pref is
        // still 0.
        if (PlayerPrefs.GetInt("IsFirst") == 0)
        {
            UnityHelperFunc.Unity_Reviews();
            PlayerPrefs.SetInt("IsFirst", 1);
        }

        UI.Screen screen = ScreenManager.Instance.GetCurrentScreen();
        screen.gameObject.SetActive(true);
        // Unsubscribe before Close so a later ad finishing cannot award coins again.
        AdManager.AdRewardVideoFinished -= OnDoubleCoinsPressedVideo;
        Close();
    }
}
