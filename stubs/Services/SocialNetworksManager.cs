// Stand-in for the sign-in SDK. Nobody is signed in anywhere: it logs each call.
using UnityEngine;

namespace Assests.SDKManager.Scripts.Services.Social
{
    public class SocialNetworksManager : Extentions.MonoSingleton<SocialNetworksManager>
    {
        public void Login(string source)
        {
            Debug.Log("Social: signed in (" + source + ")");
        }

        public void LoginOut(string source)
        {
            Debug.Log("Social: signed out (" + source + ")");
        }
    }
}
