/*
 * Drives the bowler's delivery as a per-frame state machine: setCurrentStateTo stores a handler in
 * _currentState, runs the one-off side effects of the new state and crossfades its clip on the
 * child Animation, and Update calls that handler each frame while the game is INGAME. Handlers
 * advance the state themselves, from the run-up pose through the run cycle, the throw and body
 * settlement to a switch to the Fielder object. The ball is created or reused once per throw after
 * a timed delay. SetBowlerDetailsObject picks the over's bowler and resets per-over counters on
 * InGamecontroller.
 */
using UnityEngine;
using System.Collections;

public class BowlerScript : MonoBehaviour {
	
	/// <summary>
	/// Last state given to setCurrentStateTo; it also indexes animationClip, shifted by five for
	/// spin bowlers except in BOWLER_RETURN_BACK.
	/// </summary>
	public BOWLER_STATES currentState;
	/// <summary>
	/// Handler Update runs each frame; null stops all per-frame bowler logic.
	/// </summary>
	public CurrentState _currentState;
	public BOWLER_TYPE bowlerType;
	/// <summary>
	/// Indexed by BOWLER_STATES values cast to int, so its order must follow that enum: spin clips
	/// five slots after the matching state, and right-side run clips two slots after the left-side
	/// ones.
	/// </summary>
	public AnimationClip[] animationClip;
	Animation animation_Child;		
	Animation animation_Parent; 
    public Transform BallToThrow;           
    public Transform BallReleasePosition;
    public float animationSpeed;
    public float BallThrowAnimationSpeed;
    /// <summary>
    /// Fraction of the parent run clip at which runCycle switches to the throw state.
    /// </summary>
    public float ballReleaseNormalizedTime;
    public float delayForIdealToRun;
	public Player_Details BowlerObject;
	public GameObject Fielder;
	public SkinnedMeshRenderer SkinMeshRenderer;

	public Transform ReturnBackLeftPosition, ReturnBackRightPosition;
	/// <summary>
	/// Set on entering THROWBALL and cleared once the ball is created; throwBall needs both this
	/// and ThrowBall.
	/// </summary>
	public bool releaseBall;
	public int bowlerRunsAtStartOfOver;
	public float IdleAnimSpeed,idleToRunPoseAnimSpeed,RunCycleAnimationSpeed;
	public bool ThrowBall;

	public Transform ball;
	public Transform FastBowlerPos,SpinBowlerPos;

	public delegate void CurrentState ();

	static BowlerScript _instance = null;

