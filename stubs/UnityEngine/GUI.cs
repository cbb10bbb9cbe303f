// A plain stand-in for Unity's engine: no drawing and no layout; each GUI call that shows something
// adds a line of text to the frame's record of the screen.
using System.Buffers.Binary;

namespace UnityEngine {
	public static class GUI {
		public static GUISkin skin;
		public static Color color = Color.white;

		public static void DrawTexture(Rect position, Texture2D image) => Show($"DrawTexture {image?.name} {position}");
		public static void Label(Rect position, string text) => Show($"Label \"{text}\" {position}");
		internal static void Show(string what) => PlayerLoop.screen.Add($"{what} {color}");
	}

	public static class GUILayout {
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void FlexibleSpace() { }
		public static void Label(string text) => GUI.Show($"Label \"{text}\"");
		public static void Box(Texture2D image) => GUI.Show($"Box {image?.name}");

		// True in the frame in which the host clicks it.
		public static bool Button(string text) {
			GUI.Show($"Button \"{text}\"");
			return text == PlayerLoop.clicked;
		}

		public static float HorizontalScrollbar(float value, float size, float leftValue, float rightValue) {
			GUI.Show($"HorizontalScrollbar value {value} size {size} range {leftValue} to {rightValue}");
			return value;
		}
	}

	public class GUISkin : Object { }

	public class Texture2D : Object {
		public int width, height;
	}

	public static class Resources {
		// A PNG from the Resources folder beside the scripts' assembly; null when there is none.
		public static Object Load(string path) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file)) return null;
			byte[] png = File.ReadAllBytes(file);
			return new Texture2D { name = path, width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) };
		}
	}
}
