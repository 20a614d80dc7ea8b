// Stand-in for the analytics SDK. Nothing is uploaded: each event is logged with its properties.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assests.SDKManager.Scripts.Services.Analytics
{
    public class AnalyticsManager : Extentions.MonoSingleton<AnalyticsManager>
    {
        public void UpLoadTDEvent(string eventName, Dictionary<string, string> properties)
        {
            Debug.Log("Analytics: " + eventName + " {" + string.Join(", ", properties.Select(p => p.Key + ": " + p.Value)) + "}");
        }
    }
}
