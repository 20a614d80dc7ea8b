/*
 * Drives app start-up for the drawing game. The base Bootstrap invokes the overridden init hooks,
 * and each hook touches a singleton and hands it its scriptable asset. AmmendInitList appends
 * extra steps for the TensorFlow model, words, themes, audio and ads. Start grants the default
 * word pack when the player lacks it. It then pushes either the home screen or the interactive
 * tutorial, based on a saved first-run flag. VipOppo grants the unicorn product and shows a prize
 * popup once 24 hours have passed since the stored VIP time.
 */
using Assests.SDKManager.Scripts.Services.Ads;
using Assests.SDKManager.Scripts.Services.Extentions;
using Core;
using Core.Events;
using Core.Utils;
using Kanga;
using Kanga.Market;
using Kanga.Utils;
using TensorFlow;
using UnityEngine;
using Core.Audio;

public class DrawItBootStrap : Core.Bootstrap
{
    #region MEMBER VARIABLES

    [SerializeField]
    GameObject m_audioManager;

    [SerializeField]
    GameObject m_wordsManager;

    [SerializeField]
    GameSettingsScriptable m_gameSettingsScriptable;

    [SerializeField]
    ThemeInventoryScriptable m_themeInventoryScriptable;

    [SerializeField]
    ProductsScriptable m_productsScriptable;

    [SerializeField]
    WordsScriptable m_wordsScriptable;

    #endregion MEMBER VARIABLES

    #region METHODS

    protected override void Init()
    {
        base.Init();
    }

    override protected void InitGameSettings()
    {
        DrawItGameSettingsManager.Instance.Touch();
        // Touch comes before Initialise so the singleton exists when the settings asset is handed
        // over.
        DrawItGameSettingsManager.Instance.Initialise(m_gameSettingsScriptable);
    }

    override protected void InitSaveDataManager()
    {
        DrawItSaveDataManager.Instance.Touch();
        // An empty or missing saved name is replaced by the localised default and saved, so later
        // launches read the stored value.
        string playerName = SaveDataManager.GetString("PLAYER_NAME", string.Empty);

        if (string.IsNullOrEmpty(playerName))
        {
            playerName = Core.Localisation.TextManager.Get("Default.PlayerName");
            SaveDataManager.SetString("PLAYER_NAME", playerName);
        }
    }

    override protected void InitInventoryItemManager()
    {
        InventoryItemManager.Instance.Touch();
        InventoryItemManager.Instance.Initialise(m_themeInventoryScriptable);
    }

    override protected void InitProductManager()
    {
        ProductManager.Instance.Touch();
        ProductManager.Instance.Initialise(m_productsScriptable);
    }

    protected override void AmmendInitList()
    {
        // The steps are appended in this order after whatever the base list already holds.
        m_initList.Add(InitTensorFlowModel);
        m_initList.Add(InitWordsManager);
        m_initList.Add(InitDrawItThemeUtils);
        m_initList.Add(InitAudioManager);
        m_initList.Add(InitAdsAvailability);   
    }

    void InitDrawItThemeUtils()
    {
        DrawItThemeUtils.Instance.Touch();
    }

    void InitTensorFlowModel()
    {
        // Both the frozen model and its class-label list are loaded from the Android asset folder.
        TensorModel.loadModel("file:///android_asset/quickdraw_frozen_long_blacklist_strip_transformed.pb", "file:///android_asset/classes.txt");
    }

    void InitAudioManager()
    {
        Instantiate(m_audioManager);
    }

    void InitWordsManager()
    {
        // The prefab is instantiated before Initialise, so the manager exists when
        // WordsManager.Instance is used.
        Instantiate(m_wordsManager);
        WordsManager.Instance.Initialise(m_wordsScriptable);
    }
    public void InitAdsAvailability()
    {
          AdManager.Instance.InitAdsAvailability();
    }

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        base.Start();

        // inDebug is a constant true, so the block below always runs.
        bool inDebug = true;

        if (inDebug)
        {

            // give default words pack
            KangaObjects.InventoryItem defaultWordAccess = InventoryItemManager.Instance.GetInventoryItemWithClientID("default_word_pack");
            if (defaultWordAccess != null)
            {
                if (!InventoryItemManager.Instance.GetPlayerOwnsInventoryItem(defaultWordAccess))
                {
                    // Grants one unit, and only when the item exists and is not owned, so repeated
                    // launches don't grant it again.
                    MutationHistoryManager.Instance.DoInventoryTransaction(defaultWordAccess.code, 1);
                }
            }

            // A missing flag counts as false, so a fresh install starts in the interactive
            // tutorial.
            bool hasCompletedFTUE = SaveDataManager.GetBool("COMPLETED_FTUE", false);

            if (hasCompletedFTUE)
            {
                DrawItScreenManager.PushScreen(DrawItScreenManager.Screen.START_SCREEN);
            }
            else
            {
                DrawItScreenManager.PushScreen(DrawItScreenManager.Screen.INTERACTIVE_TUTORIAL_SCREEN);
            }


            Application.targetFrameRate = 60;
            // vSync is turned off because Unity ignores targetFrameRate while vSync is on.
            QualitySettings.vSyncCount = 0;
        }
    }

    public void VipOppo()
    {
        Debug.Log("HomeScreen");

        KangaObjects.Product productUnicorn = ProductManager.Instance.GetProductWithClientID("UnicornCharacter");
        AdManager.Instance.CloseBannerAd();
        InventoryItemManager.Instance.PurchaseInventoryItemsFromProduct(productUnicorn);
        DrawItThemeUtils.Instance.HandleProductsFetched();
        // The stored VipTime is read, falling back to ProductManager's value, and parsed by
        // Convert.ToDateTime. For example, a time stored 30 hours ago gives 30 >= 24, so the popup
        // shows and the clock resets to now.
        if ((UnbiasedTime.Instance.Now() - System.Convert.ToDateTime(SaveDataManager.GetString("VipTime", ProductManager.Instance.VipTime))).TotalHours >= 24.0)
        {
            PopupBase.ShowPopup<PrizeBoxCollectPopup>(PrizeBoxCollectPopup.PREFAB_NAME, null);
            ProductManager.Instance.VipTime = UnbiasedTime.Instance.Now().ToString();
            PlayerPrefs.SetString("VipTime", ProductManager.Instance.VipTime);
        }
    }
    #endregion METHODS
}
