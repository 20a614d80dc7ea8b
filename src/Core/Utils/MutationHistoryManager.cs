using UnityEngine;

namespace Core.Utils
{
	/// <summary>
	/// Every change to the player's inventory counts and currency balances goes through here; each
	/// one is saved and logged.
	/// </summary>
	public class MutationHistoryManager : MonoSingleton<MutationHistoryManager>
	{
		public const string INVENTORY_KEY_PREFIX = "inventory_";
		public const string BANK_KEY_PREFIX = "bank_";

		public void DoInventoryTransaction(string inventoryItemCode, int amount)
		{
			string key = INVENTORY_KEY_PREFIX + inventoryItemCode;
			SaveDataManager.SetInt(key, SaveDataManager.GetInt(key, 0) + amount);
			Debug.Log("Inventory: " + amount + " x " + inventoryItemCode);
		}

		public void DoBankTransaction(string currency, int amount, string reason)
		{
			string key = BANK_KEY_PREFIX + currency;
			SaveDataManager.SetInt(key, SaveDataManager.GetInt(key, 0) + amount);
			Debug.Log("Bank: " + amount + " " + currency + " (" + reason + ")");
		}
	}
}
