/*
 * Three save-key buckets, each naming itself with a fixed bucket key and mapping each of its key
 * names to itself in the shared dictionary. The base AddKeys runs first, and Dictionary.Add throws
 * if a key name is already present, so no key name may belong to two buckets. The key names are
 * also the PlayerPrefs keys that other code reads, for example LEVEL for the player's level.
 */
using System.Collections.Generic;
using Core;

/// <summary>
/// Word pack save keys.
/// </summary>
public class BucketWords : BucketBase
{
    private const string BUCKET_KEY = "BUCKET_WORDS";

    public const string WORD_PACK_TO_WIN = "m_wordPackInvCodeToWin";

    public override string GetBucketKey()
    {
        return BUCKET_KEY;
    }

    public override void AddKeys(Dictionary<string, BucketBase> keyBucketDict)
    {
        base.AddKeys(keyBucketDict);
        keyBucketDict.Add(WORD_PACK_TO_WIN, this);
    }
}

/// <summary>
/// The player's progress save keys.
/// </summary>
public class BucketProgress : BucketBase
{
    private const string BUCKET_KEY = "BUCKET_PROGRESS";

    public const string LEVEL = "level";
    public const string COMPLETED_FTUE = "COMPLETED_FTUE";
    public const string PLAYER_NAME = "PLAYER_NAME";
    public const string IS_FIRST = "IsFirst";

    public override string GetBucketKey()
    {
        return BUCKET_KEY;
    }

    public override void AddKeys(Dictionary<string, BucketBase> keyBucketDict)
    {
        base.AddKeys(keyBucketDict);
        keyBucketDict.Add(LEVEL, this);
        keyBucketDict.Add(COMPLETED_FTUE, this);
        keyBucketDict.Add(PLAYER_NAME, this);
        keyBucketDict.Add(IS_FIRST, this);
    }
}

/// <summary>
/// Gatcha and prize box save keys.
/// </summary>
public class BucketGatcha : BucketBase
{
    private const string BUCKET_KEY = "BUCKET_GATCHA";

    public const string VIP_TIME = "VipTime";

    public override string GetBucketKey()
    {
        return BUCKET_KEY;
    }

    public override void AddKeys(Dictionary<string, BucketBase> keyBucketDict)
    {
        base.AddKeys(keyBucketDict);
        keyBucketDict.Add(VIP_TIME, this);
    }
}
