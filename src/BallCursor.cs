// The ball cursor: where the player's delivery will pitch, moved by touch while it is being placed.
using UnityEngine;

/// <summary>
/// Moves the ball cursor to the point of the pitch under the player's touch.
/// </summary>
public class BallCursor : MonoBehaviour
{
	/// <summary>
	/// The player's cursor may go where the computer's may (BallIndicatorScript.setBallCursor): up to
	/// this far beyond the length marks.
	/// </summary>
	private float lengthScatter = 2f;

	/// <summary>
	/// Called each frame of SET_BALL_CURSOR. A touch off the pitch (on the HUD buttons, say) leaves
	/// the cursor where it is.
	/// </summary>
	public void BallCursorUpdate()
	{
		if(Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			Vector3 pitchPoint;
			if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && getPitchPoint(touch.position, out pitchPoint))
			{
				transform.position = pitchPoint;
			}
		}
	}

	/// <summary>
	/// The point of the ground (y 0, as for the computer's cursor) under a screen point, and whether
	/// it lies within the length marks' area.
	/// </summary>
	public bool getPitchPoint(Vector2 screenPoint, out Vector3 pitchPoint)
	{
		Ray ray = Camera.main.ScreenPointToRay(screenPoint);
		pitchPoint = Vector3.zero;
		if(ray.direction.y >= 0)
		{
			return false;
		}
		pitchPoint = ray.GetPoint(-ray.origin.y / ray.direction.y);
		pitchPoint.y = 0f;

		float minX = Mathf.Infinity, maxX = -Mathf.Infinity, minZ = Mathf.Infinity, maxZ = -Mathf.Infinity;
		foreach(Transform mark in BallIndicatorScript.SharedInstance.BallLengthTypes)
		{
			if(mark != null)
			{
				minX = Mathf.Min(minX, mark.position.x);
				maxX = Mathf.Max(maxX, mark.position.x);
				minZ = Mathf.Min(minZ, mark.position.z);
				maxZ = Mathf.Max(maxZ, mark.position.z);
			}
		}
		return pitchPoint.x >= minX - lengthScatter && pitchPoint.x <= maxX + lengthScatter
			&& pitchPoint.z >= minZ - lengthScatter && pitchPoint.z <= maxZ + lengthScatter;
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
