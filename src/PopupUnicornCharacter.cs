/*
 * Popup whose close callback plays the not-now sound and closes the popup.
 */
using Core.Utils;
using UnityEngine;
using UnityEngine.UI;
using Core.Audio;

public class PopupUnicornCharacter : PopupBase
{
    #region CONSTS

    public const string PREFAB_NAME = "Prefabs/Popups/PopupUnicornCharacter";

    const string SFX_CONFIRM = "AUDIO_SFX_CONFIRM";
    const string AUDIO_SFX_NOT_NOW = "AUDIO_SFX_NOT_NOW";

    #endregion CONSTS

    #region METHODS

    protected override void Awake()
    {
        base.Awake();
    }
#region Public Callbacks

    public void OnClosePressed()
    {
        // The sound is passed both as its string key and as the InGameSounds value cast to uint,
        // at full volume 1.
        AudioManager.Instance.PlayOneShot(AUDIO_SFX_NOT_NOW, (uint)InGameSounds.AUDIO_SFX_NOT_NOW, 1f);
        Close();
    }


    #endregion Public Callbacks

    #endregion METHODS
}
