namespace Assests.SDKManager.Scripts.Services.Extentions
{
    /// <summary>
    /// The SDK services' singleton base; the same rules as the core one.
    /// </summary>
    public class MonoSingleton<T> : Core.Utils.MonoSingleton<T> where T : MonoSingleton<T>
    {
    }
}
