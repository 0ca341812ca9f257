// Stand-in for Unity 4's engine (not Unity): immediate-mode GUI. Nothing is rendered; each call is
// recorded with its rectangle on the screen, and a button answers this frame's click.
namespace UnityEngine
{
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void DrawTexture (Rect position, Texture image)
		{
			Host.Draw ("texture", image.name, null, position, default(Color));
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Host.Draw ("label", style.name, text, position, style.normal.textColor);
		}

		// True when this frame's click, taken back through the matrix, falls inside; one button
		// takes a click.
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Host.Draw ("button", style.name, text, position, style.normal.textColor);
			if (Host.click == null || !position.Contains (matrix.inverse.MultiplyPoint (Host.click.Value)))
				return false;
			Host.click = null;
			return true;
		}
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public class GUIStyleState
	{
		public Color textColor;
	}
}
