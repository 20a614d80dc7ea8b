/*
 * Popup that sends the typed code to RedeemCodeManager and reacts to the manager's result event.
 * Awake hides the loading overlay and the "not now" text. GetRedeemCode shows the overlay and
 * submits the field text. ReddemCodeFinished hides the overlay again, clears the field, and then
 * either opens the unicorn character popup or shows the "not now" text.
 */
using UnityEngine;
using UnityEngine.UI;
using Core.Utils;
using Core.Localisation;
using Kanga;
using UI;
using Core.Audio;
using Kanga.Market;
using Assests.SDKManager.Scripts.Services.RedeemCode;
using Assests.SDKManager.Scripts.GameConfig;
using Assests.SDKManager.Scripts.Services.Analytics;
using Core.XP;
using Assests.SDKManager.Scripts.Services;
using Assests.SDKManager.Scripts.Services.Extentions;

///<summary>
/// Lets the player enter a redeem code
///</summary>
public class PopupRedeemCode : PopupBase  {
	
	public const string PREFAB_NAME = "Prefabs/Popups/PopupRedeemCode";

    const string SFX_CONFIRM = "AUDIO_SFX_CONFIRM";
    const string AUDIO_SFX_NOT_NOW = "AUDIO_SFX_NOT_NOW";

    // Cached properties - set by the inspector
    [SerializeField] InputField _textInputField;
    [SerializeField] Text _textNotNow;
    [SerializeField] CanvasGroup loadingGroup;

    protected override void Awake()
    {
        base.Awake();
        _textNotNow.gameObject.SetActive(false);
        loadingGroup.alpha = 0;
        loadingGroup.gameObject.SetActive(false);
    }

    /// <summary>
    /// The handler is attached only while the popup is enabled, so a result that arrives while it
    /// is disabled is not handled here.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        RedeemCodeManager.ReddemCodeFinished += ReddemCodeFinished;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        RedeemCodeManager.ReddemCodeFinished -= ReddemCodeFinished;
    }

    #region UIFunction

    public void GetRedeemCode()
    {
        // Awake hid the group both by deactivating it and by setting its alpha to 0, so both are
        // undone here.
        loadingGroup.gameObject.SetActive(true);
        loadingGroup.alpha = 1;
        RedeemCodeManager.Instance.ShowRedeemCode(_textInputField.text);
    }

    public void OnClosePressed()
    {
        AudioManager.Instance.PlayOneShot(AUDIO_SFX_NOT_NOW, 2);
        Close();
    }

    private void ReddemCodeFinished(string strParam)
    {
        loadingGroup.gameObject.SetActive(false);
        loadingGroup.alpha = 0;
        _textInputField.text = string.Empty;
        // A null or empty result is treated like a failed code and shows the "not now" text.
        if (!string.IsNullOrEmpty(strParam))
        {
            // The result is expected as "result|rewardId"; a string without '|' makes parts[1]
            // throw.
            string[] parts = strParam.Split('|');
            string result = parts[0];
            string rewardId = parts[1];
            // Only a first part equal to GameGlobalConfig.Convert_Unicorn_Character takes the
            // unicorn path; any other result shows the "not now" text.
            if (result.Equals(GameGlobalConfig.Convert_Unicorn_Character))
            {
                OnUnicornCharacterPressed();
            }
            else
            {
                _textNotNow.gameObject.SetActive(true);
            }
        }
        else
        {
            _textNotNow.gameObject.SetActive(true);
        }
    }

    void OnUnicornCharacterPressed()
    {
        Close();
        AudioManager.Instance.PlayOneShot(AudioClips.AUDIO_SFX_CONFIRM, -1);
        PopupBase.ShowPopup<PopupUnicornCharacter>(PopupUnicornCharacter.PREFAB_NAME);
        ProductManager.Instance.UnLockUnicornCharacter();
    }
    #endregion
}
