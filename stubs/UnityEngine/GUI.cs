// Stand-in for Unity's immediate GUI: GUI.Button, Label and DrawTexture record what a frame
// draws (Host.Drawn), and a button answers true when the Host's click point falls in it.
// Styles and textures are plain data; a texture's name is all the art.
namespace UnityEngine
{
    public static class GUI
    {
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Host.Draw("Button", position, text, style);
            return Host.Click.HasValue && position.Contains(Host.Click.Value);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Host.Draw("Label", position, text, style);
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill)
        {
            Host.Draw("Texture", position, image != null ? image.name : null, null);
        }
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();

        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            fontSize = other.fontSize;
            normal = new GUIStyleState { background = other.normal.background, textColor = other.normal.textColor };
            active = new GUIStyleState { background = other.active.background, textColor = other.active.textColor };
        }
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public enum ScaleMode
    {
        StretchToFill,
        ScaleAndCrop
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }
}
