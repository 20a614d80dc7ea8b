/*
 * Maps the Screen enum to prefab resource paths. It forwards push, replace, replace-all and pop
 * requests to the shared ScreenManager singleton.
 */
using UI;
using UnityEngine;
using Core.Utils;


public class DrawItScreenManager : MonoBehaviour
{
    #region TYPES

    public enum Screen
    {
        START_SCREEN,
        GAME_SCREEN,
        CUSTOMISATION_SCREEN,
        RESULTS_SCREEN,
        TUTORIAL_SCREEN,
        FINDING_PLAYERS_SCREEN,
        GATCH_SCREEN,
        LEVEL_UP_SCREEN,
        INTERACTIVE_TUTORIAL_SCREEN,
    }

    #endregion TYPES

    #region MEMBER VARIABLES

    /// <summary>
    /// The array is indexed by the enum's integer value, so its entries must stay in the same order
    /// as Screen. For example, START_SCREEN (0) loads HomeScreen and GATCH_SCREEN (6) loads
    /// WordPacksScreen.
    /// </summary>
    public static string[] ScreenNames = new string[]
    {
        "Prefabs/Screens/HomeScreen",
        "Prefabs/Screens/GameScreen",
        "Prefabs/Screens/CustomiseScreen",
        "Prefabs/Screens/ResultsScreen",
        "Prefabs/Screens/TutorialScreen",
        "Prefabs/Screens/FindingPlayers",
        "Prefabs/Screens/WordPacksScreen",
        "Prefabs/Screens/LevelUpRewardScreen",
        "Prefabs/Screens/InteractiveTutorialScreen"
    };

    #endregion MEMBER VARIABLES

    #region METHODS

    public static UI.Screen PushScreen(Screen screen, bool pushBehind = false)
    {
        string screenName = GetScreenName(screen);
        return MonoSingleton<ScreenManager>.Instance.PushScreen(screenName, pushBehind);
    }

    public static UI.Screen ReplaceScreen(Screen screen, bool pushBehind = false)
    {
        string screenName = GetScreenName(screen);
        return MonoSingleton<ScreenManager>.Instance.ReplaceScreen(screenName, pushBehind);
    }

    public static UI.Screen ReplaceAllScreens(Screen screen)
    {
        string screenName = GetScreenName(screen);
        return MonoSingleton<ScreenManager>.Instance.ReplaceAllScreens(screenName);
    }

    public static void PopScreen()
    {
        MonoSingleton<ScreenManager>.Instance.PopScreen();
    }

    private static string GetScreenName(Screen screen)
    {
        int index = (int)screen;
        // A value outside the array's range throws IndexOutOfRangeException.
        return ScreenNames[index];
    }

    #endregion METHODS
}
