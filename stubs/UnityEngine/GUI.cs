// Stand-in for the Unity engine: immediate-mode GUI. OnGUI drawing is recorded as text in Engine.GuiLines;
// GUI.Button returns true on the frame after Engine.GuiClick(its text).
namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
	}

	public sealed class GUISkin : ScriptableObject
	{
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI
	{
		static GUISkin _skin, defaultSkin = new GUISkin();
		public static GUISkin skin { get => _skin ?? defaultSkin; set => _skin = value; }
		public static Color color = Color.white;

		public static void Label(Rect r, string text) => Engine.GuiLines.Add("gui label: \"" + text + "\"");
		public static void Box(Rect r, string text) => Label(r, text);
		public static bool Button(Rect r, string text)
		{
			Engine.GuiLines.Add("gui button: [" + text + "]");
			return Engine.guiClick != null && Engine.guiClick == text;
		}
		public static void DrawTexture(Rect r, Texture image) { }
	}
}
