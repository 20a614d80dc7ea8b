namespace Assests.SDKManager.Scripts.GameConfig
{
    public static class GameGlobalConfig
    {
        /// <summary>
        /// The redeem server's result for a code that converts to the unicorn character.
        /// </summary>
        public const string Convert_Unicorn_Character = "Convert_Unicorn_Character";
    }
}
