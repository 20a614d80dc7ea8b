/*
 * Editor asset that bundles theme inventory data in one serializable container: the items, their
 * categories, the rarity definitions and the groups, each kept as its own array.
 */
using KangaObjects;
using UnityEngine;

[CreateAssetMenu(fileName = "ThemeInventoryScriptable", menuName = "Themes/ThemeInventoryScriptable", order = 1)]
public class ThemeInventoryScriptable : ScriptableObject
{
    public InventoryContainer inventoryContainer;
}

[System.Serializable]
public class InventoryContainer
{
    public InventoryItem[] inventoryItems;
    public InventoryCategory[] inventoryCategories;
    public ItemRarity[] inventoryRarities;
    public InventoryGroup[] inventoryGroups;
}
