/*
 * Defines the theme save bucket, which reports a fixed key, keeps its data out of cloud saves and
 * maps the theme save data and last unlocked item keys to itself.
 */
using System.Collections.Generic;

namespace Core
{
	public class BucketThemeManager : BucketBase
	{
		private const string BUCKET_KEY = "BUCKET_THEME_MANAGER";

		public const string CURRENT_THEME_SAVE_DATA = "theme_save_data";
        public const string LAST_INV_ITEM_UNLOCKED_CLIENT_ID = "LAST_INV_ITEM_UNLOCKED_CLIENT_ID";

		public BucketThemeManager()
		{

		}

        public override string GetBucketKey()
        {
            return BUCKET_KEY;
        }

        public override bool GetAllowsCloudSave()
        {
            return false;
        }

        public override void AddKeys(Dictionary<string, BucketBase> keyBucketDict )
        {
            // Base keys go in first; repeating one of them below makes Add throw.
            base.AddKeys( keyBucketDict );
            keyBucketDict.Add ( CURRENT_THEME_SAVE_DATA, this );
            keyBucketDict.Add ( LAST_INV_ITEM_UNLOCKED_CLIENT_ID, this );
        }
	}
}
