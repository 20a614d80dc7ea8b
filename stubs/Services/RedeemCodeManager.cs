// Stand-in for the redeem-code server. It refuses every code (an empty result); only a test's own
// code can set the answer it gives instead.
using System;
using UnityEngine;

namespace Assests.SDKManager.Scripts.Services.RedeemCode
{
    public class RedeemCodeManager : Extentions.MonoSingleton<RedeemCodeManager>
    {
        public static event Action<string> ReddemCodeFinished;

        /// <summary>
        /// The server's answer, "result|rewardId" when a code is good; a field, so the host's
        /// commands cannot set it.
        /// </summary>
        public string answer = string.Empty;

        public void ShowRedeemCode(string code)
        {
            Debug.Log("RedeemCode: checking \"" + code + "\"");
            ReddemCodeFinished?.Invoke(answer);
        }
    }
}
