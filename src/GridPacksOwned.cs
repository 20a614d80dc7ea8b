using Kanga.Market;
using KangaObjects;
using UnityEngine;

/// <summary>
/// A grid of the word packs the player owns, a GridWordPackCell each.
/// </summary>
public class GridPacksOwned : MonoBehaviour
{
    const string CELL_PREFAB_NAME = "Prefabs/UI/GridWordPackCell";

    public void Configure()
    {
        GridWordPackCell cellPrefab = Resources.Load<GridWordPackCell>(CELL_PREFAB_NAME);
        foreach (InventoryItem item in InventoryItemManager.Instance.GetInventoryItemsInCategory(WordsManager.WORDPACK_INVENTORY_CATEGORY))
        {
            if (InventoryItemManager.Instance.GetPlayerOwnsInventoryItem(item))
            {
                Instantiate(cellPrefab, transform).Config(item);
            }
        }
    }
}
