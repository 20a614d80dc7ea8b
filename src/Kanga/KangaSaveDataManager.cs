/*
 * A save data manager that registers the same buckets as its base.
 */
namespace Kanga.Utils
{
    public class KangaSaveDataManager : Core.Utils.SaveDataManager
    {
    }
}
