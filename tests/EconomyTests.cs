/*
 * Xunit tests for coins, characters and the VIP bonus. Each test drives the game through the
 * host's text commands with Run, then reads the state back through the singletons, PlayerPrefs and
 * Live. Every test starts from the empty PlayerPrefs that GameTest sets up. Owns and Character
 * look items up by client ID in the inventory and theme managers.
 */
using System;
using Assests.SDKManager.Scripts.Services.Ads;
using Kanga.Market;
using UnityEngine;
using Xunit;

public class EconomyTests : GameTest
{
    static bool Owns(string clientID)
    {
        return InventoryItemManager.Instance.GetPlayerOwnsInventoryItem(InventoryItemManager.Instance.GetInventoryItemWithClientID(clientID));
    }

    static CharacterThemeAccessor Character(string clientID)
    {
        return (CharacterThemeAccessor)InventoryItemThemeManager.Instance.GetItemInformation(clientID);
    }

    [Fact]
    public void CharactersEquipAndUnicornGivesWayToKing()
    {
        InventoryItemAccessor equipped = null;
        // Captures the item passed to the static ItemEquipped event, so the equip command can be
        // checked by its client ID.
        Core.Utils.UIEvents.ItemEquipped += item => equipped = item;
        Run("press DrawItThemeUtils.EquipItem UnicornCharacter");
        Assert.Equal("UnicornCharacter", equipped.clientID);
        Assert.Equal("UnicornCharacter", Run("press DrawItThemeUtils.GetCurrentlyEquippedBallID").Trim());
        // Unicorn is equipped but not unlocked, while King is unlocked; once products are fetched,
        // the equipped character becomes King.
        Assert.False(DrawItThemeUtils.Instance.IsItemUnlocked(Character("UnicornCharacter")));
        Assert.True(DrawItThemeUtils.Instance.IsItemUnlocked(Character("KingCharacter")));
        Run("press DrawItThemeUtils.HandleProductsFetched");
        Assert.True(DrawItThemeUtils.Instance.IsItemEquipped(Character("KingCharacter")));
        DrawItThemeUtils.Instance.EquipItem(Character("PirateCharacter"));
        // Restart saves PlayerPrefs and rebuilds the scene, so the equipped ID and King's
        // inventory count of 1 must come back from the saved file.
        Restart();
        Assert.Equal("PirateCharacter", DrawItThemeUtils.Instance.GetCurrentlyEquippedBallID());
        Assert.Equal(1, PlayerPrefs.GetInt("inventory_inv_KingCharacter"));
    }

    [Fact]
    public void VipGrantsTheUnicornAndAPrizeBoxOncePerDay()
    {
        Assert.Contains("Ads: banner closed", Run("press DrawItBootStrap.VipOppo"));
        Assert.True(Owns("UnicornCharacter"));
        Assert.Equal("KingCharacter", DrawItThemeUtils.Instance.GetCurrentlyEquippedBallID());
        Assert.NotNull(Live<PrizeBoxCollectPopup>());
        Run("press PrizeBoxCollectPopup.OnCollectPressed", "press DrawItBootStrap.VipOppo");
        Assert.Null(Live<PrizeBoxCollectPopup>());
        // VipTime is written with DateTime.ToString in the current culture. Set 23 hours back it
        // gives no new prize box; set 24 hours back it gives one and stamps VipTime again, checked
        // as less than a minute old.
        PlayerPrefs.SetString("VipTime", DateTime.Now.AddHours(-23).ToString());
        Run("press DrawItBootStrap.VipOppo");
        Assert.Null(Live<PrizeBoxCollectPopup>());
        PlayerPrefs.SetString("VipTime", DateTime.Now.AddHours(-24).ToString());
        Run("press DrawItBootStrap.VipOppo");
        Assert.NotNull(Live<PrizeBoxCollectPopup>());
        Assert.True((DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("VipTime"))).TotalMinutes < 1);
    }

    [Fact]
    public void PrizeBoxOpensCollectsAndDoublesThroughAVideo()
    {
        Run("show PrizeBoxCollectPopup", "press PrizeBoxCollectPopup.OnDoublePressed");
        // Doubling pays 800 coins from an empty balance; collecting the second box below adds 400,
        // giving 1200.
        Assert.Equal("800", Run("press BankManager.GetCurrencyBalance coin").Trim());
        Assert.Null(Live<PrizeBoxCollectPopup>());

        int result = -1;
        PrizeBoxCollectPopup popup = Core.Utils.PopupBase.ShowPopup<PrizeBoxCollectPopup>(PrizeBoxCollectPopup.PREFAB_NAME, r => result = r);
        Run("back", "press PrizeBoxCollectPopup.OnOpenPressed");
        Assert.Equal("animation PrizeBoxOpening", Animation(popup, "m_prizeBoxAnimVIP"));
        Assert.False(Field<GameObject>(popup, "m_openButton").activeSelf);
        Assert.True(Field<GameObject>(popup, "m_doubleButton").activeSelf);
        Run("press PrizeBoxCollectPopup.OnCollectPressed");
        Assert.Equal(0, result);
        Assert.Equal(1200, BankManager.Instance.GetCurrencyBalance("coin"));
        Assert.Null(Live<PrizeBoxCollectPopup>());

        // With no video ready, doubling opens the no-connection popup, leaves the prize box open
        // and pays nothing.
        AdManager.Instance.IsRewardVideoAdReady = false;
        Run("show PrizeBoxCollectPopup", "press PrizeBoxCollectPopup.OnDoublePressed");
        Assert.NotNull(Live<PopUpNoConnection>());
        Assert.NotNull(Live<PrizeBoxCollectPopup>());
        Assert.Equal(1200, BankManager.Instance.GetCurrencyBalance("coin"));
    }

    [Fact]
    public void EachRewardPopupPaysItsVideoOnceAfterAnEarlierOneClosedAnotherWay()
    {
        Run("show PrizeBoxCollectPopup", "press PrizeBoxCollectPopup.OnCollectPressed");
        Run("show PrizeBoxCollectPopup", "press PrizeBoxCollectPopup.OnDoublePressed");
        // Collecting pays 400 and doubling 800, giving 1200. The level 4 popup, first closed with
        // back and then doubled, adds 160 to reach 1360. The second gacha popup's video adds 50 to
        // reach 1410, each paid once.
        Assert.Equal("1200", Run("press BankManager.GetCurrencyBalance coin").Trim());

        Run("press SaveDataManager.SetInt level 4", "show PopupLevelUpReward", "back");
        Run("show PopupLevelUpReward", "press PopupLevelUpReward.OnDoubleCoinsPressed");
        Assert.Equal("1360", Run("press BankManager.GetCurrencyBalance coin").Trim());

        Run("show PopupNotEnoughCoinsForGatcha", "back", "show PopupNotEnoughCoinsForGatcha");
        Run("press PopupNotEnoughCoinsForGatcha.OnVideoForCoinsPressed");
        Assert.Equal("1410", Run("press BankManager.GetCurrencyBalance coin").Trim());
    }
}
