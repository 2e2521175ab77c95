using UnityEngine;

/// <summary>
/// Confirms the ball cursor with a tap while the player places it.
/// </summary>
public class TapControl : MonoBehaviour
{
	public void UpdateTap()
	{
	}

	private static TapControl _instance = null;

	public static TapControl SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(TapControl)) as TapControl;
			}
			return _instance;
		}
	}
}
