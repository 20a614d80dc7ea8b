/*
 * Keeps lookup tables for word packs, word accessors and pack accessors, and picks packs for gacha
 * wins and level rewards. Init builds the accessor dictionaries from the serialized arrays.
 * Initialise stores the words asset and rebuilds the pack table keyed by inventory item code.
 * GetLevel and SetGameLevelVip check the same milestone levels. GetLevel records a reward pack ID
 * for an unclaimed milestone, SetGameLevelVip marks that milestone claimed, and GetWordsItemVip
 * returns the last recorded ID.
 */
using Assests.SDKManager.Scripts.Services.GameData;
using Core.Localisation;
using Core.Utils;
using DrawItServerObject;
using Kanga.Market;
using System.Collections.Generic;
using UnityEngine;
using WordPacks = DrawItServerObject.WordPacks;

public class WordsManager : MonoSingleton<WordsManager>
{
    #region CONST

    public const string WORDPACK_INVENTORY_CATEGORY = "word_packs";
    public const string RARITY_COMMON = "drawit_item_rarity_common_pack";
    public const string RARITY_RARE = "drawit_item_rarity_special_pack";
    public const string RARITY_VIP = "drawit_item_rarity_vip_pack";
    #endregion CONST

    #region MEMBER VARIABLES

    [SerializeField]
    private WordAccessor[] m_wordAccessors;

    [SerializeField]
    private WordPackAccessor[] m_packAccessors;

    /// <summary>
    /// Keyed by each pack's inventoryItemCode, filled by ProcessOffline.
    /// </summary>
    private Dictionary<string, WordPacks.Pack> m_wordPackDict = new Dictionary<string, WordPacks.Pack>();
    private Dictionary<string, WordAccessor> m_wordAccessorDict = new Dictionary<string, WordAccessor>();
    private Dictionary<string, WordPackAccessor> m_packAccessorDict = new Dictionary<string, WordPackAccessor>();
    private WordsScriptable m_wordsScriptable;
    private string m_wordsItemVip;
    #endregion MEMBER VARIABLES


    #region METHODS

    protected override void Init()
    {
        ParseWordAccessorsToDict();
        ParseWordPackAccessorsToDict();
    }

    public void Initialise(WordsScriptable wordsScriptable)
    {
        m_wordsScriptable = wordsScriptable;
        ProcessOffline();
    }

    void ProcessOffline()
    {
        m_wordPackDict.Clear();

        foreach (WordPacks.Pack pack in m_wordsScriptable.wordsContainer.wordPacks)
        {
            // When inventory codes repeat, the first pack is kept and later ones are skipped.
            if (!m_wordPackDict.ContainsKey(pack.inventoryItemCode))
            {
                m_wordPackDict.Add(pack.inventoryItemCode, pack);
            }
        }
    }

    void ParseWordAccessorsToDict()
    {
        m_wordAccessorDict.Clear();

        for (int i = 0; i < m_wordAccessors.Length; ++i)
        {
            WordAccessor wordAccessor = m_wordAccessors[i];

            // Dictionary.Add throws ArgumentException on a repeated word ID, unlike the pack
            // table, which skips repeats.
            m_wordAccessorDict.Add(wordAccessor.m_wordID, wordAccessor);
        }
    }

    void ParseWordPackAccessorsToDict()
    {
        m_packAccessorDict.Clear();

        for (int i = 0; i < m_packAccessors.Length; ++i)
        {
            WordPackAccessor packAccessor = m_packAccessors[i];

            // Keyed by serverName; a repeated name throws ArgumentException here.
            m_packAccessorDict.Add(packAccessor.serverName, packAccessor);
        }
    }

    public WordPacks.Pack GetPack(string invItemCode)
    {
        // Each getter returns null for an unknown key instead of throwing.
        if (m_wordPackDict.ContainsKey(invItemCode))
        {
            return m_wordPackDict[invItemCode];
        }

        return null;
    }

