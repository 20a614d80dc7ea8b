using UnityEngine;
using UnityEngine.UI;
using Core.Utils;
using UI;
using Core.Audio;
using Assests.SDKManager.Scripts.Services.Social;
using Assests.SDKManager.Scripts.Services.HapticFeedback;

public class PopUpSettings : PopupBase
{
    public const string PREFAB_NAME = "Prefabs/Popups/PopUpSettings";

    const string  SFX_CONFIRM = "AUDIO_SFX_CONFIRM";
    const string  AUDIO_SFX_NOT_NOW = "AUDIO_SFX_NOT_NOW";

    const string ANIM_AUDIOON = "On";
    const string ANIM_AUDIOOFF = "Off";
    const string ANIM_AUDIOON2OFF = "SlideOff";
    const string ANIM_AUDIOOFF2ON = "SlideOn";

    const string ANIM_ON = "On";
    const string ANIM_OFF = "Off";
    const string ANIM_ONTOOFF = "SlideOff";
    const string ANIM_OFFTOON = "SlideOn";

    
    [SerializeField]
    private UIAnimator m_anim;

    [SerializeField]
    private GameObject m_restorePurchasesButton;

    [SerializeField]
    private GameObject m_RedeemCodeButton;

    [SerializeField]
    private GameObject m_Email;

    [SerializeField]
    private GameObject m_crossPromoAmbientContainer;
    [SerializeField]
    private GameObject m_crossPromoAmbientModel;

    [SerializeField]
    private UIAnimator m_sfxToggle;
    [SerializeField]
    private UIAnimator m_musicToggle;

    [SerializeField]
    private GameObject m_hapticToggleGroup;
    [SerializeField]
    private UIAnimator m_hapticToggle;

    [SerializeField]
    private GameObject m_LoginButton;

    [SerializeField]
    private GameObject m_loginOutButton;


    public const string CROSS_PROMOLOCATION = "settings";

    protected override void Awake()
    {
        base.Awake();

    }

    protected override void Start()
    {
        base.Start();
        InitButton();
        ConfigureSound();
    }

    protected override void OnEnable()
    {
        m_hapticToggleGroup.SetActive(Assests.SDKManager.Scripts.Services.Extentions.MonoSingleton<HapticFeedbackManager>.Instance.DeviceSupportsHaptic());
        ConfigureHaptic();
    }

    public void ConfigureHaptic()
    {
        if(m_hapticToggle.gameObject.activeInHierarchy)
            m_hapticToggle.PlayAnimation((Assests.SDKManager.Scripts.Services.Extentions.MonoSingleton<HapticFeedbackManager>.Instance.HapticEnabled ? ANIM_ON : ANIM_OFF), null, 0f, false);
    }

    public void ConfigureSound()
    {
        m_sfxToggle.PlayAnimation((MonoSingleton<AudioManager>.Instance.SFXEnabled ? ANIM_ON : ANIM_OFF), null, 0f, false);
        m_musicToggle.PlayAnimation((MonoSingleton<AudioManager>.Instance.MusicEnabled ? ANIM_ON : ANIM_OFF), null, 0f, false);
    }

    public void OnHapticTogglePressed()
    {
        Assests.SDKManager.Scripts.Services.Extentions.MonoSingleton<HapticFeedbackManager>.Instance.SetHapticEnable(!Assests.SDKManager.Scripts.Services.Extentions.MonoSingleton<HapticFeedbackManager>.Instance.HapticEnabled, true); 
        MonoSingleton<AudioManager>.Instance.PlayOneShot(SFX_CONFIRM, 2);
        if(Assests.SDKManager.Scripts.Services.Extentions.MonoSingleton<HapticFeedbackManager>.Instance.HapticEnabled)
            m_hapticToggle.PlayAnimation(ANIM_OFFTOON, null, 0f, false);
        else
            m_hapticToggle.PlayAnimation(ANIM_ONTOOFF, null, 0f, false);
    }

    public void OnSoundTogglePressed()
    {
        MonoSingleton<AudioManager>.Instance.SetSFXEnable(!MonoSingleton<AudioManager>.Instance.SFXEnabled, true, true);
        MonoSingleton<AudioManager>.Instance.PlayOneShot(SFX_CONFIRM, 2);

        if(MonoSingleton<AudioManager>.Instance.SFXEnabled)
            m_sfxToggle.PlayAnimation(ANIM_OFFTOON, null, 0f, false);
        else
            m_sfxToggle.PlayAnimation(ANIM_ONTOOFF, null, 0f, false);

    }

    public void OnMusicTogglePressed()
    {
        MonoSingleton<AudioManager>.Instance.SetMusicEnable(!MonoSingleton<AudioManager>.Instance.MusicEnabled, true, true);
        MonoSingleton<AudioManager>.Instance.PlayOneShot(SFX_CONFIRM, 2);

        if(MonoSingleton<AudioManager>.Instance.MusicEnabled)
            m_musicToggle.PlayAnimation(ANIM_OFFTOON, null, 0f, false);
        else
            m_musicToggle.PlayAnimation(ANIM_ONTOOFF, null, 0f, false);
    }

    public void OnClosePressed()
    {
        MonoSingleton<AudioManager>.Instance.PlayOneShot(AUDIO_SFX_NOT_NOW, 2);
        Close();
    }
        
    public void InitButton()
    {
#if UNITY_ANDROID
        m_RedeemCodeButton.SetActive(false);
#else
        m_RedeemCodeButton.SetActive(true);
#endif
    }

    /// <summary>
    /// 快速登录
    /// </summary>
    public void OnLogin()
    {
        Assests.SDKManager.Scripts.Services.Extentions.MonoSingleton<SocialNetworksManager>.Instance.Login("Login");
    }

    /// <summary>
    /// 注销登录
    /// </summary>
    public void OnLoginOut()
    {
        Assests.SDKManager.Scripts.Services.Extentions.MonoSingleton<SocialNetworksManager>.Instance.LoginOut("LoginOut");
    }

    public void OnEmailPressed()
    {
        MonoSingleton<AudioManager>.Instance.PlayOneShot(SFX_CONFIRM, 2);
        CreateEmail();
    }

    public void OnTwitterPressed()
    {
        MonoSingleton<AudioManager>.Instance.PlayOneShot(SFX_CONFIRM, 2);
    }

    public void OnFacebookPressed()
    {
        MonoSingleton<AudioManager>.Instance.PlayOneShot(SFX_CONFIRM, 2);
    }

    public void OnRestorePurchases()
    {
        MonoSingleton<AudioManager>.Instance.PlayOneShot(SFX_CONFIRM, 2);
        Close();
    }

    public void OnPrivacyPolicyPressed()
    {
        MonoSingleton<AudioManager>.Instance.PlayOneShot(SFX_CONFIRM, 2);
        Application.OpenURL("http://games.publisher.example/en/PrivacyPolicy.html");
    }

    public void OnRedeemCodePressed()
    {
        Close();
        MonoSingleton<AudioManager>.Instance.PlayOneShot(AudioClips.AUDIO_SFX_CONFIRM, -1, 1f);
        PopupBase.ShowPopup<PopupRedeemCode>(PopupRedeemCode.PREFAB_NAME, null);
    }

    private void CreateEmail()
    {
#if UNITY_ANDROID
        Application.OpenURL("mailto:feedback@studio.example");
#elif UNITY_IOS
        Application.OpenURL("mailto:feedback@studio.example");
#endif
    }

    string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    
}
