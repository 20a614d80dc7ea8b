// Stand-in for the iOS app delegate's messages to the game. The low-memory warning is raised by
// calling ReceivedMemoryWarningMessage, as the OS would.
using System;
using Core.Utils;
using UnityEngine;

public class AppDelegateLoudspeaker : MonoSingleton<AppDelegateLoudspeaker>
{
    public static event Action ReceivedMemoryWarning;

    public void SetReadyForMessages()
    {
        Debug.Log("AppDelegate: ready for messages");
    }

    public void ReceivedMemoryWarningMessage()
    {
        Debug.Log("AppDelegate: low memory");
        ReceivedMemoryWarning?.Invoke();
    }
}
