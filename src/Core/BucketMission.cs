/*
 * Defines the mission save bucket: it reports a fixed key, maps the quest index key to itself and
 * stays out of cloud saves.
 */
using System.Collections.Generic;

namespace Core
{
	public class BucketMission : BucketBase
	{
		private const string BUCKET_KEY = "BUCKET_MISSION";

		public const string CURRENT_QUEST_INDEX = "current_quest_index";

		public BucketMission()
		{

		}

        public override string GetBucketKey()
        {
            return BUCKET_KEY;
        }

        public override void AddKeys(Dictionary<string, BucketBase> keyBucketDict )
        {
            base.AddKeys( keyBucketDict );
            // Dictionary.Add throws if this key is already in the map.
            keyBucketDict.Add ( CURRENT_QUEST_INDEX, this );
        }

        public override bool GetAllowsCloudSave()
        {
            return false;
        }
	}
}
