/*
 * Holds the server keys for the two currencies, plus a settings manager that takes its game
 * settings from a scriptable asset and uses them for local push notifications. Initialise stores
 * the asset and copies its gameSettings into the inherited m_gameSettings field. GetGameSettings
 * then casts the base result to the DrawIt settings type. OnApplicationPause reads those settings
 * through the singleton. On pause it schedules the listed notifications, and on resume it cancels
 * every pending one.
 */
using Core.Localisation;
using Core.Utils;
using DrawItServerObject;
using Kanga;
using UnityEngine;

namespace DrawIt
{
    /// <summary>
    /// Class used to represent the game's economy.
    /// </summary>
    public class Currencies
    {
        #region CONSTS
        /// <summary>
        /// The key to use on the server to represent the currency of type "key"
        /// </summary>
        public const string CURRENCY_KEYS = "key";

        /// <summary>
        /// The key to use on the server to represent the currency of type "skip"
        /// </summary>
        public const string CURRENCY_SKIPS = "skip";
        #endregion CONSTS
    }
}

public class DrawItGameSettingsManager : GameSettingsManager
{
    #region CONSTS

    public const string BEFORE_RESULTS = "before_results";
    public const string AFTER_RESULTS = "after_results";
    public const string GACHA_CLOSE = "gacha_close";
    public const string CLEAR_BUTTON = "clear_button";
    public const string CUSTOMISE_CLOSE = "customise_close";

    #endregion CONSTS

    #region MEMBER VARIABLES

    GameSettingsScriptable m_gameSettingsScriptable;

    #endregion MEMBER VARIABLES

    #region Utility Methods

    /// <summary>
    /// Static, so the value is shared by every instance; SetTutorialTime is the only writer shown.
    /// </summary>
    static long s_tutorialTime = 0;

    #endregion Utility Methods

    #region METHODS

    public static DrawItGameSettingsManager Instance
    {
        get
        {
            // Resolves the shared GameSettingsManager singleton and returns it typed as this
            // subclass.
            return MonoSingleton<GameSettingsManager>.GetTypedInstance<DrawItGameSettingsManager>();
        }
    }

    /// <summary>
    /// Overrides without calling base.Awake, so the base Awake logic does not run for this manager.
    /// </summary>
    protected override void Awake()
    {
     
    }

    public void SetTutorialTime(long time)
    {
        s_tutorialTime = time;
    }
    public void Initialise(GameSettingsScriptable gameSettingsScriptable)
    {
        m_gameSettingsScriptable = gameSettingsScriptable;
        m_gameSettings = m_gameSettingsScriptable.gameSettings;
    }

    public DrawItServerObject.DrawItGameSettings GetGameSettings()
    {
        // The cast throws InvalidCastException if the base settings object is not a
        // DrawItGameSettings.
        return (DrawItServerObject.DrawItGameSettings)base.GetGameSettings();
    }
    public void OnApplicationPause(bool paused)
    {
        DrawItServerObject.DrawItGameSettings s = DrawItGameSettingsManager.Instance.GetGameSettings();

        if (paused)
        {
            // A null notification list schedules nothing.
            if (s.pushNotificationInfos != null)
            {
                for (int i = 0; i < s.pushNotificationInfos.Length; i++)
                {
                    Debug.Log(i);
                    // Title and message are text keys resolved through TextManager at pause time,
                    // so the text follows the current language; each entry gives its own delay in
                    // milliseconds.
                    Core.LocalPushNotification.SendLocalPushNotification(s.pushNotificationInfos[i].timeInMilliSeconds,
                        TextManager.Get(s.pushNotificationInfos[i].title),
                        TextManager.Get(s.pushNotificationInfos[i].message), string.Empty, true);

                }
            }
        }
        else
        {
            // Returning to the app clears all pending local notifications, so ones scheduled at
            // the last pause never fire after the player comes back.
            Core.LocalPushNotification.CancelAllLocalNotifications();
        }
    }

    protected override void SetScriptable()
    {
    }
    #endregion METHODS
}
