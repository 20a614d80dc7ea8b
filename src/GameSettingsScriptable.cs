/*
 * Editor asset that wraps a game settings object for offline play.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "GameSettingsScriptable", menuName = "GameSettings/OfflineGameSettings", order = 1)]
public class GameSettingsScriptable : ScriptableObject
{
    public DrawItServerObject.DrawItGameSettings gameSettings;
}
