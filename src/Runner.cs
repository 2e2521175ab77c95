// The non-striking batsman: standing at the bowler's end, backing up, walking in with the striker and running with him.
using UnityEngine;

/// <summary>
/// The non-striking batsman at the bowler's end (InGamecontroller.RunPositons[1]). He backs up
/// as the ball is bowled and runs with the striker: BatsmanScript passes him its RUN and
/// CANCEL_RUN.
/// </summary>
public class Runner : MonoBehaviour
{
	public BATSMAN_STATES currentState;
	public CurrentState _currentState;

	public delegate void CurrentState();

	Animation animaton;
	Vector3 runFrom;
	Vector3 runTo;
	Vector3 backUpTo;

	/// <summary>
	/// How far down the pitch he backs up while the ball is bowled.
	/// </summary>
	const float BackUpDistance = 5f;

	private static Runner _instance = null;

	public static Runner SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(Runner)) as Runner;
			}
			return _instance;
		}
	}

	void Update()
	{
		if (_currentState != null && GameStates.currentState == GAME_STATE.INGAME)
		{
			_currentState();
		}
	}

	/// <summary>
	/// Back at his crease for the next ball, or walking in with the openers. The vampire power turns
	/// his collider and controller off for one ball; they come back on here.
	/// </summary>
	public void StartRunner()
	{
		if (animaton == null)
		{
			animaton = gameObject.animation;
		}
		transform.collider.enabled = true;
		transform.GetComponent<CharacterController>().enabled = true;
		if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.BATSMAN_ENTERING_GROUND)
		{
			setCurrentStateTo(Random.Range(0, 2) == 0 ? BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1 : BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2);
		}
		else
		{
			setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
		}
	}

	/// <summary>
	/// In view at his crease for the player's innings.
	/// </summary>
	public void spawnRunner()
	{
		renderer.enabled = true;
		StartRunner();
	}

	/// <summary>
	/// RUN or CANCEL_RUN turns him round while he runs, else sends him from the end he is nearer to
	/// the other.
	/// </summary>
	public void setCurrentStateTo(BATSMAN_STATES state)
	{
		currentState = state;

		switch (currentState)
		{
		case BATSMAN_STATES.RUNNER_STAND:
			_currentState = null;
			transform.position = BatsmanScript.creasePosition(1);
			BatsmanScript.faceTowards(transform, BatsmanScript.creasePosition(0));
			break;

		case BATSMAN_STATES.RUNNER_RUNUP:
			_currentState = new CurrentState(backUp);
			backUpTo = Vector3.MoveTowards(BatsmanScript.creasePosition(1), BatsmanScript.creasePosition(0), BackUpDistance);
			break;

		case BATSMAN_STATES.RUN:
		case BATSMAN_STATES.CANCEL_RUN:
			if (_currentState == run)
			{
				Vector3 turnBackTo = runFrom;
				runFrom = runTo;
				runTo = turnBackTo;
			}
			else
			{
				bool atKeeperEnd = BatsmanScript.isNearerKeeperEnd(transform.position);
				runFrom = BatsmanScript.creasePosition(atKeeperEnd ? 0 : 1);
				runTo = BatsmanScript.creasePosition(atKeeperEnd ? 1 : 0);
			}
			_currentState = new CurrentState(run);
			BatsmanScript.faceTowards(transform, runTo);
			break;

		case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1:
		case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2:
			_currentState = new CurrentState(enterGround);
			transform.position = InGamecontroller.SharedInstance.RunnerEnterPosition.position;
			break;

		default:
			_currentState = null;
			break;
		}
		animaton.CrossFade(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)state].name);
	}

	void run()
	{
		transform.position = Vector3.MoveTowards(transform.position, runTo, BatsmanScript.RunSpeed * Time.deltaTime);
		if (transform.position == runTo)
		{
			BatsmanScript.faceTowards(transform, runFrom);
			setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
		}
	}

	void backUp()
	{
		transform.position = Vector3.MoveTowards(transform.position, backUpTo, BatsmanScript.WalkSpeed * Time.deltaTime);
	}

	void enterGround()
	{
		Vector3 crease = BatsmanScript.creasePosition(1);
		BatsmanScript.faceTowards(transform, crease);
		transform.position = Vector3.MoveTowards(transform.position, crease, BatsmanScript.WalkSpeed * Time.deltaTime);
		if (transform.position == crease)
		{
			setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
		}
	}
}
