using UnityEngine;

/// <summary>
/// Moves the ball cursor to the point of the pitch under the player's touch.
/// </summary>
public class BallCursor : MonoBehaviour
{
	public void BallCursorUpdate()
	{
	}

	private static BallCursor _instance = null;

	public static BallCursor SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(BallCursor)) as BallCursor;
			}
			return _instance;
		}
	}
}
