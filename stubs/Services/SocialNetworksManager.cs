// Stand-in for the sign-in SDK. Nobody is signed in anywhere: it keeps the state and logs each call.
using UnityEngine;

namespace Assests.SDKManager.Scripts.Services.Social
{
    public class SocialNetworksManager : Extentions.MonoSingleton<SocialNetworksManager>
    {
        public bool IsSignedIn { get; private set; }

        public void Login(string source)
        {
            IsSignedIn = true;
            Debug.Log("Social: signed in (" + source + ")");
        }

        public void LoginOut(string source)
        {
            IsSignedIn = false;
            Debug.Log("Social: signed out (" + source + ")");
        }
    }
}
