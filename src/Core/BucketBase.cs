using System.Collections.Generic;

namespace Core
{
	/// <summary>
	/// A group of save keys; AddKeys maps each of its key names to the bucket.
	/// </summary>
	public abstract class BucketBase
	{
		public abstract string GetBucketKey();

		public virtual void AddKeys(Dictionary<string, BucketBase> keyBucketDict)
		{
		}

		public virtual bool GetAllowsCloudSave()
		{
			return true;
		}
	}
}
