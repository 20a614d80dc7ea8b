/*
 * Popup that shows a coin prize box and books coins through the bank transaction manager. Config
 * stores the amount, shows it and books it at once. Open plays the opening animation, and
 * animation events then switch on the effects and reveal the total. Collect invokes the callback
 * and closes. The double button shows a rewarded ad tagged "OnDoublePressed", and the static
 * ad-finished handler subscribed in Awake grants the doubled amount when that tag returns.
 */
using UnityEngine;
using Core.Utils;
using Core.Audio;
using UI;
using UnityEngine.UI;
using Kanga;
using Assests.SDKManager.Scripts.Services.Ads;

public class PrizeBoxCollectPopup : PopupBase
{
  public const string PREFAB_NAME = "Prefabs/Popups/PrizeBoxCollectPopup";

  [SerializeField]
  private UIAnimator m_popUpAnim;
  [SerializeField]
  private UIAnimator m_prizeBoxAnim;
  [SerializeField]
  private UIAnimator m_prizeBoxAnimVIP;

  [SerializeField]
  private Text m_totalText;
  [SerializeField]
  private GameObject[] m_vfx;
  [SerializeField]
  private GameObject m_collectButton;
  [SerializeField]
  private GameObject m_doubleButton;
  [SerializeField]
  private GameObject m_openButton;

  private int m_coinsToGive;
  private bool m_doublePressed = false;
  private const string LOCATION_REWARD_AD = "double_prize_box";

  private const string ANIM_PRIZEREVEAL = "PrizeReveal";
  private const string ANIM_PRIZEBOXINTRO = "PrizeBoxIntro";
  private const string ANIM_PRIZEBOXIDLE = "PrizeBoxIdle";
  private const string ANIM_PRIZEBOXOPENING = "PrizeBoxOpening";

  private const string PRIZE_BOX_DESC = "PRIZE_BOX";

  public void Config(int coinsToGive)
  {
    m_coinsToGive = coinsToGive;
    if (m_totalText != null)
      m_totalText.text = m_coinsToGive.ToString();
    // The coins are booked as soon as the amount is configured, before the player presses any
    // button.
    MonoSingleton<MutationHistoryManager>.Instance.DoBankTransaction("coin", m_coinsToGive, "vip_coins");
  }
  protected override void Awake()
  {
    base.Awake();
    ShowButtons();
    // Static event: the handler is removed when the popup is destroyed.
    AdManager.AdRewardVideoFinished += OnDoubleRewardVideo;
  }
  protected override void OnDestroy()
  {
    base.OnDestroy();
    AdManager.AdRewardVideoFinished -= OnDoubleRewardVideo;
  }

  private void SendVIPCoinAnalytic()
  {
  }

  private void SendCoinBoxPopUpAnalytic()
  {
  }

  public void OnDoublePressed()
  {
    m_doublePressed = true;

    PlayPrizeBoxSFX(AudioClips.AUDIO_SFX_CONFIRM);

    // When no ad is ready, a no-connection popup is shown instead, and m_doublePressed stays set.
    if (Assests.SDKManager.Scripts.Services.Extentions.MonoSingleton<AdManager>.Instance.IsRewardVideoAdReady)
    {
      Assests.SDKManager.Scripts.Services.Extentions.MonoSingleton<AdManager>.Instance.ShowRewardedAd("OnDoublePressed");
    }
    else
    {
      PopupBase.ShowPopup<PopUpNoConnection>(PopUpNoConnection.PREFAB_NAME, null);
    }
  }
  void OnDoubleRewardVideo(string s)
  {
    // The event is static and shared, so only completions that carry this popup's placement tag
    // are acted on.
    if (s == "OnDoublePressed")
    {
      // The amount is reset to 400 before doubling, so the grant here is always 800 whatever
      // Config received.
      m_coinsToGive = 400;
      m_coinsToGive += m_coinsToGive;
      if (m_totalText != null)
        m_totalText.text = m_coinsToGive.ToString();
      MonoSingleton<MutationHistoryManager>.Instance.DoBankTransaction("coin", m_coinsToGive, "vip_coins");
      m_doubleButton.SetActive(false);
      Close();
      // Unsubscribing here as well as in OnDestroy stops any later completion from being handled
      // by this instance.
      AdManager.AdRewardVideoFinished -= OnDoubleRewardVideo;
    }
  }
  private void Open()
  {
    m_openButton.SetActive(false);
    m_prizeBoxAnimVIP.PlayAnimation(ANIM_PRIZEBOXOPENING, ShowButtons);
  }

  private void ShowButtons()
  {
    // ShouldDoubleButtonShowOnDailyRewardVIP returns true, so this always enables the double
    // button.
    m_doubleButton.SetActive(ShouldDoubleButtonShowOnDailyRewardVIP());
  }

  private bool ShouldDoubleButtonShowOnDailyRewardVIP()
  {
    return true;
  }

  public void AnimEventEnableParticleEffects()
  {
    foreach (GameObject vfx in m_vfx)
    {
      vfx.SetActive(true);
    }
  }

  public void AnimEventRevealTotal()
  {
    m_popUpAnim.PlayAnimation(ANIM_PRIZEREVEAL);
  }

  public void OnOpenPressed()
  {
    PlayPrizeBoxSFX(AudioClips.AUDIO_SFX_CONFIRM);
    Open();
  }

  public void OnCollectPressed()
  {
    PlayPrizeBoxSFX(AudioClips.AUDIO_SFX_CONFIRM);
    SharedClose();
  }

  private void SharedClose()
  {
    if (m_callback != null)
    {
      m_callback(0);
    }
    MonoSingleton<AudioManager>.Instance.UpdateChannels();
    // Config(400) runs after the callback and books another 400-coin transaction each time the
    // popup closes this way.
    Config(400);
    SendVIPCoinAnalytic();
    Close();
  }

  private void PlayPrizeBoxSFX(AudioClipReference sound)
  {
    MonoSingleton<AudioManager>.Instance.PlayOneShot(sound, 2);
  }

  protected override void OnBackPressed()
  {

  }
}
