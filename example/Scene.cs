// The host's part: builds what the game's scene holds and brings it to life, as Unity would on
// loading the scene.
using System.Linq;
using Core.Audio;
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// A DrawItBootStrap with its fields from Resources and a root canvas; Awake, then Start and a
    /// first frame.
    /// </summary>
    public static DrawItBootStrap Build()
    {
        GameObject root = new GameObject("DrawItBootStrap");
        root.SetActive(false);
        DrawItBootStrap bootStrap = root.AddComponent<DrawItBootStrap>();
        Set(bootStrap, "m_canvas", new GameObject("Canvas").AddComponent<Canvas>());
        Set(bootStrap, "m_prefabThemeManager", Resources.Load<GameObject>("Prefabs/ThemeManager"));
        Set(bootStrap, "m_audioManager", Resources.Load<GameObject>(AudioManager.PREFAB_NAME));
        Set(bootStrap, "m_wordsManager", Resources.Load<GameObject>("Prefabs/WordsManager"));
        Set(bootStrap, "m_gameSettingsScriptable", Resources.Load<GameSettingsScriptable>("GameSettingsScriptable"));
        Set(bootStrap, "m_themeInventoryScriptable", Resources.Load<ThemeInventoryScriptable>("ThemeInventoryScriptable"));
        Set(bootStrap, "m_productsScriptable", Resources.Load<ProductsScriptable>("ProductsScriptable"));
        Set(bootStrap, "m_wordsScriptable", Resources.Load<WordsScriptable>("WordsScriptable"));
        root.SetActive(true);
        EngineHost.Frame();
        return bootStrap;
    }

    /// <summary>
    /// Fills a serialized field, as the scene file would.
    /// </summary>
    static void Set(object target, string fieldName, object value)
    {
        EngineHost.SerializedFields(target.GetType()).First(f => f.Name == fieldName).SetValue(target, value);
    }
}
