using System.Collections.Generic;
using System.Linq;
using Core;
using Core.Utils;
using KangaObjects;
using Newtonsoft.Json;
using UnityEngine;

namespace Kanga.Market
{
    /// <summary>
    /// The display data of themed items, and the item equipped in each category, kept in save data.
    /// </summary>
    public class InventoryItemThemeManager : MonoSingleton<InventoryItemThemeManager>
    {
        #region MEMBER VARIABLES

        [SerializeField]
        InventoryItemAccessor[] m_itemAccessors;

        /// <summary>
        /// Category to the client ID of the item equipped in it.
        /// </summary>
        Dictionary<string, string> m_equipped = new Dictionary<string, string>();

        #endregion MEMBER VARIABLES

        #region METHODS

        protected override void Init()
        {
            m_equipped = JsonConvert.DeserializeObject<Dictionary<string, string>>(SaveDataManager.GetString(BucketThemeManager.CURRENT_THEME_SAVE_DATA, "{}"));
        }

        public InventoryItemAccessor GetItemInformation(string clientID)
        {
            return m_itemAccessors.FirstOrDefault(accessor => accessor.clientID == clientID);
        }

        public void EquipItem(InventoryItem item)
        {
            m_equipped[item.categoryID] = item.clientID;
            SaveDataManager.SetString(BucketThemeManager.CURRENT_THEME_SAVE_DATA, JsonConvert.SerializeObject(m_equipped));
        }

        public bool IsItemEquipped(InventoryItem item)
        {
            return m_equipped.GetValueOrDefault(item.categoryID) == item.clientID;
        }

        public bool DoesCatagoryExist(string categoryID)
        {
            return m_equipped.ContainsKey(categoryID);
        }

        /// <summary>
        /// Null when nothing is equipped in the category.
        /// </summary>
        public InventoryItemAccessor GetCurrentlyEquippeditemFromCatagory(string categoryID)
        {
            return m_equipped.TryGetValue(categoryID, out string clientID) ? GetItemInformation(clientID) : null;
        }

        #endregion METHODS
    }
}
