/*
 * Checks the save layer from several sides. It checks that the manager's bucket set-up maps each
 * save key to the bucket that owns it, and that values written through commands survive a restart.
 * It also checks the settings read from the shipped asset, that every text key the game asks for
 * resolves, and that pausing schedules local reminders which resuming clears. Tests drive the game
 * with the inherited Run command strings and Restart, and read results back through managers,
 * PlayerPrefs and command output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using Core.Localisation;
using Core.Utils;
using Kanga;
using Xunit;

public class SaveDataTests : GameTest
{
    /// <summary>
    /// Reaches the save manager's bucket set-up, as it runs on start.
    /// </summary>
    class BucketProbe : DrawItSaveDataManager
    {
        /// <summary>
        /// Exposes the inherited key-to-bucket map so the test can see which bucket each save key
        /// was registered under.
        /// </summary>
        public Dictionary<string, BucketBase> Keys { get { return m_keyBucketDict; } }

        public void Create()
        {
            // Calls the bucket set-up directly on an object that never went through start-up, so
            // the test controls how many times it runs.
            CreateBuckets();
        }
    }

    [Fact]
    public void EveryBucketRegistersItsKeysAndADuplicateKeyThrows()
    {
        // The probe is built bare, so the Create on the next line is the first fill of the map.
        BucketProbe probe = new BucketProbe();
        probe.Create();
        // The dictionary indexer throws KeyNotFoundException for an unregistered key, so each line
        // fails either on a missing key or on a key held by the wrong bucket type.
        Assert.IsType<BucketMission>(probe.Keys[BucketMission.CURRENT_QUEST_INDEX]);
        Assert.IsType<BucketProducts>(probe.Keys[BucketProducts.VIDEO_REWARD_KEY]);
        Assert.IsType<BucketThemeManager>(probe.Keys[BucketThemeManager.CURRENT_THEME_SAVE_DATA]);
        Assert.IsType<BucketWords>(probe.Keys["m_wordPackInvCodeToWin"]);
        Assert.IsType<BucketProgress>(probe.Keys["level"]);
        Assert.IsType<BucketProgress>(probe.Keys["COMPLETED_FTUE"]);
        Assert.IsType<BucketGatcha>(probe.Keys["VipTime"]);
        // The theme bucket is the one checked to opt out of cloud save.
        Assert.False(probe.Keys["theme_save_data"].GetAllowsCloudSave());
        // Running the set-up a second time registers the same keys again, and that must throw
        // ArgumentException rather than silently overwrite.
        Assert.Throws<ArgumentException>(() => probe.Create());
    }

    [Fact]
    public void SavedValuesSurviveARestart()
    {
        Run("press SaveDataManager.SetInt level 7", "press SaveDataManager.SetBool COMPLETED_FTUE true");
        Restart();
        // The default of 0 would be printed if the key had been lost, so "7" after Trim, which
        // drops the trailing newline, proves the int was persisted.
        Assert.Equal("7", Run("press SaveDataManager.GetInt level 0").Trim());
        Assert.True(SaveDataManager.GetBool("COMPLETED_FTUE", false));
    }

    [Fact]
    public void GameSettingsComeFromTheShippedAsset()
    {
        DrawItServerObject.DrawItGameSettings settings = DrawItGameSettingsManager.Instance.GetGameSettings();
        // Assert.Same checks reference identity, so the derived and base managers must hand out
        // one settings object.
        Assert.Same(settings, GameSettingsManager.Instance.GetGameSettings());
        // These numbers are the shipped asset's values. Each reader is reached through its own
        // manager or screen, so the path from asset to caller is tested as well as the value.
        Assert.Equal(2, settings.pushNotificationInfos.Length);
        Assert.Equal(50, settings.gatchaSettings.videoForCoins);
        Assert.Equal(100, WordPacksScreen.GetGatchaCost());
        Assert.Equal(1500, settings.levelUpResultsSettings.continueButtonDelay);
        Assert.Equal(3, settings.subscriptionSettings.trialPeriodLength);
        Assert.Equal(50, Core.XP.XPManager.Instance.GetSettingsForCurrentLevel().currencyUnlocks.values[0]);
    }

    [Fact]
    public void EveryKeyTheGameAsksForHasItsText()
    {
        string[] keys = { "Default.PlayerName", "PopupNotEnoughCoinsForGatcha.RewardButton", "SubscriptionPopup.SmallPrintAndroid",
            "SubscriptionPopup.price1", "SubscriptionPopup.price2", "SubscriptionPopup.SmallButtonText", "SubscriptionPopup.PrivacyPolicy",
            "SubscriptionPopup.TermsOfUse", "LevelUpUI.Unlocked" };
        // Each reminder entry stores a text key for its title and another for its message, so
        // every entry adds two keys to check.
        IEnumerable<string> reminderKeys = DrawItGameSettingsManager.Instance.GetGameSettings().pushNotificationInfos.SelectMany(p => new[] { p.title, p.message });
        foreach (string key in keys.Concat(reminderKeys))
        {
            Assert.NotEqual(key, TextManager.Get(key));
        }
        Assert.Equal("No.Such.Key", TextManager.Get("No.Such.Key"));
    }

    [Fact]
    public void PauseSchedulesEachReminderAndResumeCancelsThem()
    {
        Run("pause");
        // Pausing must queue exactly these two reminders, each as a (delay, title, message) tuple,
        // in this order. The titles are compared as resolved text, not as keys.
        Assert.Equal(new[] { (86400000L, "Your pencil misses you", "Come back and draw a few words today."),
            (259200000L, "New words to draw", "Fresh words are waiting in your packs.") }, LocalPushNotification.scheduled);
        Run("resume");
        // Resuming must empty the whole scheduled list, not only the entries it finds.
        Assert.Empty(LocalPushNotification.scheduled);
    }
}
