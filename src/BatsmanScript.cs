using UnityEngine;

/// <summary>
/// The batsman on strike, the player's or the computer's, and his runner's details.
/// </summary>
public class BatsmanScript : MonoBehaviour
{
	public Player_Details BatsmanObject;
	public Player_Details RunnerObject;
	public BATSMAN_TYPE batsManType;
	public int RunningRuns;
	public bool insideCrease;
	public bool isBatsManOut;
	public bool isBatsmanAtCreaseEndLine;
	public bool isBatsmanAtKeeperEnd;
	public bool isEnableSwipeHandler;
	public bool isStrikeChanged;
	public bool setShotSpeed;
	public Vector3 shotDirection;
	public BATSMAN_STATES currentState;
	public CurrentState _currentState;

	public delegate void CurrentState();

	public void setCurrentStateTo(BATSMAN_STATES state)
	{
	}

	public void StartBatsMan()
	{
	}

	public void StrikeChange()
	{
	}

	public void setBatsManDetailsObject()
	{
	}

	public void BallTriggerEvent()
	{
	}

	public void OpponentHandler()
	{
	}

	public void BatsManOnGUI()
	{
	}

	public void idle()
	{
	}

	private static BatsmanScript _instance = null;

	public static BatsmanScript SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(BatsmanScript)) as BatsmanScript;
			}
			return _instance;
		}
	}
}