	/// <summary>
	/// Finds the scene's BowlerScript on first access and caches it; while none exists it stays
	/// null and each access searches again.
	/// </summary>
	public static BowlerScript SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(BowlerScript)) as BowlerScript;
			}
			return _instance;
		}		
	}

	// Use this for initialization
	public void StartBowler () {
		// Caches the Animation on this object and on its first child, which must exist; later
		// calls keep the cached ones.
		if (animation_Parent == null) {
			animation_Parent = animation;
		}
		
		if (animation_Child == null) {
			animation_Child = gameObject.transform.GetChild (0).animation;
		}

		transform.eulerAngles = new Vector3(0, 0, 0);
		setCurrentStateTo (BOWLER_STATES.IDLE);
	}

	public void SetBowlerDetailsObject() {
		// Takes the bowler from the bowling side: the opponent team while the player bats,
		// otherwise the player's team, both indexed by BowlerIndex.
		if(InGamecontroller.SharedInstance.isPlayerBatting){
			BowlerObject = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.BowlerIndex];
		}else{
			BowlerObject = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.BowlerIndex];
		}

		SetBowlerType(BowlerObject.BowlerBowlingType);
		InGamecontroller.SharedInstance.RunsAtStartOfOver = InGamecontroller.SharedInstance.CurrentMatchRuns;
		// Resets per-over achievement counters and re-arms checks for whichever side the player is
		// on this over.
		if(InGamecontroller.SharedInstance.isPlayerBatting){
			InGamecontroller.SharedInstance.fourHitCount_serialHitter = 0;
			InGamecontroller.SharedInstance.fourHitCount_BoundaryBlaster = 0;
			InGamecontroller.SharedInstance.sixHitCount_POWER_HITTER = 0;
			InGamecontroller.SharedInstance.sixHitCount_ThunderBlade = 0;
			InGamecontroller.SharedInstance.Achievement_RunsAtStartOfOver_20 = InGamecontroller.SharedInstance.CurrentMatchRuns;
			InGamecontroller.SharedInstance.Achievement_RunsAtStartOfOver_30 = InGamecontroller.SharedInstance.CurrentMatchRuns;
			InGamecontroller.SharedInstance.Check_BALL_BLASTER = true;
			InGamecontroller.SharedInstance.Check_GOLDEN_OVER_BAT = true;
		}else{
			InGamecontroller.SharedInstance.THE_DESOLATOR_overWicketCount = 0;
			InGamecontroller.SharedInstance.THE_WRECKING_BALL_overWicketCount = 0;
			InGamecontroller.SharedInstance.Check_BATSMEN_DILEMMA = true;
			InGamecontroller.SharedInstance.Check_BATSMEN_NIGHTMARE = true;
		}
		bowlerRunsAtStartOfOver = BowlerObject.BowlerRuns;

		if(InGamecontroller.SharedInstance.isPlayerBatting){
			// Random.Range with ints excludes the upper bound, so FieldingIndex is 0 to 9.
			InGamecontroller.SharedInstance.FieldingIndex=Random.Range(0,10);
			InGamecontroller.SharedInstance.spawnFielders();
		}

		BowlerObject.goodBallsThrown = 0;
		GameManager.SharedInstance.OverChange = false;
	}
	
	/// <summary>
	/// Enters a state: picks its handler and speed, runs its one-off side effects, then plays its
	/// clip on the child Animation; FIELDER returns early and plays no clip.
	/// </summary>
	public void setCurrentStateTo(BOWLER_STATES state){
		currentState = state;	
		
		switch (currentState)
		{			
		case BOWLER_STATES.IDLE:
            SpawnBowler();
			_currentState = idle;
			animationSpeed = IdleAnimSpeed;
			// Hides the Fielder object, which FIELDER later shows in the bowler's place.
			Fielder.gameObject.SetActive(false);
			break;
		case BOWLER_STATES.IDLE_TO_RUN_POSE:
			_currentState = idleToRunPose;
			animationSpeed = idleToRunPoseAnimSpeed;
			// to stay back on ground at last frame
			if(bowlerType == BOWLER_TYPE.SPIN_BOWLER){
				// Run clip on the parent Animation, the base clip for the left side or the one two
				// slots later for the right; runCycle reads its normalizedTime to time the throw.
				animation_Parent.clip = animationClip [(int)BOWLER_STATES.BOWLER_SPIN_RUN + (InGamecontroller.SharedInstance.isLeftSideBowler ? 0 : 2)];//new LH RH
			}else{
				animation_Parent.clip = animationClip [(int)BOWLER_STATES.BOWLER_FAST_RUN + (InGamecontroller.SharedInstance.isLeftSideBowler ? 0 : 2)];//new LH RH
			}

			animation_Parent.Play();

			SkinMeshRenderer.enabled = true;
			BallReleasePosition.renderer.enabled = true;
			BallScript.SharedInstance.setRendererOff();
			// Starts the movedownRunRate coroutine only on even goodBallCnt values, e.g. 0, 2, 4.
			if(InGamecontroller.SharedInstance.goodBallCnt%2 == 0){
				InGamecontroller.SharedInstance.StartCoroutine(InGamecontroller.SharedInstance.movedownRunRate());
			}
			
			InGamecontroller.SharedInstance.isSelectPowerUp = true;
			break;
		case BOWLER_STATES.RUNCYCLE:
			_currentState = runCycle;
			animationSpeed = RunCycleAnimationSpeed;
			// Counts the delivery when the run starts, not when the ball leaves the hand.
			InGamecontroller.SharedInstance.NoOfBallsThrown++;	
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.FOLLOW_BOWLER);
		
			// Random.Range(0, 100) gives 0 to 99, so 0 to 70 pick the bowler-to-batsman banner: 71
			// chances in 100.
			if(Random.Range(0, 100) <= 70){
				Banners.SharedInstance.DisplayBanner(BANNERS.BANNER_BOWLER_TO_BATSMAN_DETAILS);
			}else{
				Banners.SharedInstance.DisplayBanner(BANNERS.BANNER_BATSMAN_DETAILS);
			}

			
			InGamecontroller.SharedInstance.BallsTypeList.Add(BALL_TYPE.GOOD_BALL);
			InGamecontroller.SharedInstance.showLaftButton = true;	
			MySound.playSound(SOUND_CLIP.CROWD_MEDIUM, transform, false);	

			if(InGamecontroller.SharedInstance.isFreeHit){
				InGamecontroller.SharedInstance.isResetFreeHitFlag = true;
			}
			break;		
		case BOWLER_STATES.THROWBALL:
			_currentState = throwBall;
			animationSpeed = BallThrowAnimationSpeed;
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.READY_TO_PLAY);
			Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUNNER_RUNUP);

			InGamecontroller.SharedInstance.showLaftButton = false;
            // With the delay below, releaseBall and ThrowBall make throwBall create the ball once,
            // 0.72 s into a spin throw or 0.79 s into a fast one.
            releaseBall = true;
			if(bowlerType == BOWLER_TYPE.SPIN_BOWLER){
				StartCoroutine(waitToThrowBall(0.72f));
			} else {
				StartCoroutine(waitToThrowBall(0.79f));
			}
			
			if(InGamecontroller.SharedInstance.use_Power_SpeedBall || InGamecontroller.SharedInstance.use_Power_BallMadUmpire){
				BallIndicatorScript.SharedInstance.isNoBall = false;
			}
			InGamecontroller.SharedInstance.isSelectPowerUp = false;
			break;
		case BOWLER_STATES.BODY_SETTLEMENT_1:
			_currentState = bodySettlement;
			break;
		case BOWLER_STATES.WALKCYCLE:
			_currentState = walkCycle;
			animationSpeed = 1.2f;
			// Faces the bowler along the return marker for the current side; walkCycle then moves
			// it forward.
			transform.localEulerAngles = InGamecontroller.SharedInstance.isLeftSideBowler ? ReturnBackLeftPosition.localEulerAngles : ReturnBackRightPosition.localEulerAngles;
			break;
		case BOWLER_STATES.FIELDER:
			_currentState = fielder;
			// Places the Fielder at the bowler's pose, then deactivates the bowler so its Update
			// no longer runs; the return skips the clip code below.
			Fielder.transform.position = transform.position;
			Fielder.transform.rotation = transform.rotation;
			Fielder.SetActive(true);
			SetBowlerType(bowlerType);
			transform.gameObject.SetActive(false);
			return;
		case BOWLER_STATES.BOWLER_RETURN_BACK :
			_currentState = bowlerReturnBack;
			SkinMeshRenderer.enabled = true;
			animationSpeed = 1.8f;
			transform.position = InGamecontroller.SharedInstance.isLeftSideBowler ? ReturnBackLeftPosition.position : ReturnBackRightPosition.position;
			
			break;
		}

		// Spin clips sit five entries after their fast counterparts, e.g. a state at index 3 plays
		// clip 8 for a spinner.
		if(bowlerType == BOWLER_TYPE.SPIN_BOWLER && currentState != BOWLER_STATES.BOWLER_RETURN_BACK)
			state = state + 5;

		// Adds the clip to the child Animation on first use so the named lookups below find a
		// state.
		if(animation_Child[animationClip[(int)state].name] == null)
		{
			animation_Child.AddClip(animationClip[(int)state],animationClip[(int)state].name);			
		}

		animation_Child[animationClip[(int)state].name].speed = animationSpeed;
		animation_Child.clip = animationClip[(int)state];	
		animation_Child.CrossFade(animationClip[(int)state].name);
	}

	void Update () 
	{
		// Other game states pause the bowler where it is.
		if(_currentState == null || GameStates.currentState != GAME_STATE.INGAME) {
			return;
		}
		_currentState();
	}
	
	public void idle () 
	{

	}

	public void idleToRunPose () 
	{
		// Advances once the child's pose clip has finished.
		if(!animation_Child.isPlaying){
			setCurrentStateTo(BOWLER_STATES.RUNCYCLE);	
		}
	}

	public void runCycle () 
	{
		// The throw begins when the run clip passes ballReleaseNormalizedTime, e.g. 0.8 means 80%
		// through the run.
		if(animation_Parent[animation_Parent.clip.name].normalizedTime >= ballReleaseNormalizedTime){
			setCurrentStateTo(BOWLER_STATES.THROWBALL);
		}
	}

    IEnumerator waitToThrowBall(float sec){
        yield return new WaitForSeconds(sec);
        ThrowBall = true;
    }

	public void throwBall () 
	{
        // Clearing both flags keeps the ball from being created again this delivery.
        if (releaseBall && ThrowBall) {
            CreateBall();
            releaseBall = false;
            ThrowBall = false;
        }

		// Settles only after the ball is out and the throw clip has ended.
		if(!animation_Child.isPlaying && !releaseBall){
			setCurrentStateTo(BOWLER_STATES.BODY_SETTLEMENT_1);	
		}
	}
	
	public void bodySettlement () 
	{
		// Checks the parent Animation, not the child.
		if(!animation.isPlaying){
			setCurrentStateTo(BOWLER_STATES.FIELDER);	
		}
	}

	void fielder () 
	{
		SkinMeshRenderer.enabled = false;
	}

	void CreateBall(){
        BatsmanScript.SharedInstance.isEnableSwipeHandler = true;
        BallReleasePosition.renderer.enabled = false;
		BallScript.SharedInstance.PitchCollider.collider.enabled = true;
		// The first throw instantiates BallToThrow at the release point; later throws reuse it,
		// reactivating it, moving it back and making its rigidbody non-kinematic so physics acts
		// again.
		if(ball == null){
			ball = Instantiate(BallToThrow,BallReleasePosition.position,Quaternion.identity) as Transform;
		}else{
			ball.gameObject.SetActive(true);
			ball.transform.position = BallReleasePosition.position;
			ball.transform.rigidbody.isKinematic = false;
			BallScript.SharedInstance.useTranslate = 1;
			BallScript.SharedInstance.transform.LookAt(BallScript.SharedInstance.target);
			BallScript.SharedInstance.setRendererON ();
		}
	}

	public void SetBowlerType(BOWLER_TYPE Type){
		bowlerType = Type;
		
		// Fast and medium-fast bowlers share FastBowlerPos; any other type leaves the position
		// unchanged.
		switch(bowlerType){
		case BOWLER_TYPE.FAST_BOWLER :
		case BOWLER_TYPE.MEDIUM_FAST_BOWLER :
			transform.position = FastBowlerPos.position;
			
			break;
		case BOWLER_TYPE.SPIN_BOWLER :
			transform.position = SpinBowlerPos.position;
			break;
		}
	}

	public void SpawnBowler(){
        SetBowlerType(bowlerType);
    }

	private void bowlerReturnBack(){

	}

	void walkCycle () 
	{
		// Moves forward at 9 units per second regardless of frame rate.
		transform.Translate(9 * Vector3.forward * Time.deltaTime);		
	}

}
