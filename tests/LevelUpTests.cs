/*
 * Xunit tests for the level-up reward popup. Level 3 gives a coin reward and level 5 a character
 * reward, checked through the popup's serialized fields, PlayerPrefs, the bank balance and the
 * equipped character. Each test sets the level key before showing the popup, since GameTest starts
 * from empty PlayerPrefs.
 */
using Assests.SDKManager.Scripts.Services.Ads;
using Core.Utils;
using Kanga.Market;
using UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelUpTests : GameTest
{
    [Fact]
    public void CoinRewardWaitsToContinueAndAsksForAReviewOnce()
    {
        PlayerPrefs.SetInt("level", 3);
        Run("show PopupLevelUpReward");
        PopupLevelUpReward popup = Live<PopupLevelUpReward>();
        Assert.Equal("animation CoinReward", Animation(popup, "m_animator"));
        Assert.Equal("3", Field<Text>(popup, "m_levelText").text);
        // At level 3 the coin reward is 70, shown as text and paid in full by No thanks below.
        Assert.Equal("70", Field<Text>(popup, "m_coinsText").text);
        Assert.Equal(0, PlayerPrefs.GetInt("inventory_inv_PirateCharacter"));
        // The continue button is still hidden after 1.4 seconds and shown by 1.5, so it appears in
        // between.
        Run("wait 1.4");
        Assert.False(Field<GameObject>(popup, "m_continueButtonObject").activeSelf);
        Run("wait 0.1");
        Assert.True(Field<GameObject>(popup, "m_continueButtonObject").activeSelf);
        Assert.Contains("Store: review prompt requested", Run("press PopupLevelUpReward.OnNoThanksPressed"));
        Assert.Equal(70, BankManager.Instance.GetCurrencyBalance("coin"));
        // The first No thanks asks for a review and sets IsFirst to 1; the next time no review is
        // asked and the balance goes from 70 to 140.
        Assert.Equal(1, PlayerPrefs.GetInt("IsFirst"));
        Assert.Null(Live<PopupLevelUpReward>());
        Assert.DoesNotContain("review", Run("show PopupLevelUpReward", "press PopupLevelUpReward.OnNoThanksPressed"));
        Assert.Equal(140, BankManager.Instance.GetCurrencyBalance("coin"));
    }

    [Fact]
    public void CharacterLevelUnlocksAndEquipsTheCharacterAndDoublesThroughAVideo()
    {
        PlayerPrefs.SetInt("level", 5);
        Run("show PopupLevelUpReward");
        PopupLevelUpReward popup = Live<PopupLevelUpReward>();
        Assert.Equal("animation CharacterReward", Animation(popup, "m_animator"));
        Assert.Equal("PirateCharacter_portrait", Field<Image>(popup, "m_characterImage").sprite.name);
        Assert.Equal("PirateCharacter_pencil", Field<Image>(popup, "m_imagePencil").sprite.name);
        Assert.Equal("New character unlocked!", Field<Text>(popup, "m_charUnlockText").text);
        Assert.Equal(1, PlayerPrefs.GetInt("inventory_inv_PirateCharacter"));
        Assert.Equal("PirateCharacter", DrawItThemeUtils.Instance.GetCurrentlyEquippedBallID());

        Run("press PopupLevelUpReward.AnimEventHideScreen");
        Assert.False(ScreenManager.Instance.GetCurrentScreen().gameObject.activeSelf);
        AdManager.Instance.IsRewardVideoAdReady = false;
        // With no video ready, the no-connection popup opens and nothing is paid. After it closes
        // and a video is ready, doubling pays 180 and brings back the screen that
        // AnimEventHideScreen hid.
        Run("press PopupLevelUpReward.OnDoubleCoinsPressed");
        Assert.NotNull(Live<PopUpNoConnection>());
        Run("press PopUpNoConnection.ClosePressed");
        AdManager.Instance.IsRewardVideoAdReady = true;
        Run("press PopupLevelUpReward.OnDoubleCoinsPressed");
        Assert.Equal(180, BankManager.Instance.GetCurrencyBalance("coin"));
        Assert.True(ScreenManager.Instance.GetCurrentScreen().gameObject.activeSelf);
        Assert.Null(Live<PopupLevelUpReward>());

        Run("show PopupLevelUpReward");
        // With Pirate owned, a second level 5 popup shows the coin reward and grants nothing more.
        Assert.Equal("animation CoinReward", Animation(Live<PopupLevelUpReward>(), "m_animator"));
        Assert.Equal(1, PlayerPrefs.GetInt("inventory_inv_PirateCharacter"));
    }

    [Fact]
    public void CharacterLevelGrantsTheFirstCharacterNotYetOwned()
    {
        PlayerPrefs.SetInt("level", 5);
        // Pirate's product now grants both King and Pirate items, and Unicorn also needs level 5.
        // Pirate is still the one shown, granted and equipped, and Unicorn gets nothing.
        ProductManager.Instance.GetProductWithClientID("PirateCharacter").inventoryItemCodes = new[] { "inv_KingCharacter", "inv_PirateCharacter" };
        ProductManager.Instance.GetProductWithClientID("UnicornCharacter").extraData.levelUnlockRequirement = 5;
        Run("show PopupLevelUpReward");
        Assert.Equal("PirateCharacter_portrait", Field<Image>(Live<PopupLevelUpReward>(), "m_characterImage").sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("inventory_inv_PirateCharacter"));
        Assert.Equal(1, PlayerPrefs.GetInt("inventory_inv_KingCharacter"));
        Assert.Equal(0, PlayerPrefs.GetInt("inventory_inv_UnicornCharacter"));
        Assert.Equal("PirateCharacter", DrawItThemeUtils.Instance.GetCurrentlyEquippedBallID());
    }
}
