/*
 * Editor asset that bundles the product list and the product categories in one serializable
 * container.
 */
using KangaObjects;
using UnityEngine;

[CreateAssetMenu(fileName = "ProductsScriptable", menuName = "Products/ProductsScriptable", order = 1)]
public class ProductsScriptable : ScriptableObject
{
    public ProductsContainer productsContainer;
}

[System.Serializable]
public class ProductsContainer
{
    public Product[] products;
    public ProductCategory[] productCategories;
}
