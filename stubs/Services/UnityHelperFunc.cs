// Stand-in for the store's in-app review plug-in: it logs that the review prompt was asked for.
using UnityEngine;

namespace Assests.SDKManager.Scripts.Services
{
    public static class UnityHelperFunc
    {
        public static void Unity_Reviews()
        {
            Debug.Log("Store: review prompt requested");
        }
    }
}
