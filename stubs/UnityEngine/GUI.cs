// Stand-in for the game engine: the immediate-mode GUI. Nothing is drawn; each call of a frame is recorded.
using System.Collections.Generic;

namespace UnityEngine {
	public class GUIStyleState {
		public Texture2D background;
		public Color textColor = Color.white;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		static GUIStyleState Copy(GUIStyleState s) => new GUIStyleState { background = s.background, textColor = s.textColor };
		public int fontSize;
		public TextAnchor alignment;
		public bool stretchHeight;
		public Font font;
		public GUIStyle() { }
		public GUIStyle(GUIStyle other) {
			normal = Copy(other.normal);
			hover = Copy(other.hover);
			active = Copy(other.active);
			fontSize = other.fontSize; alignment = other.alignment; stretchHeight = other.stretchHeight; font = other.font;
		}
	}

	public class GUISkin {
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI {
		public class Call {
			public string kind, text, texture;
			public Rect rect;
			public float alpha;
			public override string ToString() => $"{kind} {rect} \"{text}\" {texture} {alpha:0.##}";
		}

		public static List<Call> calls = new List<Call>();
		internal static Vector2? tap;
		public static Color color = Color.white;
		public static int depth;
		public static GUISkin skin = new GUISkin();

		static void Record(string kind, Rect rect, string text, Texture texture) =>
			calls.Add(new Call { kind = kind, rect = rect, text = text, texture = texture?.name, alpha = color.a });

		public static void Label(Rect position, string text, GUIStyle style) => Record("Label", position, text, style.normal.background);
		public static void DrawTexture(Rect position, Texture image) => Record("Texture", position, "", image);
		public static bool Button(Rect position, string text) => Button(position, text, skin.button);

		// True when this frame's tap lies inside; the first button that takes the tap uses it up.
		public static bool Button(Rect position, string text, GUIStyle style) {
			Record("Button", position, text, style.normal.background);
			if (tap == null || !position.Contains(tap.Value)) return false;
			tap = null;
			return true;
		}
	}
}
