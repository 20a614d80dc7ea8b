/*
 * Checks the word-pack lookups, which pack a gatcha would win, the packs given at milestone
 * levels, and the not-enough-coins popup with its video reward. Packs are granted through Grant,
 * which records an inventory transaction by item code. Levels are set through SaveDataManager.
 */
using System.Linq;
using Assests.SDKManager.Scripts.Services.Ads;
using Core.Utils;
using Kanga.Market;
using UnityEngine;
using Xunit;

public class WordTests : GameTest
{
    static void Grant(string clientID)
    {
        // Looks up the item by client id and records a transaction of one for its inventory code.
        MutationHistoryManager.Instance.DoInventoryTransaction(InventoryItemManager.Instance.GetInventoryItemWithClientID(clientID).code, 1);
    }

    [Fact]
    public void PacksAndAccessorsAreFoundByKey()
    {
        // GetPack is keyed by the inventory code with the "inv_" prefix, while the accessors are
        // keyed by the bare id. The wrong form of key, or an unknown word, returns null.
        Assert.Equal("space_word_pack", WordsManager.Instance.GetPack("inv_space_word_pack").name);
        Assert.Equal("cat", WordsManager.Instance.GetWordAccessor("cat").m_wordID);
        Assert.Equal("travel_word_pack_icon", WordsManager.Instance.GetPackAccessor("travel_word_pack").displayTexture.name);
        Assert.Null(WordsManager.Instance.GetPack("space_word_pack"));
        Assert.Null(WordsManager.Instance.GetWordAccessor("giraffe"));
        Assert.Null(WordsManager.Instance.GetPackAccessor("inv_travel_word_pack"));
    }

    [Fact]
    public void GatchaWinIsTheFirstUnownedPackOfItsRarity()
    {
        // Each rarity offers the first pack the player does not own. Once the only unowned pack of
        // each rarity is granted, both return null.
        Assert.Equal("animals_word_pack", WordsManager.Instance.GetFirstCommonWordPackForGatchaWin().name);
        Assert.Equal("space_word_pack", WordsManager.Instance.GetFirstRareWordPackForGatchaWin().name);
        Grant("animals_word_pack");
        Grant("space_word_pack");
        Assert.Null(WordsManager.Instance.GetFirstCommonWordPackForGatchaWin());
        Assert.Null(WordsManager.Instance.GetFirstRareWordPackForGatchaWin());
    }

    [Fact]
    public void EachMilestoneLevelGivesItsPackOnce()
    {
        // Level 4 is a milestone, so GetLevel prints True and names the travel pack.
        // SetGameLevelVip then marks it given, and that stays true across a restart.
        Assert.Equal("True", Run("press SaveDataManager.SetInt level 4", "press WordsManager.GetLevel").Trim());
        Assert.Equal("travel_word_pack", Run("press WordsManager.GetWordsItemVip").Trim());
        Run("press WordsManager.SetGameLevelVip");
        Assert.Equal("False", Run("press WordsManager.GetLevel").Trim());
        Restart();
        Assert.False(WordsManager.Instance.GetLevel());
        // Each of these levels reports its own pack. Setting a non-milestone level such as 5
        // reports nothing.
        foreach ((int level, string pack) in new[] { (8, "camping_word_pack"), (12, "going_out_word_pack"), (17, "jewelry_word_pack"), (25, "mythical_word_pack") })
        {
            SaveDataManager.SetInt("level", level);
            Assert.True(WordsManager.Instance.GetLevel());
            Assert.Equal(pack, WordsManager.Instance.GetWordsItemVip);
        }
        SaveDataManager.SetInt("level", 5);
        Assert.False(WordsManager.Instance.GetLevel());
    }

    [Fact]
    public void NotEnoughCoinsShowsOwnedPacksAndClosesOnceTheGatchaIsAffordable()
    {
        // The travel pack is both owned and saved as the pack to win, so it is the cell marked
        // with the VIP icon and new badge. The default pack is owned but unmarked.
        Grant("travel_word_pack");
        PlayerPrefs.SetString("m_wordPackInvCodeToWin", "inv_travel_word_pack");
        Run("show PopupNotEnoughCoinsForGatcha");
        PopupNotEnoughCoinsForGatcha popup = Live<PopupNotEnoughCoinsForGatcha>();
        // The 50 in the button text matches the settings value videoForCoins checked in
        // SaveDataTests.
        Assert.Equal("Watch a video for 50 coins", Field<UnityEngine.UI.Text>(popup, "m_ButtonText").text);
        GridWordPackCell[] cells = Object.FindObjectsOfType(typeof(GridWordPackCell)).Cast<GridWordPackCell>().ToArray();
        Assert.Equal(new[] { "texture default_word_pack_icon", "texture travel_word_pack_icon" }, cells.Select(c => Field<Object>(c, "m_iconImage").ToString()));
        Assert.Equal(new[] { false, true }, cells.Select(c => Field<GameObject>(c, "VipIcon").activeSelf));
        Assert.Equal(new[] { false, true }, cells.Select(c => Field<GameObject>(c, "NewBadge").activeSelf));
        Assert.All(cells, c => Assert.Equal("animation GridCellIcon-Active", Animation(c, "m_animator")));

        Assert.Contains("Analytics: Reward_Video {Levels_1: CoinsVideo}", Run("press PopupNotEnoughCoinsForGatcha.OnVideoForCoinsPressed"));
        // Each video adds 50 coins. At 100, the gatcha cost, the second video also closes the
        // popup.
        Assert.Equal(50, BankManager.Instance.GetCurrencyBalance("coin"));
        Assert.NotNull(Live<PopupNotEnoughCoinsForGatcha>());
        Run("press PopupNotEnoughCoinsForGatcha.OnVideoForCoinsPressed");
        Assert.Equal(100, BankManager.Instance.GetCurrencyBalance("coin"));
        Assert.Null(Live<PopupNotEnoughCoinsForGatcha>());

        // With no reward video ready, the press opens the no-connection popup. The coins popup
        // stays open until it is closed, which plays the not-now sound.
        AdManager.Instance.IsRewardVideoAdReady = false;
        Run("show PopupNotEnoughCoinsForGatcha", "press PopupNotEnoughCoinsForGatcha.OnVideoForCoinsPressed");
        Assert.NotNull(Live<PopUpNoConnection>());
        Assert.Contains("Sound: AUDIO_SFX_NOT_NOW", Run("press PopupNotEnoughCoinsForGatcha.OnClosePressed"));
        Assert.Null(Live<PopupNotEnoughCoinsForGatcha>());
    }
}
