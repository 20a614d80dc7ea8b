/*
 * Editor asset for a word pack, holding its server name, locale key and display texture.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Theme/Word Pack")]
public class WordPackAccessor : ScriptableObject
{
    public string serverName;
    public string localeKey;
    public Texture2D displayTexture;
}
