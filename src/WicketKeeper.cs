/*
 * Drives the wicketkeeper as a state machine. setCurrentStateTo maps each WICKET_KEEPER_STATES
 * value to a per-frame handler stored in _currentState, sets the clip speed and cross-fades to the
 * clip found at that state's index in animationClip. Update runs the handler only while the game
 * is INGAME. A ball entering the keeper's trigger chooses a catch, dive, jump or stumping state,
 * using a raycast along the ball's heading against layer 9 colliders whose names give the side.
 * Most handlers return to IDLE when their clip ends, while stumping decides out or not out and
 * adjusts the runs. StartWicketKeeper must run before any state change because it fetches the
 * Animation component.
 */
using UnityEngine;

public class WicketKeeper : MonoBehaviour {
	public WICKET_KEEPER_STATES currentState;
	/// <summary>
	/// Handler called each frame by Update; null means the keeper does nothing per frame.
	/// </summary>
	public CurrentState _currentState;

	public delegate void CurrentState ();
	public Transform IdlePosition;
	/// <summary>
	/// Indexed by (int)state, so its order must follow the WICKET_KEEPER_STATES values.
	/// </summary>
	public AnimationClip[] animationClip;
	/// <summary>
	/// Null until StartWicketKeeper assigns it.
	/// </summary>
	Animation animaton;
	public float animationSpeed;
	public float idleAnimationSpeed;
	public float stumpingAnimationSpeed;
	public float catchAnimationSpeed;
	public float RunAnimationSpeed;
	public Transform RightSidePosition;
	public Transform LeftSidePosition;
	public Transform RH_StumpingPosition;
	public Transform LH_StumpingPosition;

	public Transform BallPosition;
	public bool ballIsInView;
	/// <summary>
	/// Cleared by spawnKeeper; idle starts the run to the stump only while it is true, and clears
	/// it when that run begins.
	/// </summary>
	public bool runFlag = true;
	/// <summary>
	/// Ball position in the keeper's local space, set by setWicketKeeperState and read by the catch
	/// handlers to shift sideways.
	/// </summary>
	Vector3 relativePosition;
	RaycastHit hit;
	public Transform fielder;
	public bool stumpRightSide;
	public Transform StumpPosition;
	/// <summary>
	/// Units per second that RunTowardsStump moves the keeper.
	/// </summary>
	float RunSpeeed = 52f;
	/// <summary>
	/// Bit 9 only, so the raycast hits colliders on layer 9 alone.
	/// </summary>
	int layerMask = 1 << 9;

	/// <summary>
	/// Makes the stump animation and the out decision happen once per stumping.
	/// </summary>
	bool showStumpAnimation=false;
	bool isOut=false;
	static WicketKeeper _instance=null;
	
