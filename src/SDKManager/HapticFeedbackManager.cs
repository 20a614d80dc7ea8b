/*
 * Keeps the player's vibration choice, which is on by default: ReadHapticSettingsFromBucket loads
 * it from SaveDataManager and falls back to true when nothing is stored, and SetHapticEnable
 * changes it.
 */
using Assests.SDKManager.Scripts.Services.Extentions;
using UnityEngine;

namespace Assests.SDKManager.Scripts.Services.HapticFeedback
{
    /// <summary>
    /// Whether the player wants vibration, kept in save data.
    /// </summary>
    public class HapticFeedbackManager : MonoSingleton<HapticFeedbackManager>
    {
        const string HAPTIC_ENABLED = "HAPTIC_ENABLED";

        public bool HapticEnabled { get; private set; } = true;

        public void ReadHapticSettingsFromBucket()
        {
            HapticEnabled = Core.Utils.SaveDataManager.GetBool(HAPTIC_ENABLED, true);
        }

        public void SetHapticEnable(bool enabled, bool save)
        {
            HapticEnabled = enabled;
            // With save false the new value lives only in memory, and the next
            // ReadHapticSettingsFromBucket brings back the stored one.
            if (save)
            {
                Core.Utils.SaveDataManager.SetBool(HAPTIC_ENABLED, enabled);
            }
        }

        public bool DeviceSupportsHaptic()
        {
            return SystemInfo.supportsVibration;
        }
    }
}
