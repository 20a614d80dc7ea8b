using Core.Utils;
using UnityEngine;

namespace Core.Audio
{
  /// <summary>
  /// Plays the game's sounds from its clip group, and keeps whether sound effects and music are on.
  /// No device audio exists here, so a sound that plays is logged.
  /// </summary>
  public class AudioManager : MonoSingleton<AudioManager>
  {
    public const string PREFAB_NAME = "Prefabs/AudioManager";

    const string SFX_ENABLED = "SFX_ENABLED";
    const string MUSIC_ENABLED = "MUSIC_ENABLED";

    [SerializeField]
    AudioClipGroup m_audioClipGroup;

    public bool SFXEnabled { get; private set; }
    public bool MusicEnabled { get; private set; }

    /// <summary>
    /// Init step: creates the audio manager from its prefab unless one is live.
    /// </summary>
    public static void Instantiate()
    {
      if (!s_instance)
      {
        Instantiate(Resources.Load<GameObject>(PREFAB_NAME));
      }
    }

    protected override void Init()
    {
      SFXEnabled = SaveDataManager.GetBool(SFX_ENABLED, true);
      MusicEnabled = SaveDataManager.GetBool(MUSIC_ENABLED, true);
    }

    public void PlayOneShot(string clipName, int channel, float volume = 1f)
    {
      Play(m_audioClipGroup.GetClipFromName(clipName), channel, volume);
    }

    /// <summary>
    /// Plays the clip at that index of the group (an InGameSounds value).
    /// </summary>
    public void PlayOneShot(string clipName, uint clipIndex, float volume)
    {
      Play(m_audioClipGroup.GetClipAtIndex((int)clipIndex), -1, volume);
    }

    public void PlayOneShot(AudioClipReference clip, int channel, float volume = 1f)
    {
      Play(m_audioClipGroup.GetClipFromName(clip.name), channel, volume);
    }

    /// <summary>
    /// Silent when sound effects are off or the group has no such clip.
    /// </summary>
    void Play(AudioClipReference clip, int channel, float volume)
    {
      if (SFXEnabled && clip.name != null)
      {
        Debug.Log("Sound: " + clip.name + " (channel " + channel + ", volume " + clip.volume * volume + ")");
      }
    }

    public void SetSFXEnable(bool enabled, bool save, bool updateChannels)
    {
      SFXEnabled = enabled;
      Keep(SFX_ENABLED, enabled, save, updateChannels);
    }

    public void SetMusicEnable(bool enabled, bool save, bool updateChannels)
    {
      MusicEnabled = enabled;
      Keep(MUSIC_ENABLED, enabled, save, updateChannels);
    }

    void Keep(string key, bool enabled, bool save, bool updateChannels)
    {
      if (save)
      {
        SaveDataManager.SetBool(key, enabled);
      }
      if (updateChannels)
      {
        UpdateChannels();
      }
    }

    /// <summary>
    /// Sets each channel's volume from the settings.
    /// </summary>
    public void UpdateChannels()
    {
      Debug.Log("Audio channels: sound effects " + (SFXEnabled ? "on" : "off") + ", music " + (MusicEnabled ? "on" : "off"));
    }
  }
}
