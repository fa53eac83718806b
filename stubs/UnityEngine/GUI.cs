// Stand-in for the Unity engine's immediate-mode GUI: every call of a frame is recorded for the
// host to print, and a button returns true in the frame of a click inside its rect.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyleState { public Color textColor; }

    public class GUIStyle
    {
        public string name = "";
        public Font font;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        public struct Call { public string kind, style, text; public Rect rect; public bool enabled; }

        /// <summary>The calls of the last frame's repaint, rects in screen points (origin top-left).</summary>
        public static readonly List<Call> calls = new List<Call>();
        public static bool enabled = true;
        static readonly Stack<(Rect, Vector2)> views = new Stack<(Rect, Vector2)>();

        static Rect Record(string kind, Rect r, string text, GUIStyle style)
        {
            foreach (var (view, scroll) in views) { r.x += view.x - scroll.x; r.y += view.y - scroll.y; }
            calls.Add(new Call { kind = kind, style = style == null ? "" : style.name, text = text, rect = r, enabled = enabled });
            return r;
        }

        public static void Box(Rect position, string text, GUIStyle style) { Record("Box", position, text, style); }
        public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, style); }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Rect r = Record("Button", position, text, style);
            if (!enabled || !Engine.click.HasValue || !r.Contains(Engine.click.Value)) return false;
            foreach (var (view, _) in views) if (!view.Contains(Engine.click.Value)) return false;
            // The click is used up, as Unity's Event.Use does, so no later button takes it too.
            Engine.click = null;
            return true;
        }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            scrollPosition.x = Clamp(scrollPosition.x, viewRect.width - position.width);
            scrollPosition.y = Clamp(scrollPosition.y, viewRect.height - position.height);
            Record("ScrollView", position, "", null);
            views.Push((position, scrollPosition));
            return scrollPosition;
        }

        static float Clamp(float v, float max) { return v > max ? (max > 0 ? max : 0) : (v < 0 ? 0 : v); }

        public static void EndScrollView() { views.Pop(); }
    }
}
