namespace Core.Audio
{
  /// <summary>
  /// The sounds of AudioClipGroup in the group's order.
  /// </summary>
  public enum InGameSounds
  {
    AUDIO_SFX_POPUP_APPEARS,
    AUDIO_SFX_PRESSED_STAR,
    AUDIO_SFX_NOT_NOW,
    AUDIO_SFX_CONFIRM,
    AUDIO_SFX_LEAVE_FEEDBACK,
    AUDIO_XP_CUSTOMIZE_ITEM_EQUIPPED,
    AUDIO_XP_AUDIO_BACK,
    AUDIO_XP_REROLL,
    AUDIO_XP_EQUIP_PRESSED,
  }

  /// <summary>
  /// References to the group's clips by name.
  /// </summary>
  public static class AudioClips
  {
    public static readonly AudioClipReference AUDIO_SFX_CONFIRM = new AudioClipReference(AudioClipGroup.SFX_CONFIRM, (int)InGameSounds.AUDIO_SFX_CONFIRM);
    public static readonly AudioClipReference AUDIO_SFX_NOT_NOW = new AudioClipReference(AudioClipGroup.SFX_NOT_NOW, (int)InGameSounds.AUDIO_SFX_NOT_NOW);
  }
}
