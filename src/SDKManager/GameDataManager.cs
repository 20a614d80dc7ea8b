using UnityEngine;

namespace Assests.SDKManager.Scripts.Services.GameData
{
    /// <summary>
    /// Flags kept in PlayerPrefs, so they hold across restarts.
    /// </summary>
    public static class GameDataManager
    {
        #region CONSTS

        const string GAME_NOT_ADS = "GameNotAds";
        const string GAME_LEVEL = "GameLevel";

        #endregion CONSTS

        /// <summary>
        /// True once the player has bought the removal of ads.
        /// </summary>
        public static bool GameNotAds
        {
            get { return PlayerPrefs.GetInt(GAME_NOT_ADS, 0) == 1; }
            set { PlayerPrefs.SetInt(GAME_NOT_ADS, value ? 1 : 0); }
        }

        /// <summary>
        /// Whether the word pack of each milestone level has been granted.
        /// </summary>
        public static class GameLevel
        {
            public static bool GameLevel4 { get { return Get(4); } set { Set(4, value); } }
            public static bool GameLevel8 { get { return Get(8); } set { Set(8, value); } }
            public static bool GameLevel12 { get { return Get(12); } set { Set(12, value); } }
            public static bool GameLevel17 { get { return Get(17); } set { Set(17, value); } }
            public static bool GameLevel25 { get { return Get(25); } set { Set(25, value); } }

            static bool Get(int level)
            {
                return PlayerPrefs.GetInt(GAME_LEVEL + level, 0) == 1;
            }

            static void Set(int level, bool value)
            {
                PlayerPrefs.SetInt(GAME_LEVEL + level, value ? 1 : 0);
            }
        }
    }
}
