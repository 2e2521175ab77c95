// Tells a tap from a drag while the player places the ball cursor, and confirms the cursor on a tap.
using UnityEngine;

/// <summary>
/// Confirms the ball cursor with a tap on the pitch while the player places it.
/// </summary>
public class TapControl : MonoBehaviour
{
	/// <summary>
	/// A touch is a tap when it ends within tapTime seconds of its start and within tapDistance
	/// (a share of the screen height) of where it began; anything longer is a drag.
	/// </summary>
	private float tapTime = 0.3f;
	private float tapDistance = 0.03f;
	private float touchStartTime;
	private Vector2 touchStartPosition;

	/// <summary>
	/// Called each frame of SET_BALL_CURSOR, after BallCursorUpdate has moved the cursor to the
	/// touch. Confirms it as BallIndicatorScript's editor button does.
	/// </summary>
	public void UpdateTap()
	{
		if(Input.touchCount == 0)
		{
			return;
		}
		Touch touch = Input.GetTouch(0);
		Vector3 pitchPoint;
		if(touch.phase == TouchPhase.Began)
		{
			touchStartTime = Time.time;
			touchStartPosition = touch.position;
		}
		else if(touch.phase == TouchPhase.Ended && Time.time - touchStartTime <= tapTime
			&& Vector2.Distance(touch.position, touchStartPosition) <= tapDistance * Screen.height
			&& BallCursor.SharedInstance.getPitchPoint(touch.position, out pitchPoint))
		{
			BallIndicatorScript.SharedInstance.ballLenghtType = BallIndicatorScript.SharedInstance.GetBallLengthType();
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_BOWLING_SPEED);
		}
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
