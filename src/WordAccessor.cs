/*
 * Editor asset that pairs a word's identifier with its localisation key.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Word/Word")]
public class WordAccessor : ScriptableObject
{    
    public string m_wordID;
    public string m_localisationKey;
}
