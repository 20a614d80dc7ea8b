/*
 * Named sound-clip lists kept as editor assets. Each group holds a list of clip references that
 * Reset fills with nine default keys at ids 0 to 8. Callers fetch an entry by list position or by
 * name, and both lookups return a blank reference rather than failing when nothing matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Core.Audio
{
  // details of an audio clip
  [Serializable]
  public class AudioClipReference
  {
    public AudioClip audioClip;
    public int id = -1;
    public string name;
    public float volume = 1.0f;
    public bool isMain;

    /// <summary>
    /// Entries built with a name are flagged as main and keep the given id, while the clip itself
    /// is left to be assigned in the editor.
    /// </summary>
    public AudioClipReference(string s, int i)
    {
      name = s;
      id = i;
      isMain = true;
    }

    public AudioClipReference()
    {
    }
  }

  // all sounds relating to a context
  [CreateAssetMenu(menuName = "Audio/Audio Clip Group")]
  public class AudioClipGroup : ScriptableObject
  {
    public const string SFX_POPUP_APPEARS = "AUDIO_SFX_POPUP_APPEARS";
    public const string SFX_PRESSED_STAR = "AUDIO_SFX_PRESSED_STAR";
    public const string SFX_NOT_NOW = "AUDIO_SFX_NOT_NOW";
    public const string SFX_CONFIRM = "AUDIO_SFX_CONFIRM";
    public const string SFX_LEAVE_FEEDBACK = "AUDIO_SFX_LEAVE_FEEDBACK";
    //xp
    public const string XP_CUSTOMIZE_ITEM_EQUIPPED = "AUDIO_XP_CUSTOMIZE_ITEM_EQUIPPED";
    public const string XP_AUDIO_BACK = "AUDIO_XP_AUDIO_BACK";
    public const string XP_REROLL = "AUDIO_XP_REROLL";
    public const string XP_EQUIP_PRESSED = "AUDIO_XP_EQUIP_PRESSED";

    public List<AudioClipReference> audioClips;

    /// <summary>
    /// Unity calls this when the asset is created or reset in the editor, and it replaces any
    /// existing list with the default keys.
    /// </summary>
    private void Reset()
    {
      audioClips = new(){
        new(SFX_POPUP_APPEARS, 0),
        new(SFX_PRESSED_STAR, 1),
        new(SFX_NOT_NOW, 2),
        new(SFX_CONFIRM, 3),
        new(SFX_LEAVE_FEEDBACK, 4),

        new(XP_CUSTOMIZE_ITEM_EQUIPPED, 5),
        new(XP_AUDIO_BACK, 6),
        new(XP_REROLL, 7),
        new(XP_EQUIP_PRESSED, 8)
      };
    }

    public AudioClipReference GetClipAtIndex(int i)
    {
      if (audioClips.Count <= 0)
      {
        return new AudioClipReference();
      }

      // An out-of-range position falls back to the first entry, so with three clips an index of 5
      // or -1 returns audioClips[0].
      if (i >= audioClips.Count || i < 0)
      {
        i = 0;
      }

      return audioClips[i];
    }

    public AudioClipReference GetClipFromName(string s)
    {
      // This is a linear scan with an exact comparison. With duplicate names the first match wins,
      // and a miss yields a reference with id -1 and no clip.
      for (int i = 0; i < audioClips.Count; i++)
      {
        if (audioClips[i].name == s)
        {
          return audioClips[i];
        }
      }

      return new AudioClipReference();
    }
  }
}
