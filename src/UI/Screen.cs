using Core.Utils;

namespace UI
{
    /// <summary>
    /// A full-screen view that ScreenManager stacks.
    /// </summary>
    public class Screen : BaseBehaviour
    {
    }
}
