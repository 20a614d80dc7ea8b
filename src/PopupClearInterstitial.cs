/*
 * Interstitial popup that freezes the game while it is shown. Awake marks it as showing and starts
 * a three-second real-time wait, after which the loading view gives way to the continue view.
 * Start pauses time and mutes audio, and closing restores both, passes 0 to the callback and
 * clears the showing flag.
 */
using Core.Audio;
using Core.Utils;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PopupClearInterstitial : PopupBase
{
    private const int POP_UP_CLOSED = 0;

    public const string PREFAB_NAME = "Prefabs/PopUps/ClearInterstitialPopup";

    [SerializeField]
    private GameObject m_loadingObject;
    [SerializeField]
    private GameObject m_continueObject;

    private const string MENU_SELECT_SFX = "MENU_SELECT";

    private static bool s_showing = false;

    public static bool IsShowing()
    {
        return s_showing;
    }

    protected override void Awake()
    {
        base.Awake();

        s_showing = true;

        StartCoroutine(ShowContinue());
    }

    protected override void Start()
    {
        Time.timeScale = 0;
        AudioListener.volume = 0;
    }

    public void OnClosePressed()
    {
        AudioListener.volume = 1;
        MonoSingleton<AudioManager>.Instance.PlayOneShot(MENU_SELECT_SFX, 2);

        if (m_callback != null)
            m_callback.Invoke(POP_UP_CLOSED);

        Time.timeScale = 1;
        s_showing = false;
        Close();
    }

    private IEnumerator ShowContinue()
    {
        // A realtime wait is needed because Start sets timeScale to 0, which would stall a scaled
        // WaitForSeconds.
        yield return new WaitForSecondsRealtime(3);

        m_continueObject.SetActive(true);
        m_loadingObject.SetActive(false);
    }

    protected override void OnBackPressed()
    {
        OnClosePressed();
    }
}