    public WordAccessor GetWordAccessor(string wordID)
    {
        if (m_wordAccessorDict.ContainsKey(wordID))
        {
            return m_wordAccessorDict[wordID];
        }

        return null;
    }

    public WordPackAccessor GetPackAccessor(string name)
    {
        if (m_packAccessorDict.ContainsKey(name))
        {
            return m_packAccessorDict[name];
        }

        return null;
    }

    public WordPacks.Pack GetFirstCommonWordPackForGatchaWin()
    {
        return GetFirstWordPackForGatchaWinRarity(RARITY_COMMON);
    }

    public WordPacks.Pack GetFirstRareWordPackForGatchaWin()
    {
        return GetFirstWordPackForGatchaWinRarity(RARITY_RARE);

    }
    public WordPacks.Pack GetFirstWordPackForGatchaWinRarity(string rarity)
    {
        // Scans packs in asset order. It returns the first pack whose inventory item exists, has
        // the given rarity and is not owned yet, or null when none qualifies. This needs
        // Initialise to have set m_wordsScriptable.
        foreach (WordPacks.Pack pack in m_wordsScriptable.wordsContainer.wordPacks)
        {
            KangaObjects.InventoryItem item = InventoryItemManager.Instance.GetInventoryItem(pack.inventoryItemCode);

            if (item != null)
            {
                if (item.itemRarityID == rarity)
                {
                    if (!InventoryItemManager.Instance.GetPlayerOwnsInventoryItem(item))
                    {
                        return pack;
                    }
                }
            }
        }

        return null;
    }
    public bool GetLevel()
    {
        // Only the exact levels 4, 8, 12, 17 and 25 match. For example, level 8 with GameLevel8
        // still false records camping_word_pack and returns true.
        int level = SaveDataManager.GetInt("level", 0);
       if(level == 4 && !GameDataManager.GameLevel.GameLevel4)
        {
            
           // On a false result m_wordsItemVip keeps its previous value.
           m_wordsItemVip =  "travel_word_pack";
            return true;
        }
       else if(level == 8 && !GameDataManager.GameLevel.GameLevel8)
        {
           
            m_wordsItemVip = "camping_word_pack";
            return true;
        }
        else if(level == 12 && !GameDataManager.GameLevel.GameLevel12)
        {
          
            m_wordsItemVip = "going_out_word_pack";
            return true;
        }
        else if(level == 17 && !GameDataManager.GameLevel.GameLevel17)
        {
           
            m_wordsItemVip = "jewelry_word_pack";
            return true;
        }
        else if(level == 25 && !GameDataManager.GameLevel.GameLevel25)
        {
           
            m_wordsItemVip = "mythical_word_pack";
            return true;
        }
        return false;
    }

    public void SetGameLevelVip()
    {
        // Sets the same milestone flag GetLevel checks, so after this call GetLevel returns false
        // for that level.
        int level = SaveDataManager.GetInt("level", 0);
        if (level == 4 && !GameDataManager.GameLevel.GameLevel4)
        {
            GameDataManager.GameLevel.GameLevel4 = true;           
        }
        else if (level == 8 && !GameDataManager.GameLevel.GameLevel8)
        {
            GameDataManager.GameLevel.GameLevel8 = true;
        }
        else if (level == 12 && !GameDataManager.GameLevel.GameLevel12)
        {
            GameDataManager.GameLevel.GameLevel12 = true;
        }
        else if (level == 17 && !GameDataManager.GameLevel.GameLevel17)
        {
            GameDataManager.GameLevel.GameLevel17 = true;
        }
        else if (level == 25 && !GameDataManager.GameLevel.GameLevel25)
        {
            GameDataManager.GameLevel.GameLevel25 = true;
        }
    }

    public string GetWordsItemVip
    {
        get
        {
            return m_wordsItemVip;
        }
    }
    #endregion METHODS
}