	/// <summary>
	/// Finds the first WicketKeeper in the scene on first access and caches it.
	/// </summary>
	public static WicketKeeper SharedInstance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType(typeof (WicketKeeper)) as WicketKeeper;
			}
			return _instance;
		}
	}
	
	public void StartWicketKeeper() {
		if(animaton == null) {
			// Fetched before setCurrentStateTo, which indexes the Animation component.
			animaton = gameObject.animation;
		}
		setCurrentStateTo (WICKET_KEEPER_STATES.IDLE);
		spawnKeeper ();
	}
	
	void Update () {
		if (_currentState != null && GameStates.currentState == GAME_STATE.INGAME) {
			_currentState ();
		}
	}

	public void spawnKeeper () {
		// A right-handed batsman puts the keeper on RightSidePosition, a left-handed one on
		// LeftSidePosition.
		transform.position = BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.RH_BATSMAN ? RightSidePosition.position : LeftSidePosition.position;
		transform.eulerAngles = IdlePosition.eulerAngles;
		// The keeper does not run to the stump after a spawn until runFlag is set to true again.
		runFlag = false;
	}
	
	public void setCurrentStateTo (WICKET_KEEPER_STATES state) {
		currentState = state;
		switch (currentState) {
		case WICKET_KEEPER_STATES.IDLE :
			_currentState = idle;
			animationSpeed = idleAnimationSpeed;
			ballIsInView = false;
			BallPosition.renderer.enabled = false;
			break;
		case WICKET_KEEPER_STATES.CATCH_RIGHT :
			_currentState = catchRight;
			animationSpeed = catchAnimationSpeed;
			// On a throw to the keeper, he stands at the stump and faces the fielder who threw.
			if (BallScript.SharedInstance.isBallThrownAtWeeketKeeper) {
				transform.position = StumpPosition.position;
				transform.LookAt (fielder);
			}
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.STEADY);
			break;
		case WICKET_KEEPER_STATES.CATCH_LEFT :
			_currentState = catchLeft;
			animationSpeed = catchAnimationSpeed;
			CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.STEADY);
			if (BallScript.SharedInstance.isBallThrownAtWeeketKeeper) {
				transform.position = StumpPosition.position;
				transform.LookAt (fielder);
			}
			break;
		case WICKET_KEEPER_STATES.DIVE_RIGHT :
			_currentState = diveRight;
			animationSpeed = catchAnimationSpeed;
			if(BallIndicatorScript.SharedInstance.isNoBall) {
				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
			}
			break;
		case WICKET_KEEPER_STATES.DIVE_LEFT :
			_currentState = diveLeft;
			animationSpeed = catchAnimationSpeed;
			if(BallIndicatorScript.SharedInstance.isNoBall) {
				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
			} else if (!BallScript.SharedInstance.isHitToBat && !BallScript.SharedInstance.isHitToBody && 
				         !InGamecontroller.SharedInstance.use_Power_BallMadUmpire || 
				         InGamecontroller.SharedInstance.use_Power_BatMadUmpire) {
				Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.WIDE);
			}
			break;
		case WICKET_KEEPER_STATES.STUMP_RIGHT :
			_currentState = stumping;
			animationSpeed = stumpingAnimationSpeed;
			transform.position = RH_StumpingPosition.position;
			transform.rotation = RH_StumpingPosition.rotation;

			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.WK_STUMPING_CAMERA);
			showStumpAnimation = true;
			break;
		case WICKET_KEEPER_STATES.STUMP_LEFT :
			_currentState = stumping;
			animationSpeed = stumpingAnimationSpeed;
			transform.position = LH_StumpingPosition.position;
			transform.rotation = LH_StumpingPosition.rotation;

			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.WK_STUMPING_CAMERA);
			showStumpAnimation = true;
			break;
		case WICKET_KEEPER_STATES.PICK_THROWBALL :
			// No per-frame handler; pickAndThrowBall runs once after 0.12 s.
			_currentState = null;
			animationSpeed = 1f;
			Invoke ("pickAndThrowBall", 0.12f);
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.WK_STUMPING_CAMERA);
			break;
		case WICKET_KEEPER_STATES.GET_READY :
			_currentState = getReady;
			animationSpeed = idleAnimationSpeed;
			break;
		case WICKET_KEEPER_STATES.APPEAL :
			_currentState = appeal;
			animationSpeed = idleAnimationSpeed;
			transform.LookAt (Umpire.SharedInstance.transform);
			break;
		case WICKET_KEEPER_STATES.RUN_TOWARDS_STUMP :
			_currentState = RunTowardsStump;
			animationSpeed = RunAnimationSpeed;
			break;
		case WICKET_KEEPER_STATES.CATCH_JUMP :
			_currentState = catchJump;
			animationSpeed = idleAnimationSpeed;
			break;
		}
		// The speed is set before the cross-fade, so the new clip starts at the state's speed.
		animaton[animationClip[(int)state].name].speed = animationSpeed;
		animaton.CrossFade (animationClip[(int)state].name);
	}
	
	void idle () {
		bool startedRun = false;
		// The keeper runs to the stump only after the ball has left the batsman's area, shown by
		// the batsman leaving the crease, bat contact, or fielding starting, and never once the
		// ball has hit the stumps.
		if (runFlag && !BallScript.SharedInstance.ishitToStump) {
			if (!BatsmanScript.SharedInstance.insideCrease ||
			    BallScript.SharedInstance.isHitToBat || 
			    Fielder.fieldingActivated || 
			    Fielder.MoveBowlerTowardBall) {
				runFlag = false;
				setCurrentStateTo (WICKET_KEEPER_STATES.RUN_TOWARDS_STUMP);
				startedRun = true;
			} 
		}
		// startedRun stops the repositioning below from overriding the run begun this frame.
		if (!startedRun) {
			if (BallScript.SharedInstance != null && BallScript.SharedInstance.isBallThrownAtWeeketKeeper) {
				transform.LookAt (fielder);
				// Holds the keeper at the stump's x and z with y at 0, facing the throwing
				// fielder.
				transform.position = new Vector3 (StumpPosition.position.x, 0f, StumpPosition.position.z);
			} else if (Fielder.fieldingActivated && !BallScript.SharedInstance.isBallAtWicketKeeper) {
				transform.LookAt (BallScript.SharedInstance.transform);
				// The x rotation is zeroed so that looking at a raised ball does not tilt the
				// keeper.
				transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, transform.eulerAngles.z);
			}
		}
		// Once the ball is with the keeper and the batsman is out of his crease, a stumping starts
		// on the side set by stumpRightSide; the stumping check stops it restarting every frame.
		if (_currentState != null && BallScript.SharedInstance.isBallAtWicketKeeper && !BatsmanScript.SharedInstance.insideCrease && _currentState != stumping) {
			if (stumpRightSide)
				setCurrentStateTo (WICKET_KEEPER_STATES.STUMP_RIGHT);
			else
				setCurrentStateTo (WICKET_KEEPER_STATES.STUMP_LEFT);
		}
	}

	void RunTowardsStump () {
		Vector3 stumpOnGround = new Vector3 (StumpPosition.position.x, 0f, StumpPosition.position.z);
		// MoveTowards returns the target exactly once it is within one step, so the equality below
		// is reached; at 60 fps each step is about 52/60 = 0.87 units.
		transform.position = 
			Vector3.MoveTowards(transform.position, 
			                   stumpOnGround, 
			                    RunSpeeed * Time.deltaTime);
		if (transform.position == stumpOnGround) {
			// runFlag is already false here, so idle does not start another run.
			setCurrentStateTo (WICKET_KEEPER_STATES.IDLE);
		}
	}

	void OnTriggerEnter (Collider other) {
		// Contact after the ball has hit the stumps is ignored.
		if (other.tag == "Ball" && !BallScript.SharedInstance.ishitToStump) {
			if (BallScript.SharedInstance.isBallThrownAtWeeketKeeper) {
				// Shows the ball held by the keeper.
				BallPosition.renderer.enabled = true;
				if (BatsmanScript.SharedInstance.insideCrease) {
					setCurrentStateTo(WICKET_KEEPER_STATES.CATCH_RIGHT);
				} else {
					if (stumpRightSide) {
						setCurrentStateTo(WICKET_KEEPER_STATES.STUMP_RIGHT);
					} else {
						setCurrentStateTo(WICKET_KEEPER_STATES.STUMP_LEFT);
					}
				}
			} else {
				// Any other ball is treated as a delivery and handled by setWicketKeeperState.
				setWicketKeeperState ();
			}
		}
	}
	
	public void setWicketKeeperState () {
		// An appeal is not interrupted.
		if (currentState == WICKET_KEEPER_STATES.APPEAL) {
			return;
		}
		// Only the yaw of the ball's rotation is kept, so the ray below runs level.
		BallScript.SharedInstance.getBallTransform ().eulerAngles = new Vector3 (0, BallScript.SharedInstance.getBallTransform ().eulerAngles.y, 0);
		// Casts up to 400 units along the ball's heading, hitting layer 9 colliders only.
		Physics.Raycast (BallScript.SharedInstance.getBallTransform ().position, BallScript.SharedInstance.getBallTransform ().forward, out hit, 400, layerMask);
		relativePosition = transform.InverseTransformPoint (BallScript.SharedInstance.getBallTransform ().position);
		// A ball 13 or more units above the keeper's origin that touched nothing calls for a jump
		// catch; at y = 15 the state becomes CATCH_JUMP.
		if (relativePosition.y >= 13.0f && !BallScript.SharedInstance.ishitToStump && !BallScript.SharedInstance.isHitToBat && !BallScript.SharedInstance.isHitToBody) {
			setCurrentStateTo (WICKET_KEEPER_STATES.CATCH_JUMP);
		} else if (hit.transform != null) {
			ballIsInView = true;
			switch (hit.transform.name) {
			case "WK_OFF_SIDE" :
			case "OFF_SIDE" :
				setCurrentStateTo (WICKET_KEEPER_STATES.CATCH_RIGHT);
				break;
			case "WK_FRONT_SIDE" :
			case "FRONT_SIDE" :
				// The sign of the ball's local x picks the side: x = 2 gives CATCH_RIGHT and x =
				// -1 gives CATCH_LEFT.
				if (relativePosition.x > 0.0f) {
					setCurrentStateTo (WICKET_KEEPER_STATES.CATCH_RIGHT);
					UnityEngine.MonoBehaviour.print ("The other object is to the right");
				} else {
					UnityEngine.MonoBehaviour.print ("The other object is to the left");
					setCurrentStateTo (WICKET_KEEPER_STATES.CATCH_LEFT);
				}
				break;
			case "WK_LEG_SIDE" :
			case "LEG_SIDE" :
				setCurrentStateTo (WICKET_KEEPER_STATES.CATCH_LEFT);
				break;
			case "WK_LONG_OFF_SIDE" :
				setCurrentStateTo (WICKET_KEEPER_STATES.DIVE_RIGHT);
				break;
			case "WK_LONG_LEG_SIDE" :
				setCurrentStateTo (WICKET_KEEPER_STATES.DIVE_LEFT);
				// A collider name not listed here leaves the state unchanged.
				break;
			}
		}
	}
	
	void catchRight () {
		// The keeper moves sideways toward the ball only on deliveries, not on throws or once the
		// ball is held; at 60 fps the lerp factor is about 0.013 per frame.
		if (!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && !BallScript.SharedInstance.isBallAtWicketKeeper) {
			transform.localPosition = 
				Vector3.Lerp(transform.localPosition, 
				             new Vector3 (transform.localPosition.x - relativePosition.x, transform.position.y, transform.position.z),
				             Time.deltaTime * 0.8f);
		}
		if (!animaton.isPlaying) {
			setCurrentStateTo (WICKET_KEEPER_STATES.IDLE);
		}
	}
	
	void catchLeft () {
		// Same sideways move as catchRight, with the side chosen by the state.
		if (!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && !BallScript.SharedInstance.isBallAtWicketKeeper) {
			transform.localPosition = 
				Vector3.Lerp(transform.localPosition, 
				             new Vector3 (transform.localPosition.x - relativePosition.x, transform.position.y, transform.position.z),
				             Time.deltaTime * 0.8f);
		}
		if (!animaton.isPlaying) {
			setCurrentStateTo (WICKET_KEEPER_STATES.IDLE);
		}
	}
	
	void catchJump () {
		// Moves faster than the side catches, with a factor of 1.4 instead of 0.8.
		transform.localPosition = 
			Vector3.Lerp(transform.localPosition, 
			             new Vector3 (transform.localPosition.x - relativePosition.x, transform.position.y, transform.position.z),
			             Time.deltaTime * 1.4f);

		// When the jump animation ends the keeper returns to idle, and the delivery is ruled a
		// shoulder no-ball unless either power-up is active.
		if (!animaton.isPlaying) {
			setCurrentStateTo (WICKET_KEEPER_STATES.IDLE);
			if (!InGamecontroller.SharedInstance.use_Power_BallMadUmpire && !InGamecontroller.SharedInstance.use_Power_SpeedBall) {
				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_NO_BALL);
				Umpire.SharedInstance.ShoulderNoBall=true;
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
			}
		}
	}
	
	void rewind () {
		if (!animaton.isPlaying) {
			setCurrentStateTo (WICKET_KEEPER_STATES.IDLE);
		}
	}
	
	void diveRight () {
		if (!animaton.isPlaying) {
			setCurrentStateTo (WICKET_KEEPER_STATES.IDLE);
		}
	}
	
	void diveLeft () {
		if (!animaton.isPlaying) {
			setCurrentStateTo (WICKET_KEEPER_STATES.IDLE);
		}
	}
	
	/// <summary>
	/// Acts once, at 74% of the stumping clip: it plays one of three stump animations and shows out
	/// or not out. When the clip ends it sends the umpire decision and clears the handler.
	/// </summary>
	public void stumping () {
		if (showStumpAnimation && animaton[animationClip[(int)currentState].name].normalizedTime >= 0.74f) {
			showStumpAnimation = false;
			// Range gives 0 to 99: 0 to 40 picks variant 1 (41%), 41 to 70 picks variant 2 (30%),
			// and 71 to 99 picks variant 3 (29%).
			int random = UnityEngine.Random.Range(0,100);
			if(stumpRightSide) {
				if(random<=40) {
					Stumps.SharedInstance.play(STUMPS_ANIMATION.STUMPING_LEFT_1);
				} else if(random<=70) {
					Stumps.SharedInstance.play(STUMPS_ANIMATION.STUMPING_LEFT_2);
				} else {
					Stumps.SharedInstance.play(STUMPS_ANIMATION.STUMPING_LEFT_3);
				}
			} else {
				if(random<=40) {
					Stumps.SharedInstance.play(STUMPS_ANIMATION.STUMPING_RIGHT_1);
				} else if(random<=70) {
					Stumps.SharedInstance.play(STUMPS_ANIMATION.STUMPING_RIGHT_2);
				} else {
					Stumps.SharedInstance.play(STUMPS_ANIMATION.STUMPING_RIGHT_3);
				}
			}
			// && binds tighter than ||: out when the batsman is outside his crease and the
			// BatMadUmpire power is off, or whenever the BallMadUmpire power is on.
			if (!InGamecontroller.SharedInstance.use_Power_BatMadUmpire && !BatsmanScript.SharedInstance.insideCrease || InGamecontroller.SharedInstance.use_Power_BallMadUmpire) {
				isOut = true;
				BatsmanScript.SharedInstance.isBatsManOut =true;
				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_OUT);
			} else {
				isOut = false;
				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_NOT_OUT);
			}
		} 
		if (!animaton.isPlaying) {
			if (!isOut) {
				Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.NODDING);
			} else {
				int run_Out_Runs = 0;
				// RunningRuns of 0 to 2 deduct nothing, and 3 or more deduct one run, so
				// RunningRuns = 4 takes 1 off both the match and the batsman.
				switch (BatsmanScript.SharedInstance.RunningRuns) {
				case 0 : case 1 : case 2 : 
					run_Out_Runs = 0;
					break;
				default : 
					run_Out_Runs = 1;
					break;
				}
				InGamecontroller.SharedInstance.CurrentMatchRuns -= run_Out_Runs;
				BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns -= run_Out_Runs;
				// The strike changes unless the batsman is at the keeper's end.
				if (!BatsmanScript.SharedInstance.isBatsmanAtKeeperEnd) {
					BatsmanScript.SharedInstance.StrikeChange ();
				}
				BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Run out";
				Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.OUT);
			}
			isOut = false;
			// Clearing the handler together with isOut makes this end-of-clip block run only once.
			_currentState = null;
		}
	}
	
	void pickAndThrowBall () {
		// Sets the ball's flag 0.12 s after PICK_THROWBALL begins.
		BallScript.SharedInstance.throwBallOnStump = true;
	}
	
	void getReady () {
		// Waits until the ball touches bat or body, or until fielding starts, before going back to
		// IDLE.
		if (BallScript.SharedInstance.isHitToBat || 
			BallScript.SharedInstance.isHitToBody || 
			Fielder.fieldingActivated || 
			Fielder.MoveBowlerTowardBall) {
			setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
		}
	}
	
	void appeal () {
		// The keeper faces the umpire, set on entering APPEAL, until the clip ends.
		if (!animaton.isPlaying) {
			setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
		}
	}
	
}
