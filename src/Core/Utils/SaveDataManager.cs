using System.Collections.Generic;
using UnityEngine;

namespace Core.Utils
{
	/// <summary>
	/// Save data: values kept in PlayerPrefs under their own key, and the buckets that own each key.
	/// </summary>
	public class SaveDataManager : MonoSingleton<SaveDataManager>
	{
		protected readonly Dictionary<string, BucketBase> m_keyBucketDict = new Dictionary<string, BucketBase>();

		protected override void Init()
		{
			CreateBuckets();
		}

		/// <summary>
		/// Inheritors add their buckets after these.
		/// </summary>
		protected virtual void CreateBuckets()
		{
			AddBucket(new BucketMission(), true);
			AddBucket(new BucketProducts(), true);
			AddBucket(new BucketThemeManager(), true);
		}

		/// <summary>
		/// Registers the bucket's keys; a key that another bucket already registered throws.
		/// </summary>
		protected void AddBucket(BucketBase bucket, bool isCoreBucket)
		{
			bucket.AddKeys(m_keyBucketDict);
		}

		public static string GetString(string key, string defaultValue)
		{
			return PlayerPrefs.GetString(key, defaultValue);
		}

		public static void SetString(string key, string value)
		{
			PlayerPrefs.SetString(key, value);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return PlayerPrefs.GetInt(key, defaultValue);
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}

		public static bool GetBool(string key, bool defaultValue)
		{
			return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
		}

		public static void SetBool(string key, bool value)
		{
			PlayerPrefs.SetInt(key, value ? 1 : 0);
		}
	}
}
