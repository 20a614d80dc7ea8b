/*
 * Checks the first start and a later start: the order of the start-up log lines, the defaults the
 * first start writes, and which screen each start opens.
 */
using Core.Utils;
using Kanga.Market;
using UI;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FirstStartRunsEveryInitStepAndOpensTheTutorial()
    {
        string[] steps = { "Debugger:", "AppDelegate: ready", "Notifications: all cancelled", "TensorFlow: model file:///android_asset/quickdraw_frozen_long_blacklist_strip_transformed.pb, labels file:///android_asset/classes.txt",
            "Inventory: 1 x inv_KingCharacter", "Ads: availability checked", "Inventory: 1 x inv_default_word_pack" };
        // Holds the position of the last step found. Each step must appear after it, so the
        // array's order is enforced, and the assert message names the step that broke it.
        int at = -1;
        foreach (string step in steps)
        {
            // IndexOf finds the first occurrence, so a step logged earlier and again later still
            // counts at its first place.
            Assert.True(Log.IndexOf(step) > at, step);
            at = Log.IndexOf(step);
        }
        Assert.DoesNotContain("Exception", Log);
        Assert.Equal("Doodler", PlayerPrefs.GetString("PLAYER_NAME"));
        Assert.Equal(1, PlayerPrefs.GetInt("inventory_inv_default_word_pack"));
        Assert.Equal("KingCharacter", DrawItThemeUtils.Instance.GetCurrentlyEquippedBallID());
        Assert.StartsWith("InteractiveTutorialScreen", Run("press ScreenManager.GetCurrentScreen"));
    }

    [Fact]
    public void LaterStartsGrantNothingAgainAndOpenHomeOnceTheTutorialIsDone()
    {
        Run("press SaveDataManager.SetBool COMPLETED_FTUE true");
        // The name is blanked before the restart, and it must come back as the default, so start
        // refills an empty name.
        SaveDataManager.SetString("PLAYER_NAME", "");
        Restart();
        Assert.Equal("HomeScreen(Clone)", ScreenManager.Instance.GetCurrentScreen().name);
        // The starting word pack and character are still at 1 after the second start, so neither
        // is granted twice.
        Assert.Equal(1, PlayerPrefs.GetInt("inventory_inv_default_word_pack"));
        Assert.Equal(1, PlayerPrefs.GetInt("inventory_inv_KingCharacter"));
        Assert.Equal("Doodler", PlayerPrefs.GetString("PLAYER_NAME"));
        Assert.True(InventoryItemManager.Instance.GetPlayerOwnsInventoryItem(InventoryItemManager.Instance.GetInventoryItemWithClientID("default_word_pack")));
    }
}
