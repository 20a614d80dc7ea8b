// Stand-in for Unity's UI module (UnityEngine.UI): the widgets the game's scripts set. Nothing is
// drawn; each widget's ToString() shows its state, for the host's look command.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";

        public override string ToString()
        {
            return "\"" + text + "\"" + (gameObject.activeSelf ? "" : " (inactive)");
        }
    }

    public class InputField : Component
    {
        public string text = "";

        public override string ToString()
        {
            return "input \"" + text + "\"";
        }
    }

    public class RawImage : Component
    {
        public Texture texture;

        public override string ToString()
        {
            return "texture " + (texture ? texture.name : "none");
        }
    }

    public class Image : Component
    {
        public Sprite sprite;

        public void SetNativeSize()
        {
        }

        public override string ToString()
        {
            return "sprite " + (sprite ? sprite.name : "none");
        }
    }

    public class VerticalLayoutGroup : Component
    {
    }
}
