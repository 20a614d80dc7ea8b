using UnityEngine;
using KangaObjects;
using Kanga;
using Kanga.Market;
using Core.Utils;
using Core.Localisation;
using Assests.SDKManager.Scripts.Services;

/// <summary>
/// Shown when there is no connection; pauses the game and mutes audio while open
/// </summary>
public class PopUpNoConnection :  PopupBase  {
	
	public const string PREFAB_NAME = "Prefabs/PopUps/PopUpNoConnection";
    protected override void Start()
    {
        // Pauses everything driven by scaled time and mutes all audio until ClosePressed puts both
        // back to 1.
        Time.timeScale = 0;
        AudioListener.volume = 0;
    }

    public void ClosePressed() 
	{ 
		Time.timeScale = 1;
        AudioListener.volume = 1;
        Close ();
	} 
}
