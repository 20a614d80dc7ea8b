/*
 * Popup that asks the player whether to quit. The quit button ends the application, and the close
 * button plays the "not now" sound and then closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using Core.Utils;
using Core.Localisation;
using Kanga;
using UI;
using Core.Audio;
using Core.XP;
using Kanga.Market;
using Assests.SDKManager.Scripts.Services;
using Assests.SDKManager.Scripts.Services.Analytics;
using Assests.SDKManager.Scripts.Services.Ads;

///<summary>
/// Asks the player whether to quit the game
///</summary>
public class PopUpQuits : PopupBase  {
	
	public const string PREFAB_NAME = "Prefabs/Popups/PopupQuits";
    const string AUDIO_SFX_NOT_NOW = "AUDIO_SFX_NOT_NOW";

    protected override void Awake()
    {
        base.Awake();
    }

    public void OnQuitPressed()
    {
        // In the Unity editor this call has no effect.
        Application.Quit();
    }

    public void OnClosePressed()
    {
        AudioManager.Instance.PlayOneShot(AUDIO_SFX_NOT_NOW, 2);
        Close();
    }

}
