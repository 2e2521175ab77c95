/*
 * Wraps Unity's immediate-mode GUI for screens laid out in the fixed Constants.customWidth by
 * customHeight space, and draws textures and image buttons by IMAGE_TYPE through
 * Images.getTexture. setGUIScale stretches that space to the screen through GUI.matrix and ages
 * the back-key flag by one pass. An image button whose normal image is one of the back images also
 * reports a click while that flag is set.
 */
using UnityEngine;

/// <summary>
/// Draws in the 960x640 layout of Constants; setGUIScale fits that layout to the screen for the pass.
/// </summary>
public static class gui
{
	/// <summary>
	/// Set by GUIManager when the back key has no handler on the current screen; the screen's Back button takes it
	/// in the pass that follows, or the press lapses.
	/// </summary>
	public static bool backkeypressflag = false;
	/// <summary>
	/// This is true when the previous setGUIScale call already saw the flag set. A flag raised
	/// before pass one survives that pass and is cleared at the start of pass two if no back button
	/// took it.
	/// </summary>
	private static bool backkeyseen = false;

	private static IMAGE_TYPE[] backButtons = { IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_RIGHT_NORMAL, IMAGE_TYPE.BTN_SCOREBOARD_BACK_NORMAL };

	public static void SetQualityLevel()
	{
		QualitySettings.SetQualityLevel(0);
	}

	public static void setGUIScale()
	{
		if (backkeypressflag && backkeyseen)
		{
			backkeypressflag = false;
		}
		backkeyseen = backkeypressflag;
		// For example, with a 1920x1280 screen and a 960x640 layout, the scale is (2, 2), so each
		// layout unit covers two pixels.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / Constants.customWidth, Screen.height / Constants.customHeight, 1f));
	}

	public static void DrawTexture(float x, float y, float width, float height, IMAGE_TYPE image)
	{
		GUI.DrawTexture(new Rect(x, y, width, height), Images.getTexture(image));
	}

	public static void Label(float x, float y, float width, float height, string text, int fontSize, Color color, TextAnchor anchor = TextAnchor.UpperLeft)
	{
		GUIStyle style = new GUIStyle();
		style.fontSize = fontSize;
		style.normal.textColor = color;
		style.alignment = anchor;
		style.wordWrap = true;
		GUI.Label(new Rect(x, y, width, height), text, style);
	}

	public static void BeginGroup(float x, float y, float width, float height, string text = "")
	{
		GUI.BeginGroup(new Rect(x, y, width, height), text);
	}

	public static void EndGroup()
	{
		GUI.EndGroup();
	}

	public static bool Button(float x, float y, float width, float height, IMAGE_TYPE normal, IMAGE_TYPE active, Transform soundTransform = null, string text = "")
	{
		GUIStyle style = new GUIStyle();
		style.normal.background = Images.getTexture(normal);
		style.active.background = Images.getTexture(active);
		// A pending back key makes the first enabled back button drawn report a click and consume
		// the flag. GUI.Button is still called so that the button draws as usual.
		if (backkeypressflag && GUI.enabled && System.Array.IndexOf(backButtons, normal) >= 0)
		{
			backkeypressflag = false;
			GUI.Button(new Rect(x, y, width, height), text, style);
			return true;
		}
		return GUI.Button(new Rect(x, y, width, height), text, style);
	}

	public static bool Button(float x, float y, float width, float height, string text)
	{
		return GUI.Button(new Rect(x, y, width, height), text);
	}

	public static bool Button(float x, float y, float width, float height, string text, GUIStyle style)
	{
		return GUI.Button(new Rect(x, y, width, height), text, style);
	}

	public static bool ToggleButton(float x, float y, float width, float height, IMAGE_TYPE offImage, IMAGE_TYPE onImage, bool value)
	{
		IMAGE_TYPE image = value ? onImage : offImage;
		// The button shows the image for the current value and returns the flipped value on a
		// click, or the same value otherwise.
		return Button(x, y, width, height, image, image) ? !value : value;
	}
}
