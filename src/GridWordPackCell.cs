/*
 * Configures one grid cell for a word pack inventory item. It looks up the pack by the item's
 * code, then the pack's display texture by the pack's name. It shows a VIP marker for VIP-rarity
 * items and plays an active or locked animation depending on whether the player owns the item. An
 * owned item also gets a badge when its code matches the string saved under the PlayerPrefs key
 * "m_wordPackInvCodeToWin". Config stores the item and runs the setup; Refresh re-runs the same
 * setup, so Config must come first.
 */
using UnityEngine;
using UnityEngine.UI;
using KangaObjects;
using Core.Utils;
using Kanga;
using Kanga.Market;
using DrawItServerObject;
using DrawItServerObject.WordPacks;
using Pack = DrawItServerObject.WordPacks.Pack;
using UI;

/// <summary>
/// Used to configure word pack attributes on a generic "icon" prefab.
/// </summary>
public class GridWordPackCell : MonoBehaviour 
{
    const string ANIM_GRIDCELLICON_ACTIVE = "GridCellIcon-Active";
    const string ANIM_GRIDCELLICON_LOCKED = "GridCellIcon-Locked";

    [SerializeField] RawImage m_iconImage;
	[SerializeField] UIAnimator m_animator;
    [SerializeField] GameObject NewBadge;
    [SerializeField] GameObject VipIcon;


    InventoryItem           m_packInvItem;

	public void Config(InventoryItem packInvItem) 
	{
        m_packInvItem = packInvItem;
        Setup();
    }
    
    public void Refresh()
    {
        Setup();
    }
   
    private void Setup()
    {
        // The pack found here is used only for its name, which is the key for the texture accessor
        // below.
        Pack pack =  WordsManager.Instance.GetPack(m_packInvItem.code);
        if(m_packInvItem.itemRarityID == WordsManager.RARITY_VIP)
        {
            Debug.Log(m_packInvItem.code);
        }

        WordPackAccessor accessor = WordsManager.Instance.GetPackAccessor(pack.name);
        m_iconImage.texture = accessor.displayTexture;
        if(m_packInvItem.itemRarityID == WordsManager.RARITY_VIP)
        {
            VipIcon.SetActive(true);
        }

        if (InventoryItemManager.Instance.GetPlayerOwnsInventoryItem(m_packInvItem))
        {
            m_animator.PlayAnimation(ANIM_GRIDCELLICON_ACTIVE);
            // Locked items always hide the badge, so a match only counts for packs the player
            // already owns.
            if(m_packInvItem.code == PlayerPrefs.GetString("m_wordPackInvCodeToWin"))
            {
                NewBadge.SetActive(true);
            }
            else
            {
                NewBadge.SetActive(false);
            }
        }
        else
        {
            m_animator.PlayAnimation(ANIM_GRIDCELLICON_LOCKED);
            NewBadge.SetActive(false);
        }
    }
}
