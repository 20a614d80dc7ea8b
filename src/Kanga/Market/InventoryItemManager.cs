/*
 * Indexes the item catalogue and answers ownership from saved counts. Initialise must come first:
 * until then the array and dictionaries are empty, so look-ups give null and category queries give
 * empty lists. Grants and ownership use the same inventory key prefix, through
 * MutationHistoryManager and SaveDataManager. A product bought through
 * PurchaseInventoryItemsFromProduct therefore shows as owned in GetPlayerOwnsInventoryItem.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Utils;
using KangaObjects;

namespace Kanga.Market
{
    /// <summary>
    /// The item catalogue, and what the player owns of it from the saved counts.
    /// </summary>
    public class InventoryItemManager : MonoSingleton<InventoryItemManager>
    {
        #region MEMBER VARIABLES

        InventoryItem[] m_items = new InventoryItem[0];
        Dictionary<string, InventoryItem> m_itemsByCode = new Dictionary<string, InventoryItem>();
        Dictionary<string, InventoryItem> m_itemsByClientID = new Dictionary<string, InventoryItem>();

        #endregion MEMBER VARIABLES

        #region METHODS

        public void Initialise(ThemeInventoryScriptable themeInventoryScriptable)
        {
            m_items = themeInventoryScriptable.inventoryContainer.inventoryItems;
            // ToDictionary throws on a duplicate or null code or client ID. If it throws here,
            // m_items is already replaced while the dictionaries keep their earlier contents.
            m_itemsByCode = m_items.ToDictionary(item => item.code);
            m_itemsByClientID = m_items.ToDictionary(item => item.clientID);
        }

        /// <summary>
        /// Both look-ups give null for an unknown key.
        /// </summary>
        public InventoryItem GetInventoryItem(string code)
        {
            return m_itemsByCode.GetValueOrDefault(code);
        }

        public InventoryItem GetInventoryItemWithClientID(string clientID)
        {
            return m_itemsByClientID.GetValueOrDefault(clientID);
        }

        public List<InventoryItem> GetInventoryItemsInCategory(string categoryID)
        {
            return m_items.Where(item => item.categoryID == categoryID).ToList();
        }

        public bool GetPlayerOwnsInventoryItem(InventoryItem item)
        {
            // Owned means a saved count above zero. Grants of 1 and then -1 add up to 0, which
            // reads as not owned.
            return SaveDataManager.GetInt(MutationHistoryManager.INVENTORY_KEY_PREFIX + item.code, 0) > 0;
        }

        /// <summary>
        /// Grants one of each item of the product.
        /// </summary>
        public void PurchaseInventoryItemsFromProduct(Product product)
        {
            foreach (string code in product.GetInventoryItemCodes())
            {
                MutationHistoryManager.Instance.DoInventoryTransaction(code, 1);
            }
        }

        #endregion METHODS
    }
}
