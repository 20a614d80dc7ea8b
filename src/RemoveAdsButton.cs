/*
 * Shows the remove-ads button only while GameDataManager.GameNotAds is false, checking once in
 * Start. Pressing the button plays the confirm sound.
 */
using Assests.SDKManager.Scripts.Services.GameData;
using Core.Audio;
using Core.Utils;
using UnityEngine;

public class RemoveAdsButton : BaseBehaviour
{
	private const string SFX_CONFIRM = "AUDIO_SFX_CONFIRM";

	protected override void Awake ()
	{
		base.Awake();

	}


	protected override void Start()
	{
		base.Start();
		if (GameDataManager.GameNotAds)
		{
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(true);
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}

	public void OnNoAdsPurchasePress()
	{

		MonoSingleton<AudioManager>.Instance.PlayOneShot(SFX_CONFIRM, 2, 1.0f);
	}
}
