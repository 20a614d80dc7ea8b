/*
 * Defines the products save bucket, which reports a fixed key and maps two keys to itself in the
 * lookup that base.AddKeys also fills.
 */
using System.Collections.Generic;

namespace Core
{
	public class BucketProducts : BucketBase
	{
		private const string BUCKET_KEY = "BUCKET_PRODUCTS";

		public const string UPGRADE_RESTORE_REQUIRED = "upgrade_restore_required";
		public const string VIDEO_REWARD_KEY = "VIDEO_REWARD_KEY_";

		public BucketProducts()
		{

		}

        public override string GetBucketKey()
        {
            return BUCKET_KEY;
        }

        public override void AddKeys(Dictionary<string, BucketBase> keyBucketDict )
        {
            base.AddKeys( keyBucketDict );
            // Add throws on a key already in the map, so each key must be unique there.
            keyBucketDict.Add ( UPGRADE_RESTORE_REQUIRED, this );
            keyBucketDict.Add ( VIDEO_REWARD_KEY, this );
        }
	}
}
