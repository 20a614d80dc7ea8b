/*
 * Builds orderings recursively: each value in turn goes first, followed by every ordering of the
 * others.
 */
using System.Collections.Generic;
using System.Linq;

namespace Core.Utils
{
	public class Combinations
	{
		/// <summary>
		/// Every ordering of the values.
		/// </summary>
		public List<int[]> GetPer(int[] values)
		{
			List<int[]> results = new List<int[]>();
			// Zero or one value gives a single copy. [1,2,3] gives six orderings, and repeated
			// values give repeated orderings.
			if (values.Length <= 1)
			{
				results.Add(values.ToArray());
				return results;
			}
			for (int i = 0; i < values.Length; i++)
			{
				foreach (int[] rest in GetPer(values.Where((v, j) => j != i).ToArray()))
				{
					results.Add(rest.Prepend(values[i]).ToArray());
				}
			}
			return results;
		}
	}
}
