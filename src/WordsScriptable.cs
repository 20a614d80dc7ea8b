/*
 * Editor asset that wraps the array of word packs in a serializable container.
 */
using DrawItServerObject.WordPacks;
using UnityEngine;

[CreateAssetMenu(fileName = "WordsScriptable", menuName = "Words/WordsScriptable", order = 1)]
public class WordsScriptable : ScriptableObject
{    
    public WordsContainer wordsContainer;
}

[System.Serializable]
public class WordsContainer
{
    public Pack[] wordPacks;
}
