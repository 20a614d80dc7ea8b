/*
 * Extends the Kanga save manager with buckets for words, progress and gacha data, added after the
 * base buckets.
 */
using Kanga.Utils;

public class DrawItSaveDataManager : KangaSaveDataManager
{
    #region METHODS

    public static new DrawItSaveDataManager Instance { get { return Core.Utils.MonoSingleton<Core.Utils.SaveDataManager>.GetTypedInstance<DrawItSaveDataManager>(); } }

    protected override void CreateBuckets()
    {
       base.CreateBuckets();
        AddBucket(new BucketWords(), false);
        AddBucket(new BucketProgress(), false);
        AddBucket(new BucketGatcha(), false);
    }

    #endregion METHODS
}
