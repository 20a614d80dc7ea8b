using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Core.Localisation
{
	/// <summary>
	/// The game's texts by key, from the strings file in Resources.
	/// </summary>
	public static class TextManager
	{
		const string STRINGS_PATH = "Localisation/English";

		static Dictionary<string, string> s_texts = new Dictionary<string, string>();

		public static void Initialize()
		{
			s_texts = JsonConvert.DeserializeObject<Dictionary<string, string>>(Resources.Load<TextAsset>(STRINGS_PATH).text);
		}

		/// <summary>
		/// An unknown key gives the key back.
		/// </summary>
		public static string Get(string key)
		{
			return s_texts.TryGetValue(key, out string text) ? text : key;
		}
	}
}
