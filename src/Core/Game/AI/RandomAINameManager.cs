/*
 * A singleton with no members of its own, reached through Instance.
 */
using Core.Utils;

namespace Core.Game.AI
{
	public class RandomAINameManager : MonoSingleton<RandomAINameManager>
	{
	}
}
