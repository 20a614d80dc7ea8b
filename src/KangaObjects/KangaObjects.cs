/*
 * Serializable records for the shop and inventory data: a Product names its category, the codes of
 * the inventory items it grants and extra data such as a level requirement, while the other
 * classes carry identifying strings.
 */
using System;

namespace KangaObjects
{
    [Serializable]
    public class InventoryItem
    {
        public string code;
        public string clientID;
        public string categoryID;
        public string itemRarityID;
    }

    [Serializable]
    public class Product
    {
        public string clientID;
        public string categoryID;
        public string[] inventoryItemCodes;
        public ProductExtraData extraData;

        public string[] GetInventoryItemCodes()
        {
            // Returns the stored array itself, so changes made through the result change this
            // product.
            return inventoryItemCodes;
        }
    }

    [Serializable]
    public class ProductExtraData
    {
        /// <summary>
        /// The player level at which the product is given; -1 for none.
        /// </summary>
        public int levelUnlockRequirement = -1;
    }

    [Serializable]
    public class ProductCategory
    {
        public string id;
    }

    [Serializable]
    public class InventoryCategory
    {
        public string id;
    }

    [Serializable]
    public class ItemRarity
    {
        public string id;
    }

    [Serializable]
    public class InventoryGroup
    {
        public string id;
    }
}
