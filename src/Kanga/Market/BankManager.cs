using Core.Utils;

namespace Kanga.Market
{
    /// <summary>
    /// The player's currency balances, as MutationHistoryManager saved them.
    /// </summary>
    public class BankManager : MonoSingleton<BankManager>
    {
        public int GetCurrencyBalance(string currency)
        {
            return SaveDataManager.GetInt(MutationHistoryManager.BANK_KEY_PREFIX + currency, 0);
        }
    }
}
