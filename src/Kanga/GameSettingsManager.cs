using System;
using Core.Utils;

namespace Kanga
{
    /// <summary>
    /// Holds the game settings that the rest of the game reads.
    /// </summary>
    public class GameSettingsManager : MonoSingleton<GameSettingsManager>
    {
        #region MEMBER VARIABLES

        protected GameSettings m_gameSettings;

        #endregion MEMBER VARIABLES

        #region METHODS

        protected override void Init()
        {
            SetScriptable();
        }

        /// <summary>
        /// Inheritors pick where their settings come from.
        /// </summary>
        protected virtual void SetScriptable()
        {
        }

        public virtual GameSettings GetGameSettings()
        {
            return m_gameSettings;
        }

        #endregion METHODS
    }

    [Serializable]
    public class GameSettings
    {
        public SubscriptionSettings subscriptionSettings;
    }

    [Serializable]
    public class SubscriptionSettings
    {
        /// <summary>
        /// Days of free trial.
        /// </summary>
        public int trialPeriodLength;
    }
}
