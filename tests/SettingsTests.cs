/*
 * Covers the settings popup and audio lookup. It checks the sound, music and haptic toggles and
 * that each persists across a restart, the account, mail, privacy and restore buttons, clip lookup
 * in the audio group, and the redeem-code flow from settings to the unicorn reward. A toggle's
 * state is read from the animation its animator last played. On and Off appear when the popup
 * opens in a settled state, while SlideOn and SlideOff follow a press.
 */
using Assests.SDKManager.Scripts.GameConfig;
using Assests.SDKManager.Scripts.Services.HapticFeedback;
using Assests.SDKManager.Scripts.Services.RedeemCode;
using Core.Audio;
using Kanga.Market;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : GameTest
{
    [Fact]
    public void SoundAndMusicTogglesAreKeptAndSilenceSoundEffects()
    {
        Run("show PopUpSettings");
        // On a fresh start sound effects are on.
        Assert.Equal("animation On", Animation(Live<PopUpSettings>(), "m_sfxToggle"));
        // Turning sound effects off plays no sound, and the music press after it is silent too,
        // because effects are already off.
        Assert.DoesNotContain("Sound:", Run("press PopUpSettings.OnSoundTogglePressed", "press PopUpSettings.OnMusicTogglePressed"));
        Assert.Equal("animation SlideOff", Animation(Live<PopUpSettings>(), "m_sfxToggle"));
        Assert.Equal("animation SlideOff", Animation(Live<PopUpSettings>(), "m_musicToggle"));
        Restart();
        // Both switches are read back from saved data after the restart, not from the popup.
        Assert.False(AudioManager.Instance.SFXEnabled);
        Assert.False(AudioManager.Instance.MusicEnabled);
        Run("show PopUpSettings");
        Assert.Equal("animation Off", Animation(Live<PopUpSettings>(), "m_sfxToggle"));
        // Turning effects back on plays the confirm sound, since effects are on again by the time
        // it plays.
        Assert.Contains("Sound: AUDIO_SFX_CONFIRM", Run("press PopUpSettings.OnSoundTogglePressed"));
        Assert.Equal("animation SlideOn", Animation(Live<PopUpSettings>(), "m_sfxToggle"));
    }

    [Fact]
    public void AudioClipsAreFoundByNameAndByIndex()
    {
        AudioClipGroup group = Field<AudioClipGroup>(AudioManager.Instance, "m_audioClipGroup");
        // The cast shows InGameSounds values double as indexes into the clip group.
        Assert.Equal("AUDIO_SFX_CONFIRM", group.GetClipAtIndex((int)InGameSounds.AUDIO_SFX_CONFIRM).name);
        Assert.Equal("AUDIO_SFX_POPUP_APPEARS", group.GetClipAtIndex(9).name);
        Assert.Equal(3, group.GetClipFromName("AUDIO_SFX_CONFIRM").id);
        // An unknown name does not give null; it gives an entry whose name is null.
        Assert.Null(group.GetClipFromName("MENU_SELECT").name);
        // Closing the clear interstitial plays no sound.
        Assert.DoesNotContain("Sound:", Run("show PopupClearInterstitial", "press PopupClearInterstitial.OnClosePressed"));
    }

    [Fact]
    public void HapticToggleIsKeptAndReadBackAtStart()
    {
        Run("show PopUpSettings");
        // The haptic toggle group is visible in settings, so the haptic press below reaches a
        // shown control.
        Assert.True(Field<GameObject>(Live<PopUpSettings>(), "m_hapticToggleGroup").activeSelf);
        Run("press PopUpSettings.OnHapticTogglePressed");
        Assert.Equal("animation SlideOff", Animation(Live<PopUpSettings>(), "m_hapticToggle"));
        Restart();
        // The haptic switch is read back from saved data at start.
        Assert.False(HapticFeedbackManager.Instance.HapticEnabled);
    }

    [Fact]
    public void AccountMailPrivacyAndRestoreButtons()
    {
        Run("show PopUpSettings");
        Assert.Contains("Social: signed in", Run("press PopUpSettings.OnLogin"));
        Assert.Contains("Social: signed out", Run("press PopUpSettings.OnLoginOut"));
        Run("press PopUpSettings.OnEmailPressed");
        Assert.Equal("mailto:feedback@studio.example", Application.lastOpenedURL);
        Run("press PopUpSettings.OnPrivacyPolicyPressed");
        // Only the end of the privacy link is checked, including its "en" language folder.
        Assert.EndsWith("/en/PrivacyPolicy.html", Application.lastOpenedURL);
        Assert.Contains("Sound: AUDIO_SFX_CONFIRM", Run("press PopUpSettings.OnRestorePurchases"));
        // Restore purchases plays confirm and also closes settings.
        Assert.Null(Live<PopUpSettings>());
    }

    [Fact]
    public void RedeemCodeIsRefusedUnlessTheServerAnswersUnicorn()
    {
        bool loadingShown = false;
        RedeemCodeManager.ReddemCodeFinished += result =>
        {
            CanvasGroup group = Field<CanvasGroup>(Live<PopupRedeemCode>(), "loadingGroup");
            loadingShown = group.gameObject.activeSelf && group.alpha == 1;
        };
        Run("show PopUpSettings", "press PopUpSettings.OnRedeemCodePressed");
        PopupRedeemCode popup = Live<PopupRedeemCode>();
        // Opening the redeem popup closes settings.
        Assert.Null(Live<PopUpSettings>());
        CanvasGroup loading = Field<CanvasGroup>(popup, "loadingGroup");
        Run("press PopupRedeemCode.GetRedeemCode");
        Assert.True(loadingShown);
        // With an empty field the press still goes through the check, and it ends showing the
        // refusal text.
        Assert.True(Field<Text>(popup, "_textNotNow").gameObject.activeSelf);

        // Hidden by hand so the next refusal must show it again.
        Field<Text>(popup, "_textNotNow").gameObject.SetActive(false);
        Run("type PopupRedeemCode._textInputField FREEUNICORN", "press PopupRedeemCode.GetRedeemCode");
        // A code the server does not accept is logged as checked, then the field is cleared and
        // the refusal shown.
        Assert.Contains("checking \"FREEUNICORN\"", Log);
        Assert.False(loading.gameObject.activeSelf);
        Assert.Equal("", Field<InputField>(popup, "_textInputField").text);
        Assert.True(Field<Text>(popup, "_textNotNow").gameObject.activeSelf);

        // The answer begins with the unicorn conversion id followed by "|42". An accepted answer
        // closes the redeem popup, opens the unicorn popup, grants the item and equips it.
        RedeemCodeManager.Instance.answer = GameGlobalConfig.Convert_Unicorn_Character + "|42";
        Run("type PopupRedeemCode._textInputField GOODCODE", "press PopupRedeemCode.GetRedeemCode");
        Assert.Null(Live<PopupRedeemCode>());
        Assert.NotNull(Live<PopupUnicornCharacter>());
        Assert.True(InventoryItemManager.Instance.GetPlayerOwnsInventoryItem(InventoryItemManager.Instance.GetInventoryItemWithClientID("UnicornCharacter")));
        Assert.Equal("UnicornCharacter", DrawItThemeUtils.Instance.GetCurrentlyEquippedBallID());
    }
}
