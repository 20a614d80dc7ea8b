using System;
using Kanga;

namespace DrawItServerObject
{
    /// <summary>
    /// This game's settings, as the server sends them and the offline asset holds them.
    /// </summary>
    [Serializable]
    public class DrawItGameSettings : GameSettings
    {
        public PushNotificationInfo[] pushNotificationInfos;
        public GatchaSettings gatchaSettings;
        public LevelUpResultsSettings levelUpResultsSettings;

        /// <summary>
        /// One entry a level, from level 1; levels past the last use the last.
        /// </summary>
        public XPLevelSettings[] xpLevelSettings;
    }

    [Serializable]
    public class PushNotificationInfo
    {
        public long timeInMilliSeconds;

        /// <summary>
        /// Localisation keys.
        /// </summary>
        public string title;
        public string message;
    }

    [Serializable]
    public class GatchaSettings
    {
        public int videoForCoins;
        public int gatchaCost;
    }

    [Serializable]
    public class LevelUpResultsSettings
    {
        public bool autoEquipCharacter;

        /// <summary>
        /// In milliseconds.
        /// </summary>
        public int continueButtonDelay;
    }

    [Serializable]
    public class XPLevelSettings
    {
        public CurrencyUnlocks currencyUnlocks;
    }

    [Serializable]
    public class CurrencyUnlocks
    {
        public int[] values;
    }
}

namespace DrawItServerObject.WordPacks
{
    [Serializable]
    public class Pack
    {
        public string name;
        public string inventoryItemCode;
    }
}
