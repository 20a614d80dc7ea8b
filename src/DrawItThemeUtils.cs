/*
 * Manages which character theme is equipped. Awake subscribes to the subscription-closed event and
 * runs HandleProductsFetched. That method unequips an equipped Unicorn by equipping King instead.
 * Init calls SetDefaults, which grants and equips King when no character category exists yet. Each
 * EquipItem overload and SetDefaults broadcasts the newly equipped character through UIEvents
 * after equipping.
 */
using Core.Events;
using Core.Utils;
using Kanga.Market;
using UnityEngine;

public class DrawItThemeUtils : MonoSingleton<DrawItThemeUtils>
{
    #region CONST

    public const string CATEGORY_CHARACTERS = "characters";
    public const string DEFAULT_THEME = "hexagon";
    public const string CATEGORY_SUBSCRIPTIONS = "subscriptions";


    #endregion CONST

    #region METHODS

    protected override void Awake()
    {
        base.Awake();
        // Paired with the unsubscribe in OnDestroy, so the event does not keep calling a destroyed
        // object.
        UIEvents.SubscriptionClosed += HandleSubscriptionClosed;
        HandleProductsFetched();


    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        UIEvents.SubscriptionClosed -= HandleSubscriptionClosed;
    }

    public void HandleProductsFetched()
    {
        // unicornOwned is a local constant false, so only the first branch runs.
        bool unicornOwned = false;
        if (!unicornOwned)
        {
            CharacterThemeAccessor characterThemeAccessor = InventoryItemThemeManager.Instance.GetItemInformation("UnicornCharacter") as CharacterThemeAccessor;
            // A lookup that is not a CharacterThemeAccessor yields null through the as cast, and
            // IsItemEquipped then throws NullReferenceException on data.clientID.
            if (IsItemEquipped(characterThemeAccessor))
            {
              CharacterThemeAccessor characterThemeAccessorKing = InventoryItemThemeManager.Instance.GetItemInformation("KingCharacter") as CharacterThemeAccessor;
                EquipItem(characterThemeAccessorKing);
            }
        }
        else
        {
         CharacterThemeAccessor characterThemeAccessorvip = InventoryItemThemeManager.Instance.GetItemInformation("UnicornCharacter") as CharacterThemeAccessor;
            EquipItem(characterThemeAccessorvip);
        }
    }

    public void RedeemCodeHandleProductsFetched()
    {
        CharacterThemeAccessor characterThemeAccessorvip = InventoryItemThemeManager.Instance.GetItemInformation("UnicornCharacter") as CharacterThemeAccessor;
        EquipItem(characterThemeAccessorvip);
    }
    private void HandleSubscriptionClosed()
    {
        // With unicornOwned fixed at false, this handler equips nothing.
        bool unicornOwned = false;

        if (unicornOwned)
        {
            CharacterThemeAccessor itData = InventoryItemThemeManager.Instance.GetItemInformation("UnicornCharacter") as CharacterThemeAccessor;
            EquipItem(itData);


        }
    }

    protected override void Init()
    {
        SetDefaults();
    }

    public bool IsItemEquipped(InventoryItemAccessor data)
    {
        KangaObjects.InventoryItem item = InventoryItemManager.Instance.GetInventoryItemWithClientID(data.clientID);
        return InventoryItemThemeManager.Instance.IsItemEquipped(item);
    }

    public bool IsItemUnlocked(InventoryItemAccessor item)
    {

        KangaObjects.InventoryItem ptrInventoryItem = InventoryItemManager.Instance.GetInventoryItemWithClientID(item.clientID);
        return InventoryItemManager.Instance.GetPlayerOwnsInventoryItem(ptrInventoryItem);
    }

    public void EquipItem(InventoryItemAccessor item)
    {
        KangaObjects.InventoryItem ptrInventoryItem = InventoryItemManager.Instance.GetInventoryItemWithClientID(item.clientID);
        InventoryItemThemeManager.Instance.EquipItem(ptrInventoryItem);
        // The event is sent after equipping, so listeners receive the newly equipped character.
        UIEvents.SendItemEquipped(GetCurrentlyEquippedCharacter());
    }

    public void EquipItem(string clientID)
    {
        KangaObjects.InventoryItem ptrInventoryItem = InventoryItemManager.Instance.GetInventoryItemWithClientID(clientID);
        InventoryItemThemeManager.Instance.EquipItem(ptrInventoryItem);
        UIEvents.SendItemEquipped(GetCurrentlyEquippedCharacter());
    }

    private void SetDefaults()
    {
        // Only when no characters category exists: one King item is granted by transaction, then
        // equipped and broadcast.
        if (!InventoryItemThemeManager.Instance.DoesCatagoryExist(CATEGORY_CHARACTERS))
        {
            KangaObjects.InventoryItem ptrInventoryItem = InventoryItemManager.Instance.GetInventoryItemWithClientID(TryGetDefaultTheme());
            MutationHistoryManager.Instance.DoInventoryTransaction(ptrInventoryItem.code, 1);
            InventoryItemThemeManager.Instance.EquipItem(ptrInventoryItem);
            UIEvents.SendItemEquipped(GetCurrentlyEquippedCharacter());
        }
    }

    private string TryGetDefaultTheme()
    {
        return "KingCharacter";
    }

    public CharacterThemeAccessor GetCurrentlyEquippedCharacter()
    {
        // The direct cast throws InvalidCastException if the equipped item in that category is not
        // a CharacterThemeAccessor.
        return (CharacterThemeAccessor)InventoryItemThemeManager.Instance.GetCurrentlyEquippeditemFromCatagory(CATEGORY_CHARACTERS);
    }

    public string GetCurrentlyEquippedBallID()
    {
        // Returns the clientID of the item equipped in the characters category.
        CharacterThemeAccessor ballItem = (CharacterThemeAccessor)InventoryItemThemeManager.Instance.GetCurrentlyEquippeditemFromCatagory(CATEGORY_CHARACTERS);

        return ballItem.clientID;
    }
    #endregion METHODS
}
