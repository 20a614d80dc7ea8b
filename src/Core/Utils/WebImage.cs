using System.Collections.Generic;
using UnityEngine;

namespace Core.Utils
{
	/// <summary>
	/// Images fetched from the web, cached by address.
	/// </summary>
	public class WebImage : MonoBehaviour
	{
		static readonly Dictionary<string, Texture2D> s_cache = new Dictionary<string, Texture2D>();

		public static void ClearCache()
		{
			s_cache.Clear();
			Debug.Log("WebImage: cache cleared");
		}
	}
}
