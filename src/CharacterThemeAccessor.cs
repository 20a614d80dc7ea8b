/*
 * Editor-created asset that holds a character theme's pencil and stroke prefabs and its sprites,
 * on top of what the inventory item accessor base provides.
 */
using KangaObjects;
using UnityEngine;

[CreateAssetMenu(menuName = "Theme/Character Theme")]
public class CharacterThemeAccessor : InventoryItemAccessor
{
	public GameObject m_prefabPencil;
	public GameObject m_prefabStroke;
    public Sprite m_characterPortrait;
    public Sprite m_characterTalk;
    public Sprite m_characterUnlock;
    public Sprite m_characterThumbBig;
    public Sprite m_characterThumbSmall;
    public Sprite m_spritePencil;
}
