/*
 * Drives the screen stack and several popups through Run commands and checks what is live
 * afterwards. It also checks the engine-wide Time.timeScale and AudioListener.volume, which some
 * popups hold at zero while they show. Screen order is read through Current, and a null from the
 * inherited Live lookup is taken to mean a popup is closed.
 */
using Assests.SDKManager.Scripts.Services.GameData;
using Core.Utils;
using UI;
using UnityEngine;
using Xunit;

public class ScreenAndPopupTests : GameTest
{
    static string Current()
    {
        // The null-conditional gives null once the stack is empty, as after the last pop in the
        // stack test.
        return ScreenManager.Instance.GetCurrentScreen()?.name;
    }

    [Fact]
    public void ScreensPushBehindReplaceAndPop()
    {
        // Pushing prints the new screen's description. Stripping \r keeps the comparison
        // independent of line endings.
        Assert.Equal("GameScreen(Clone) (Screen)\n", Run("press DrawItScreenManager.PushScreen GAME_SCREEN").Replace("\r", ""));
        // The trailing true pushes the results screen behind the current one, so the game screen
        // stays on top until the following pop uncovers results.
        Run("press DrawItScreenManager.PushScreen RESULTS_SCREEN true");
        Assert.Equal("GameScreen(Clone)", Current());
        Run("press DrawItScreenManager.PopScreen");
        Assert.Equal("ResultsScreen(Clone)", Current());
        // Replace swaps only the top screen. The next pop reaches the tutorial screen that has
        // lain under everything since start.
        Run("press DrawItScreenManager.ReplaceScreen CUSTOMISATION_SCREEN");
        Assert.Equal("CustomiseScreen(Clone)", Current());
        Run("press DrawItScreenManager.PopScreen");
        Assert.Equal("InteractiveTutorialScreen(Clone)", Current());
        Run("press DrawItScreenManager.PushScreen GATCH_SCREEN", "press DrawItScreenManager.ReplaceAllScreens TUTORIAL_SCREEN", "press DrawItScreenManager.PopScreen");
        Assert.Null(Current());
        Assert.Empty(Object.FindObjectsOfType(typeof(Screen)));
    }

    [Fact]
    public void NoConnectionPausesTimeAndSoundUntilClosed()
    {
        Run("show PopUpNoConnection");
        // While the popup shows, game time and sound are both held at zero. Closing it must
        // restore each to 1.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, AudioListener.volume);
        Run("press PopUpNoConnection.ClosePressed");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
        Assert.Null(Live<PopUpNoConnection>());
    }

    [Fact]
    public void ClearInterstitialOffersContinueAfterThreeRealSecondsAndBackCloses()
    {
        // Starts at -1 so that a later 0 proves the callback ran, and ran with 0 when closed by
        // back.
        int result = -1;
        PopupClearInterstitial popup = PopupBase.ShowPopup<PopupClearInterstitial>(PopupClearInterstitial.PREFAB_NAME, r => result = r);
        // Time.timeScale is 0 during this wait, so the three-second delay must count real time. At
        // 2.9 seconds loading still shows; at 3.0 continue replaces it.
        Run("wait 2.9");
        Assert.True(PopupClearInterstitial.IsShowing());
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Field<GameObject>(popup, "m_loadingObject").activeSelf);
        Assert.False(Field<GameObject>(popup, "m_continueObject").activeSelf);
        Run("wait 0.1");
        Assert.False(Field<GameObject>(popup, "m_loadingObject").activeSelf);
        Assert.True(Field<GameObject>(popup, "m_continueObject").activeSelf);
        Run("back");
        Assert.Equal(0, result);
        Assert.False(PopupClearInterstitial.IsShowing());
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
        Assert.Null(Live<PopupClearInterstitial>());
    }

    [Fact]
    public void QuitAndUnicornPopupsCloseWithTheirSound()
    {
        Assert.Contains("Sound: AUDIO_SFX_NOT_NOW", Run("show PopupUnicornCharacter", "press PopupUnicornCharacter.OnClosePressed"));
        Assert.Contains("Sound: AUDIO_SFX_NOT_NOW", Run("show PopUpQuits", "press PopUpQuits.OnClosePressed"));
        Assert.Null(Live<PopupUnicornCharacter>());
        Assert.Null(Live<PopUpQuits>());
        Run("show PopUpQuits");
        Assert.False(Commands.Run("press PopUpQuits.OnQuitPressed"));
        Assert.True(Application.isQuitRequested);
    }

    [Fact]
    public void RemoveAdsButtonShowsUntilAdsAreRemoved()
    {
        Run("press SaveDataManager.SetBool COMPLETED_FTUE true");
        Restart();
        // The remove-ads button is read as the first child of the home screen that opens once the
        // tutorial is marked complete.
        Assert.True(ScreenManager.Instance.GetCurrentScreen().transform.GetChild(0).GetComponent<RemoveAdsButton>().gameObject.activeSelf);
        Assert.Contains("Sound: AUDIO_SFX_CONFIRM", Run("press RemoveAdsButton.OnNoAdsPurchasePress"));
        GameDataManager.GameNotAds = true;
        Restart();
        // One extra frame runs after the restart before the button's state is read.
        EngineHost.Frame();
        UI.Screen home = ScreenManager.Instance.GetCurrentScreen();
        Assert.False(home.transform.GetChild(0).GetComponent<RemoveAdsButton>().gameObject.activeSelf);
        Assert.True(home.gameObject.activeSelf);
    }

    [Fact]
    public void BackReachesOnlyTheTopPopup()
    {
        // Back reaches only the quit popup on top, leaving settings underneath open until a second
        // back.
        Run("show PopUpSettings", "show PopUpQuits", "back");
        Assert.Null(Live<PopUpQuits>());
        Assert.NotNull(Live<PopUpSettings>());
        Run("back");
        Assert.Null(Live<PopUpSettings>());
    }

    [Fact]
    public void LowMemoryWarningFreesAssetsAndTheWebImageCache()
    {
        AppDelegateLoudspeaker.Instance.ReceivedMemoryWarningMessage();
        // The memory warning is checked by the log lines it leaves: unused assets unloaded and the
        // web image cache cleared.
        Assert.Contains("Resources.UnloadUnusedAssets", Log);
        Assert.Contains("WebImage: cache cleared", Log);
    }
}
