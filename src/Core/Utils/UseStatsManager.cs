/*
 * A singleton with no members of its own, reached through Instance.
 */
namespace Core.Utils
{
	public class UseStatsManager : MonoSingleton<UseStatsManager>
	{
	}
}
