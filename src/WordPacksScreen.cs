/// <summary>
/// The screen where word packs are won from the gatcha.
/// </summary>
public class WordPacksScreen : UI.Screen
{
    /// <summary>
    /// Coins that one gatcha play costs.
    /// </summary>
    public static int GetGatchaCost()
    {
        return DrawItGameSettingsManager.Instance.GetGameSettings().gatchaSettings.gatchaCost;
    }
}
