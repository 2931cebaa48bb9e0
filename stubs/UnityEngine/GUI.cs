// Stand-in for Unity's immediate-mode GUI: each call records what it draws in the current pass,
// and the input of a frame (a click, a key, typed text) reaches the control it names.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, MiddleLeft, MiddleCenter }
    public enum ScaleMode { ScaleToFit }
    public enum EventType { Repaint, MouseDown, KeyDown, keyDown = KeyDown }
    public enum KeyCode { None, Return, Alpha1, Alpha2, Alpha3, Alpha4, Keypad1, Keypad2, Keypad3, Keypad4, F10, V }

    /// <summary>What a host hands to one frame: the control clicked (by number or text), a key, typed text.</summary>
    public class UserInput
    {
        public int click;
        public string clickText;
        public string typed;
        public KeyCode key;
        public bool control;
        public bool command;
    }

    /// <summary>One thing that a pass drew, as the host prints it.</summary>
    public class Control
    {
        public int number;
        public string kind;
        public string text;
        public string texture;
        public Rect rect;
        public bool inWindow;

        public override string ToString()
        {
            return (inWindow ? "  #" : "#") + number + " " + kind + (string.IsNullOrEmpty(text) ? string.Empty : " " + text.Replace("\n", "\\n"))
                + (string.IsNullOrEmpty(texture) ? string.Empty : " [" + texture + "]");
        }
    }

    public class Event
    {
        /// <summary>
        /// Outside a pass this keeps the last pass's event in this stub, unlike Unity, where
        /// Event.current is null outside OnGUI.
        /// </summary>
        public static Event current = new Event();
        public EventType type = EventType.Repaint;
        public KeyCode keyCode;
        public bool command;
        public bool control;
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState hover = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
        public int fontSize;
        public TextAnchor alignment;
        public bool wordWrap;
        public bool richText;
    }

    public class GUISkin : Object
    {
        public GUIStyle button = new GUIStyle();
        public GUIStyle label = new GUIStyle();
        public GUIStyle toggle = new GUIStyle();
        public GUIStyle textField = new GUIStyle();
        public GUIStyle[] customStyles = new GUIStyle[0];
    }

    public class GUIContent
    {
        public string text;
        public Texture2D image;
        public GUIContent(string text, Texture2D image) { this.text = text; this.image = image; }
    }

    public static class GUIUtility
    {
        /// <summary>
        /// Does nothing in this stub, unlike Unity, which scales GUI.matrix around the pivot, so
        /// the rects recorded here stay unscaled.
        /// </summary>
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint) { }
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static GUISkin skin = new GUISkin();
        /// <summary>What the last repaint pass drew, in drawing order.</summary>
        public static List<Control> LastPass = new List<Control>();

        static List<Control> drawn = new List<Control>();
        static List<Action> windows = new List<Action>();
        static UserInput input = new UserInput();
        static bool clicked;
        static bool inWindow;

        internal static void Begin(UserInput frameInput)
        {
            input = frameInput;
            drawn = new List<Control>();
            windows = new List<Action>();
            clicked = false;
            Event.current = new Event
            {
                type = frameInput.click != 0 || frameInput.clickText != null ? EventType.MouseDown
                    : frameInput.key != KeyCode.None || frameInput.typed != null ? EventType.KeyDown : EventType.Repaint,
                keyCode = frameInput.key,
                control = frameInput.control,
                command = frameInput.command
            };
        }

        /// <summary>Windows are drawn after every OnGUI of the pass, as in Unity.</summary>
        internal static List<Control> End()
        {
            foreach (Action window in windows) Engine.Guard(() => { window(); return true; });
            inWindow = false;
            return drawn;
        }

        static Control Draw(string kind, Rect rect, string text, Texture2D image)
        {
            Control c = new Control { number = drawn.Count + 1, kind = kind, text = text, texture = image == null ? null : image.name, rect = rect, inWindow = inWindow };
            drawn.Add(c);
            return c;
        }

        static bool Hit(Control c)
        {
            bool hit = !clicked && (input.click == c.number || input.clickText != null && (input.clickText == c.text || input.clickText == c.texture));
            clicked |= hit;
            return hit;
        }

        /// <summary>
        /// The style is ignored in this stub, whereas Unity draws the label with it.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { Draw("label", position, text, null); }

        public static void DrawTexture(Rect position, Texture2D image) { Draw("texture", position, null, image); }

        /// <summary>
        /// The scale mode is dropped in this stub, whereas Unity uses it to fit the image into the
        /// rect.
        /// </summary>
        public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode) { DrawTexture(position, image); }

        public static bool Button(Rect position, string text) { return Hit(Draw("button", position, text, null)); }

        public static bool Button(Rect position, Texture2D image) { return Hit(Draw("button", position, null, image)); }

        /// <summary>
        /// The style is ignored in this stub, here and in the image overload below, whereas Unity
        /// draws the button with it.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text); }

        public static bool Button(Rect position, Texture2D image, GUIStyle style) { return Button(position, image); }

        public static bool Button(Rect position, GUIContent content) { return Hit(Draw("button", position, content.text, content.image)); }

        public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
        {
            return Hit(Draw(value ? "toggle on" : "toggle off", position, text, null)) ? !value : value;
        }

        /// <summary>Typed text of the frame goes to the end of the field's text.</summary>
        public static string TextField(Rect position, string text, GUIStyle style)
        {
            Draw("textfield", position, text, null);
            return text + input.typed;
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            windows.Add(() =>
            {
                Draw("window", clientRect, text, null);
                inWindow = true;
                func(id);
            });
            return clientRect;
        }
    }
}
