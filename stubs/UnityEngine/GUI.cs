// Stand-in for the Unity engine: immediate-mode GUI (GUI, GUISkin, GUIStyle), GUITexture and
// Camera. Nothing is rendered; each control is recorded in Engine.drawn, and a button returns
// true for the click that the host gave for this OnGUI pass.
namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin;

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Engine.drawn.Add(("Button", position, text, style));
            if (Engine.click == null || !position.Contains(Engine.click.Value)) return false;
            Engine.click = null;
            return true;
        }
        public static void Label(Rect position, string text, GUIStyle style) { Engine.drawn.Add(("Label", position, text, style)); }
        public static void Box(Rect position, string text, GUIStyle style) { Engine.drawn.Add(("Box", position, text, style)); }
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles;
    }

    public class GUIStyle
    {
        public string name;
        public int fontSize;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
    }

    public class Camera : Behaviour { }
}
