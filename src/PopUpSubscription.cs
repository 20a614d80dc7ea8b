/*
 * Drives a subscription popup. Awake sets the small print and reports that the popup opened. Start
 * fills the price labels, preferring ProductManager prices and falling back to localized text,
 * then sets the list rows' sibling order and builds the terms link label. The closing paths go
 * through CommonClose, which reports the close before calling Close.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Kanga;
using Kanga.Market;
using KangaObjects;
using Core.Audio;
using Core.Localisation;
using Core.Utils;
using Core;
using Assests.SDKManager.Scripts.Services.Ads;

using Assests.SDKManager.Scripts.Services.Extentions;
using Assests.SDKManager.Scripts.Services.GameData;

public class PopUpSubscription : PopupBase {
	private const string BUTTON_POSITIVE = "BUTTON_POSITIVE";

	public const string PREFAB_NAME = "Prefabs/PopUps/PopUpSubscription";

	[SerializeField] Text m_priceString;

	[SerializeField] Text pricetext;

	[SerializeField] Text m_smallPrint;

	[SerializeField] VerticalLayoutGroup m_listItems;

	[SerializeField] Text m_termsAndPrivacyLink;

	/// <summary>
	/// Static, so one value is shared by every instance for the whole session.
	/// </summary>
	protected static bool s_shownThisSession;

	bool m_areBannerAdsEnabled;



	protected override void Awake ()
	{
		base.Awake ();

		// The Android small-print key is used on every platform.
		m_smallPrint.text = TextManager.Get ("SubscriptionPopup.SmallPrintAndroid");

		UIEvents.SendSubscriptionOpened ();
	}

	protected override void Start ()
	{
		base.Start ();

		string price1 = TextManager.Get ("SubscriptionPopup.price1");
		string price2 = TextManager.Get ("SubscriptionPopup.price2");
		GameSettings settings = GameSettingsManager.Instance.GetGameSettings ();

		if (ProductManager.Instance.price1 != null) {
			// Passes the trial period length and then the store price as format arguments. When
			// the store price is null, the localized price1 text takes its place.
			m_priceString.text = string.Format (TextManager.Get ("SubscriptionPopup.SmallButtonText"), settings.subscriptionSettings.trialPeriodLength, ProductManager.Instance.price1);
		} else {
			m_priceString.text = string.Format (TextManager.Get ("SubscriptionPopup.SmallButtonText"), settings.subscriptionSettings.trialPeriodLength, price1);
		}

		if (ProductManager.Instance.price2 != null) {
			pricetext.text = ProductManager.Instance.price2;

		} else {
			pricetext.text = price2;
		}


		List<int> indexes = new List<int> ();
		if (m_listItems != null) {
			for (int i = 0; i < m_listItems.transform.childCount; i++) {
				indexes.Add (i);
			}


			Combinations comb = new Combinations ();
			int[] intIndex = indexes.ToArray ();
			List<int[]> results = comb.GetPer (indexes.ToArray ());
			// Children are collected before any reordering, because SetSiblingIndex shifts what
			// GetChild returns during the loop.
			Transform[] children = new Transform [m_listItems.transform.childCount];
			for (int i = 0; i < m_listItems.transform.childCount; i++) {
				children [i] = m_listItems.transform.GetChild (i);
			}


			// intIndex holds 0, 1, 2 and so on in order. With three rows, child 2 is set back to
			// index 2, so the captured order is kept.
			for (int i = 0; i < m_listItems.transform.childCount; i++) {
				children [i].SetSiblingIndex (intIndex [i]);

			}
		}

		if (m_termsAndPrivacyLink != null) {
			m_termsAndPrivacyLink.text = TextManager.Get ("SubscriptionPopup.PrivacyPolicy") + ", " + TextManager.Get ("SubscriptionPopup.TermsOfUse") + " >";
		}
	}
	/// <summary>
	/// Sends the closed event before Close, while the popup still exists.
	/// </summary>
	void CommonClose ()
	{
		UIEvents.SendSubscriptionClosed ();
		Close ();
	}

	public void OnClosePressed ()
	{
		Core.Utils.MonoSingleton<Core.Audio.AudioManager>.Instance.PlayOneShot ("AUDIO_SFX_NOT_NOW", 2, 1.0f);

		CommonClose();
	}

	public void OnSubscribePressed()
	{
		Core.Utils.MonoSingleton<Core.Audio.AudioManager>.Instance.PlayOneShot("AUDIO_SFX_CONFIRM", 2, 1.0f);
	}

	/// <summary>
	/// Results other than SUCCESS leave the popup open.
	/// </summary>
	void OnPurchasedSubscription(Product product, ProductManager.PurchaseResult result)
	{
		if (result == ProductManager.PurchaseResult.SUCCESS)
		{
			CommonClose();
		}
	}

	public void OnPrivacyAndTermsPressed()
	{
		Core.Utils.MonoSingleton<Core.Audio.AudioManager>.Instance.PlayOneShot("AUDIO_SFX_CONFIRM", 2, 1.0f);
	}
	protected static bool CheckCanShowRequirement()
	{
		if (!s_shownThisSession)
			return false;
		return false;
	}

	protected static void ShowSubPopup()
	{
	}

	public static bool CheckShouldShow()
	{
		if (CheckCanShowRequirement())
		{
			ShowSubPopup();
			return true;
		}
		return false;
	}
	public void NoadsFailead()
	{
	}
	/// <summary>
	/// Hides the banner and opens the prize box popup before this popup closes.
	/// </summary>
	public void NoadsFinished()
	{
		Assests.SDKManager.Scripts.Services.Extentions.MonoSingleton<AdManager>.Instance.CloseBannerAd();
		ShowPopup<PrizeBoxCollectPopup>(PrizeBoxCollectPopup.PREFAB_NAME, null);
		CommonClose();
	}

	public void OnPrivacyPolicyPressed()
	{
		Application.OpenURL("http://games.example/en/PrivacyPolicy.html");
	}
}
