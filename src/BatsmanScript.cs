// The batsman on strike: his details and his runner's, the computer's shots and the player's swiped ones, the running
// between the wickets and the walks on and off the ground.
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The batsman on strike, the player's or the computer's, and his runner's details. He stands at
/// InGamecontroller.RunPositons[0] (the keeper's end) facing RunPositons[1] (the bowler's end,
/// where the runner stands); runs go between the two.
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

	/// <summary>
	/// Units per second between the wickets, and walking on and off the ground.
	/// </summary>
	internal const float RunSpeed = 30f;
	internal const float WalkSpeed = 9f;

	Animation animaton;
	Collider batTrigger;
	Vector3 runFrom;
	Vector3 runTo;
	Vector2 swipeStart;
	float swingTime;

	/// <summary>
	/// Seconds from the player's swipe in which his bat comes through the line of the ball: a swing
	/// made earlier than that before the ball reaches him misses it.
	/// </summary>
	const float SwingReach = 0.1f;
	/// <summary>
	/// Swipe lengths as parts of the screen's height: the shortest that plays a shot, and the one
	/// that plays it at full strength (a shorter one down to 0.4 of it).
	/// </summary>
	const float MinSwipe = 0.05f;
	const float FullSwipe = 0.4f;

	/// <summary>
	/// Chance in 100, by DifficultyIndex, that the computer plays at a ball rather than leaving it.
	/// </summary>
	static readonly int[] shotChance = { 55, 70, 85 };

	/// <summary>
	/// The shots the computer picks from, by BALL_LENGTH_TYPES.
	/// </summary>
	static readonly BATSMAN_STATES[][] shotsByLength = {
		new BATSMAN_STATES[] { BATSMAN_STATES.STRAIGHT_DRIVE, BATSMAN_STATES.ON_DRIVE, BATSMAN_STATES.LEG_GLANCE, BATSMAN_STATES.BYE_AREA },
		new BATSMAN_STATES[] { BATSMAN_STATES.COVER_DRIVE, BATSMAN_STATES.OFF_DRIVE, BATSMAN_STATES.STRAIGHT_DRIVE, BATSMAN_STATES.ON_DRIVE, BATSMAN_STATES.BIG_SHOT },
		new BATSMAN_STATES[] { BATSMAN_STATES.COVER_DRIVE, BATSMAN_STATES.SQUARE_CUT, BATSMAN_STATES.LATE_CUT, BATSMAN_STATES.LEG_GLANCE, BATSMAN_STATES.PULL, BATSMAN_STATES.BIG_SHOT },
		new BATSMAN_STATES[] { BATSMAN_STATES.PULL, BATSMAN_STATES.HOOK, BATSMAN_STATES.SQUARE_CUT, BATSMAN_STATES.LATE_CUT },
		new BATSMAN_STATES[] { BATSMAN_STATES.HOOK, BATSMAN_STATES.PULL, BATSMAN_STATES.BYE_AREA }
	};

	/// <summary>
	/// Per shot, HOOK to PULL: the yaw in degrees from straight down the pitch as a right-hander sees
	/// it (positive to his off side, his right), the loft in degrees and the strength (the length of
	/// shotDirection, which scales the ball's shot force).
	/// </summary>
	static readonly float[] shotYaw = { -110f, -150f, 170f, 135f, 90f, 45f, 20f, 0f, -20f, 0f, -80f };
	static readonly float[] shotLoft = { 8f, 1f, 1f, 1f, 1f, 1f, 1f, 2f, 1f, 25f, 3f };
	static readonly float[] shotPower = { 0.9f, 0.6f, 0.5f, 0.7f, 0.9f, 0.9f, 0.9f, 0.9f, 0.9f, 1f, 0.9f };

	private static BatsmanScript _instance = null;

	/// <summary>
	/// Only one of the two batsmen is active at a time, so a cached one that is no longer active is
	/// looked up again.
	/// </summary>
	public static BatsmanScript SharedInstance
	{
		get
		{
			if (_instance == null || !_instance.gameObject.activeInHierarchy)
			{
				_instance = FindObjectOfType(typeof(BatsmanScript)) as BatsmanScript;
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
	/// Each state plays the clip named after it. RUN from a crease runs to the other one; between
	/// the wickets RUN and CANCEL_RUN turn him round (so Take Run after Cancel Run goes on with the
	/// run), and CANCEL_RUN at a crease leaves him standing.
	/// </summary>
	public void setCurrentStateTo(BATSMAN_STATES state)
	{
		currentState = state;

		switch (currentState)
		{
		case BATSMAN_STATES.IDLE_TAP:
		case BATSMAN_STATES.IDLE_STAND:
		case BATSMAN_STATES.SKIP_SHOT:
			_currentState = new CurrentState(idle);
			break;

		case BATSMAN_STATES.HOOK:
		case BATSMAN_STATES.LEG_GLANCE:
		case BATSMAN_STATES.BYE_AREA:
		case BATSMAN_STATES.LATE_CUT:
		case BATSMAN_STATES.SQUARE_CUT:
		case BATSMAN_STATES.COVER_DRIVE:
		case BATSMAN_STATES.OFF_DRIVE:
		case BATSMAN_STATES.STRAIGHT_DRIVE:
		case BATSMAN_STATES.ON_DRIVE:
		case BATSMAN_STATES.BIG_SHOT:
		case BATSMAN_STATES.PULL:
			_currentState = new CurrentState(playShot);
			batTrigger.enabled = true;
			break;

		case BATSMAN_STATES.RUN:
		case BATSMAN_STATES.CANCEL_RUN:
			if (insideCrease && currentState == BATSMAN_STATES.CANCEL_RUN)
			{
				setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
				return;
			}
			_currentState = new CurrentState(run);
			if (insideCrease)
			{
				runFrom = creasePosition(isBatsmanAtKeeperEnd ? 0 : 1);
				runTo = creasePosition(isBatsmanAtKeeperEnd ? 1 : 0);
			}
			else
			{
				Vector3 turnBackTo = runFrom;
				runFrom = runTo;
				runTo = turnBackTo;
			}
			leaveCrease();
			break;

		case BATSMAN_STATES.HOOK_RETURN:
		case BATSMAN_STATES.LEG_GLANCE_RETURN:
		case BATSMAN_STATES.BYE_AREA_RETURN:
		case BATSMAN_STATES.LATE_CUT_RETURN:
		case BATSMAN_STATES.SQUARE_CUT_RETURN:
		case BATSMAN_STATES.COVER_DRIVE_RETURN:
		case BATSMAN_STATES.OFF_DRIVE_RETURN:
		case BATSMAN_STATES.STRAIGHT_DRIVE_RETURN:
		case BATSMAN_STATES.ON_DRIVE_RETURN:
		case BATSMAN_STATES.BIG_SHOT_RETURN:
		case BATSMAN_STATES.PULL_RETURN:
			_currentState = new CurrentState(returnFromShot);
			break;

		case BATSMAN_STATES.CREASE_BAT:
			_currentState = new CurrentState(creaseBat);
			break;

		case BATSMAN_STATES.DISSAPOINTMENT:
			_currentState = new CurrentState(dissapointment);
			break;

		case BATSMAN_STATES.EXIT_GROUND:
			_currentState = new CurrentState(exitGround);
			break;

		case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1:
		case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2:
			_currentState = new CurrentState(enterGround);
			transform.position = InGamecontroller.SharedInstance.BatsManEnterPosition.position;
			break;

		default:
			_currentState = null;
			break;
		}
		animaton.CrossFade(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)state].name);
	}

	/// <summary>
	/// Puts the batsman back at his crease for the next ball, after making a pending strike change:
	/// one from an odd number of runs and one from the over's end. While he is out neither is made
	/// (his runs are taken back; the over's change waits for the new batsman). The last ball's run
	/// decision is over too. While the batsmen walk in, the details taken on the select screen are
	/// taken again (entering the ground clears them) and he walks in instead.
	/// </summary>
	public void StartBatsMan()
	{
		if (animaton == null)
		{
			animaton = gameObject.animation;
			foreach (Collider childCollider in GetComponentsInChildren<Collider>(true))
			{
				if (childCollider.tag == "Bat")
				{
					batTrigger = childCollider;
				}
			}
		}

		if (!isBatsManOut)
		{
			if (RunningRuns % 2 == 1)
			{
				StrikeChange();
			}
			if (isStrikeChanged)
			{
				StrikeChange();
				isStrikeChanged = false;
			}
		}
		RunningRuns = 0;
		InGamecontroller.SharedInstance.AIRunDecision = false;
		InGamecontroller.SharedInstance.toggleRunButton = true;
		isEnableSwipeHandler = false;
		insideCrease = true;
		isBatsmanAtCreaseEndLine = true;
		isBatsmanAtKeeperEnd = true;
		setShotSpeed = false;
		batTrigger.enabled = false;

		transform.position = creasePosition(0);
		faceTowards(transform, creasePosition(1));
		if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.BATSMAN_ENTERING_GROUND)
		{
			if (BatsmanObject == null)
			{
				setBatsManDetailsObject();
			}
			setCurrentStateTo(Random.Range(0, 2) == 0 ? BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1 : BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2);
		}
		else
		{
			setCurrentStateTo(BATSMAN_STATES.IDLE_TAP);
		}
	}

	public void StrikeChange()
	{
		Player_Details striker = BatsmanObject;
		BatsmanObject = RunnerObject;
		RunnerObject = striker;
		if (BatsmanObject != null)
		{
			batsManType = BatsmanObject.batsManType;
		}
	}

	/// <summary>
	/// Takes the striker (GameManager.BatsManIndex) from the batting team and, when there is no
	/// runner yet, the runner (RunnerIndex), and marks them unavailable. After a wicket the striker
	/// is the batsman who is out (a run out at the far end changes strike first), so he is the one
	/// replaced.
	/// </summary>
	public void setBatsManDetailsObject()
	{
		List<Player_Details> battingTeam = PlayerPrefs.GetInt("isPlayerBatting") == 1 ? GameManager.SharedInstance.PlayerTeam : GameManager.SharedInstance.OpponentTeam;
		BatsmanObject = battingTeam[GameManager.SharedInstance.BatsManIndex];
		BatsmanObject.isAvailable = false;
		if (RunnerObject == null)
		{
			RunnerObject = battingTeam[GameManager.SharedInstance.RunnerIndex];
			RunnerObject.isAvailable = false;
		}
		batsManType = BatsmanObject.batsManType;
		isBatsManOut = false;
	}

	/// <summary>
	/// The ball has pitched: the shot now about to be played may meet it, until it touches the bat.
	/// </summary>
	public void BallTriggerEvent()
	{
		setShotSpeed = true;
	}

	/// <summary>
	/// The computer's batsman plays a shot that suits the ball's length, or leaves it; a fire ball
	/// beats him.
	/// </summary>
	public void OpponentHandler()
	{
		if (Random.Range(0, 100) < shotChance[PlayerPrefs.GetInt("DifficultyIndex")] && !InGamecontroller.SharedInstance.use_Power_FireBall)
		{
			BATSMAN_STATES[] shots = shotsByLength[(int)BallIndicatorScript.SharedInstance.ballLenghtType];
			BATSMAN_STATES shot = shots[Random.Range(0, shots.Length)];
			float yaw = (shot == BATSMAN_STATES.BIG_SHOT) ? Random.Range(-60f, 60f) : shotYaw[(int)shot] + Random.Range(-15f, 15f);
			if (batsManType == BATSMAN_TYPE.LH_BATSMAN)
			{
				yaw = -yaw;
			}
			shotDirection = transform.rotation * Quaternion.Euler(-shotLoft[(int)shot], yaw, 0) * Vector3.forward * shotPower[(int)shot] * Random.Range(0.4f, 1f);
			setCurrentStateTo(shot);
		}
		else
		{
			setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
		}
	}

	/// <summary>
	/// The player's swipe: a touch that ends while the ball is on its way (isEnableSwipeHandler)
	/// plays the shot, one a ball.
	/// </summary>
	public void BatsManOnGUI()
	{
		if (!InGamecontroller.SharedInstance.isPlayerBatting)
		{
			return;
		}
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began)
			{
				swipeStart = touch.position;
			}
			else if (touch.phase == TouchPhase.Ended && isEnableSwipeHandler && (touch.position - swipeStart).magnitude >= MinSwipe * Screen.height)
			{
				playerShot(touch.position - swipeStart);
			}
		}
	}

	/// <summary>
	/// The swipe on screen, seen from behind the bowler, is the way the ball goes: down the screen
	/// straight back past the bowler, to the left the right-hander's off side. It picks the shot
	/// whose direction is nearest (a lofted straight one is the big shot) and the timing of the
	/// swing, and the swipe's length the strength.
	/// </summary>
	void playerShot(Vector2 swipe)
	{
		isEnableSwipeHandler = false;
		float yaw = Mathf.Atan2(-swipe.x, -swipe.y) * Mathf.Rad2Deg;
		float batsmanYaw = (batsManType == BATSMAN_TYPE.LH_BATSMAN) ? -yaw : yaw;
		BATSMAN_STATES shot = BATSMAN_STATES.HOOK;
		for (int i = 1; i < shotYaw.Length; i++)
		{
			if (angleBetween(batsmanYaw, shotYaw[i]) < angleBetween(batsmanYaw, shotYaw[(int)shot]))
			{
				shot = (BATSMAN_STATES)i;
			}
		}
		bool lofted = InGamecontroller.SharedInstance.isLaftShot;
		if (lofted && shot == BATSMAN_STATES.STRAIGHT_DRIVE)
		{
			shot = BATSMAN_STATES.BIG_SHOT;
		}
		float loft = lofted ? shotLoft[(int)BATSMAN_STATES.BIG_SHOT] : 0f;
		float strength = Mathf.Clamp(swipe.magnitude / (FullSwipe * Screen.height), 0.4f, 1f);
		shotDirection = transform.rotation * Quaternion.Euler(-loft, yaw, 0) * Vector3.forward * shotPower[(int)shot] * strength;
		BallScript.SharedInstance.setShotAccuracyType();
		swingTime = Time.time;
		setCurrentStateTo(shot);
	}

	static float angleBetween(float a, float b)
	{
		return Mathf.Abs(Mathf.Repeat(a - b + 180f, 360f) - 180f);
	}

	/// <summary>
	/// The player's swipe is over once the ball has gone past him.
	/// </summary>
	public void idle()
	{
		if (isEnableSwipeHandler && Vector3.Dot(BallScript.SharedInstance.transform.position - transform.position, transform.forward) < 0)
		{
			isEnableSwipeHandler = false;
		}
	}

	/// <summary>
	/// The bat is live while the shot is played and the ball has pitched and not touched it yet;
	/// the player's only within SwingReach of his swipe. Then the batsman comes back from the shot.
	/// </summary>
	void playShot()
	{
		if (!setShotSpeed || !animaton.isPlaying)
		{
			batTrigger.enabled = false;
		}
		else if (InGamecontroller.SharedInstance.isPlayerBatting)
		{
			batTrigger.enabled = Time.time - swingTime <= SwingReach;
		}
		if (!animaton.isPlaying)
		{
			setCurrentStateTo(currentState + 19);
		}
	}

	void returnFromShot()
	{
		if (!animaton.isPlaying)
		{
			setCurrentStateTo(BATSMAN_STATES.IDLE_TAP);
		}
	}

	void creaseBat()
	{
		if (!animaton.isPlaying)
		{
			setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
		}
	}

	void leaveCrease()
	{
		insideCrease = false;
		isBatsmanAtCreaseEndLine = false;
		batTrigger.enabled = false;
		faceTowards(transform, runTo);
		Runner.SharedInstance.setCurrentStateTo(currentState);
	}

	/// <summary>
	/// Runs to runTo. Reaching it completes a run (not a cancelled one, nor one made after the ball
	/// is dead), which adds one to the team, the striker and RunningRuns; he grounds his bat and the
	/// player may take the next run.
	/// </summary>
	void run()
	{
		transform.position = Vector3.MoveTowards(transform.position, runTo, RunSpeed * Time.deltaTime);
		isBatsmanAtKeeperEnd = isNearerKeeperEnd(transform.position);
		if (transform.position == runTo)
		{
			if (currentState == BATSMAN_STATES.RUN && !isBatsManOut && InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY)
			{
				RunningRuns++;
				InGamecontroller.SharedInstance.CurrentMatchRuns++;
				BatsmanObject.BatsmanRuns++;
			}
			insideCrease = true;
			isBatsmanAtCreaseEndLine = true;
			InGamecontroller.SharedInstance.toggleRunButton = true;
			faceTowards(transform, runFrom);
			setCurrentStateTo(BATSMAN_STATES.CREASE_BAT);
		}
	}

	void dissapointment()
	{
		if (!animaton.isPlaying)
		{
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_EXIT_GROUND);
		}
	}

	void exitGround()
	{
		if (walkTo(InGamecontroller.SharedInstance.ExitPosition.position))
		{
			setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
		}
	}

	/// <summary>
	/// Once at his crease the openers' walk in is over and the bowler is chosen, as the Skip button
	/// of InGamecontroller.EnteringGroundState does.
	/// </summary>
	void enterGround()
	{
		if (walkTo(creasePosition(0)))
		{
			faceTowards(transform, creasePosition(1));
			setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
			GameManager.SharedInstance.selectBowler = true;
			GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
		}
	}

	bool walkTo(Vector3 target)
	{
		faceTowards(transform, target);
		transform.position = Vector3.MoveTowards(transform.position, target, WalkSpeed * Time.deltaTime);
		return transform.position == target;
	}

	/// <summary>
	/// Turns a batsman or the runner round on the ground to face the target.
	/// </summary>
	internal static void faceTowards(Transform mover, Vector3 target)
	{
		mover.LookAt(new Vector3(target.x, mover.position.y, target.z));
	}

	/// <summary>
	/// Whether a point is nearer the keeper's end than the bowler's.
	/// </summary>
	internal static bool isNearerKeeperEnd(Vector3 position)
	{
		return Vector3.Distance(position, creasePosition(0)) < Vector3.Distance(position, creasePosition(1));
	}

	/// <summary>
	/// 0 is the striker's crease at the keeper's end, 1 the runner's at the bowler's end.
	/// </summary>
	internal static Vector3 creasePosition(int end)
	{
		return InGamecontroller.SharedInstance.RunPositons[end].position;
	}
}
