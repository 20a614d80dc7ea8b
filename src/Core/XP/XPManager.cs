using System;
using Core.Utils;
using DrawItServerObject;

namespace Core.XP
{
	/// <summary>
	/// The player's level, kept in save data, and the settings of that level.
	/// </summary>
	public class XPManager : MonoSingleton<XPManager>
	{
		public int GetLevel()
		{
			return SaveDataManager.GetInt(BucketProgress.LEVEL, 1);
		}

		public XPLevelSettings GetSettingsForCurrentLevel()
		{
			XPLevelSettings[] levels = DrawItGameSettingsManager.Instance.GetGameSettings().xpLevelSettings;
			return levels[Math.Clamp(GetLevel() - 1, 0, levels.Length - 1)];
		}
	}
}
