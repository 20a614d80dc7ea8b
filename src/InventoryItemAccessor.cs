using UnityEngine;

/// <summary>
/// Display data of an inventory item, found by the item's client ID.
/// </summary>
public class InventoryItemAccessor : ScriptableObject
{
    public string clientID;
}
