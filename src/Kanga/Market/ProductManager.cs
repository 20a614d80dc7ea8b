using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utils;
using Core.XP;
using KangaObjects;

namespace Kanga.Market
{
    /// <summary>
    /// The shop's products. Store prices stay null until a store gives them.
    /// </summary>
    public class ProductManager : MonoSingleton<ProductManager>
    {
        #region TYPES

        public enum PurchaseResult
        {
            SUCCESS,
            FAILED,
        }

        #endregion TYPES

        #region MEMBER VARIABLES

        const string UNICORN_CHARACTER = "UnicornCharacter";

        Product[] m_products = new Product[0];

        /// <summary>
        /// When the last VIP prize box was given; a time long past until one is.
        /// </summary>
        public string VipTime = DateTime.MinValue.ToString();

        public string price1;
        public string price2;

        #endregion MEMBER VARIABLES

        #region METHODS

        public void Initialise(ProductsScriptable productsScriptable)
        {
            m_products = productsScriptable.productsContainer.products;
        }

        public Product GetProductWithClientID(string clientID)
        {
            return m_products.FirstOrDefault(product => product.clientID == clientID);
        }

        /// <summary>
        /// The products of a category; with onlyUnlocked, those the player's level has reached.
        /// </summary>
        public List<Product> GetAllShopProducts(string categoryID, bool onlyUnlocked)
        {
            return m_products.Where(product => product.categoryID == categoryID
                && (!onlyUnlocked || product.extraData.levelUnlockRequirement <= XPManager.Instance.GetLevel())).ToList();
        }

        /// <summary>
        /// Grants the unicorn character's product and equips the unicorn.
        /// </summary>
        public void UnLockUnicornCharacter()
        {
            InventoryItemManager.Instance.PurchaseInventoryItemsFromProduct(GetProductWithClientID(UNICORN_CHARACTER));
            DrawItThemeUtils.Instance.RedeemCodeHandleProductsFetched();
        }

        #endregion METHODS
    }
}
