// Stand-in for the Unity engine (UnityEngine): the asset and canvas classes that the game's scripts
// hold. No art is drawn; an asset is its name.
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    public sealed class Canvas : Component
    {
    }

    public sealed class CanvasGroup : Component
    {
        public float alpha = 1f;

        public override string ToString()
        {
            return "alpha " + alpha + (gameObject.activeSelf ? "" : " (inactive)");
        }
    }
}
