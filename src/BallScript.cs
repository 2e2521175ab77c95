/*
 * Moves the cricket ball through a delivery and everything after it. It steers the ball toward the
 * cursor, launches it with physics on first contact, and then uses collisions and triggers to
 * decide bat shots, body hits, bowled outs, wides, boundaries and wicket-keeper takes. The integer
 * useTranslate holds the delivery phase shared by FixedUpdate and OnCollisionEnter: 1 moves the
 * ball by Translate, a collision turns it to 0, and the next physics step applies the launch once
 * and sets it to -1. Flags such as isHitToBat, ishitToStump and isBallAtWicketKeeper keep later
 * events from being handled twice, and resetBallVariables clears them between balls. Outcomes go
 * to the umpire, fielder and controller singletons, often after a delay through coroutines or
 * InvokeRepeating.
 */
using UnityEngine;
using System.Collections;

public class BallScript : MonoBehaviour {
	
	/// <summary>
	/// Filled on first access to SharedInstance.
	/// </summary>
	private static BallScript _instance = null;
	
	public Transform BallCursor;
	public int bowlingSpeed;
	public int useTranslate;
	public Transform target;
	public bool isInAccuracyZone;
	public bool isBallGrounded;
	public Transform ballShadow;
	public Transform Accuracy_Ball;
	public Transform PitchCollider;
	public bool moveAccuracyBall;
	public bool isWideBall;	
	public Transform FireBallHitPoint;
	/// <summary>
	/// The array order must match the SHOT_ACCURACY enum, because setShotAccuracyType casts the
	/// nearest index straight to that enum.
	/// </summary>
	public Transform[] shotAccuracyTypes;
	public SHOT_ACCURACY shotAccuracyType;
	public string shotAccuracyLabel;
	private float defaultSpeed;
	private bool batBodyConflict;
	public float shotPowerPercent;
	
	private Vector3 shadowPosition = Vector3.zero;	
	/// <summary>
	/// These three tables are indexed by (int)bowlerType, so that cast must fall in 0..2.
	/// </summary>
	private float[] transLateSpeed = new float[]{130f,120f,110f};
	private float[] BounceSpeed = new float[]{0.8f , 0.6f , 0.5f };
	private float[] spinOffset = new float[]{2f,3f,3f};
	
	// Wicket keeper	
	public Transform WicketKeeperGlovesPosition;
	public bool isBallAtWicketKeeper;
	public bool throwBallOnStump;
	public bool ishitToStump;
	public bool isHitToBat;
	public bool isHitToBody;
	public bool isHitToBoundaryLine;
	/// <summary>
	/// A bit mask that selects physics layer 9 only.
	/// </summary>
	int layerMask = 1 << 9;
	private float lerpPos;
	
	/// <summary>
	/// This is the lob progress per second: at 1 the lob to the gloves takes one second of physics
	/// steps.
	/// </summary>
	public float speed = 1.0f;
    public float trajectoryHeight = 10.0f;  
	/// <summary>
	/// Vector3.zero marks that no lob has started; LobTrajectory records the real start on its
	/// first call, and resetBallVariables sets it back.
	/// </summary>
	private Vector3 startPos=Vector3.zero;
	public bool isBallThrownAtWeeketKeeper;	
	
	/// <summary>
	/// useTranslate starts at -1 so the ball stays put until bowled. defaultSpeed keeps the inspector
	/// lob speed, so resetBallVariables can restore it after setNearLobTrajectoryVariables changes
	/// it.
	/// </summary>
	void Start () 
	{
		bowlingSpeed = BallIndicatorScript.SharedInstance.GetBowlingspeed();	
		BallCursor = GameObject.FindGameObjectWithTag("Ball_Cursor").transform;
		target = BallCursor;
		useTranslate = -1;		
		defaultSpeed = speed;
		
		
	}
	
	/// <summary>
	/// The first access searches the scene and caches the result; if no BallScript exists it stays
	/// null and the search repeats on the next access.
	/// </summary>
	public static BallScript SharedInstance
	{
		get
		{
			if(_instance==null)
			{
				_instance = FindObjectOfType(typeof(BallScript)) as BallScript;
			}
			return _instance;
		}
	}
	
	public  Transform getBallTransform()
	{		
		return gameObject.transform;
	}
	
	void FixedUpdate()
	{			
		// This is the launch phase; it runs for a single physics step because useTranslate is set
		// to -1 at the end of the block.
		if(useTranslate==0)
		{
			isBallGrounded = false;
			isHitToBoundaryLine = false;
			Vector3 dir;
			// With the fireball power, the ball aims at the named hit point and gets a velocity
			// change of bowlingSpeed times the offset, scaled by the step time.
			if(InGamecontroller.SharedInstance.use_Power_FireBall)	
			{
				FireBallHitPoint = GameObject.Find("FireBallHitPoint").transform;					
				transform.LookAt(FireBallHitPoint);
				dir = FireBallHitPoint.position-transform.position;				
				rigidbody.AddForce(bowlingSpeed*dir*Time.deltaTime,ForceMode.VelocityChange);
			}				
			else
			{
				transform.rotation = Quaternion.Euler(0,0,0);
				// The pitch is -18/(5 - length type): type 0 gives -3.6 degrees and type 2 gives
				// -6, tilting the forward vector upward. The yaw is the spin direction times the
				// bowler's spin offset.
				transform.rotation = Quaternion.Euler(-18/(5-(int)BallIndicatorScript.SharedInstance.ballLenghtType),BallIndicatorScript.SharedInstance.getSpinDirection()*spinOffset[(int)BowlerScript.SharedInstance.bowlerType],transform.rotation.eulerAngles.z);
				dir = transform.forward;
				// VelocityChange ignores mass: with bowlingSpeed 100 and the index-0 bounce factor
				// 0.8, the ball gains 80 units per second along dir.
				rigidbody.AddForce(bowlingSpeed*dir*BounceSpeed[(int)BowlerScript.SharedInstance.bowlerType],ForceMode.VelocityChange);	
			}
			BatsmanScript.SharedInstance.BallTriggerEvent();
			if(!InGamecontroller.SharedInstance.isPlayerBatting)
			BatsmanScript.SharedInstance.OpponentHandler();
			// The pitch collider is switched off once the launch is applied.
			PitchCollider.collider.enabled=false;
			useTranslate = -1;
		}
		else if(useTranslate==1)//translate
		{	
			// The ball is aimed at the target again on every step. At 130 units per second and a
			// 0.02 s step it moves 2.6 units.
			transform.LookAt(target);
			transform.Translate(transLateSpeed[(int)BowlerScript.SharedInstance.bowlerType] * Vector3.forward* Time.deltaTime);	
			moveAccuracyBall = true;
		}
		// The vampire power is cleared only while the speed is in the band (0.1, 0.2]. A ball
		// whose speed drops straight to 0.1 or less keeps it on.
		if(useTranslate == -1 && InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
		{
			if(rigidbody.velocity.magnitude>0.1f)
			{
				if(rigidbody.velocity.magnitude<=0.2f)
				{
					InGamecontroller.SharedInstance.use_Power_VampireBatsMan = false;
				}
			}
		}
		
		// While thrown, the ball follows the lob arc one step per physics frame and stays visible.
		if(isBallThrownAtWeeketKeeper) // in action
		{			
			LobTrajectory(transform, WicketKeeperGlovesPosition);
			setRendererON();
		}	
		// Once held, the ball is pinned to the gloves on every step and hidden. The else branch
		// below only runs while it is not held.
		if(isBallAtWicketKeeper)
		{
			transform.position = WicketKeeperGlovesPosition.position;	
			setRendererOff();
			Fielder.MoveBowlerTowardBall = false;
		}
		else if(Fielder.fieldingActivated)
		{			
			InGamecontroller.SharedInstance.ActivateNearFielder();
			Fielder.MoveBowlerTowardBall=false;
		}
	}
	
	/// <summary>
	/// The shadow copies the ball's x and z but keeps its own height, so it stays on the ground
	/// under the ball.
	/// </summary>
	void LateUpdate()
	{
		shadowPosition.x = transform.position.x;
		shadowPosition.y = ballShadow.position.y;
		shadowPosition.z = transform.position.z;		
		ballShadow.position = shadowPosition; 
		
		// The accuracy marker follows the shadow's z, held within ±29.46; resetBallVariables parks
		// it at the lower bound.
		if(moveAccuracyBall)
		Accuracy_Ball.position = new Vector3(Accuracy_Ball.position.x,Accuracy_Ball.position.y,Mathf.Clamp(ballShadow.position.z,-29.46f,29.46f));		

	}
	
	/// <summary>
	/// Finds the non-null marker nearest to Accuracy_Ball. Because the comparison is strict, a tie
	/// keeps the earlier index. The marker's object name becomes the label.
	/// </summary>
	public void setShotAccuracyType()
	{		
		float nearestDistance = Mathf.Infinity;
		int nearestIndex = -1;		
		for(int i=0;i<shotAccuracyTypes.Length;i++)
		{	
			if(shotAccuracyTypes[i]!=null)
			{
				float dist = Vector3.Distance(shotAccuracyTypes[i].transform.position , Accuracy_Ball.position);
				if(dist<nearestDistance)
				{
					nearestDistance = dist;
					nearestIndex = i;
				}
			}
			
		}
		shotAccuracyType = (SHOT_ACCURACY)nearestIndex;
		shotAccuracyLabel = shotAccuracyTypes[nearestIndex].transform.name;
		
	}
	
	/// <summary>
	/// After 1.2 s the keeper's runFlag is always set. The bowler is sent after the ball only if
	/// fielding is off, the ball is not kinematic, and no keeper, out, throw or stump event has
	/// happened.
	/// </summary>
	IEnumerator ActivateBowlerAsFielder()
	{		
		yield return new WaitForSeconds(1.2f);
		WicketKeeper.SharedInstance.runFlag=true;
		if(!Fielder.fieldingActivated && !rigidbody.isKinematic 
			&& !isBallAtWicketKeeper && !BatsmanScript.SharedInstance.isBatsManOut && !isBallThrownAtWeeketKeeper && !ishitToStump)
		{					
		Fielder.MoveBowlerTowardBall = true;
		// Stopping by name matches the way AIRunDelay is started elsewhere, with a string.
		StopCoroutine("AIRunDelay");
		InGamecontroller.SharedInstance.AIRunDecision=false;				
		InGamecontroller.SharedInstance.use_Power_VampireBatsMan= false;
		}
		
	}	
	
	
	/// <summary>
	/// Prepares the ball for the next delivery. It clears the per-ball flags, makes the rigidbody
	/// kinematic, restores the lob speed, re-arms the lob with a zero startPos, and moves the ball
	/// to the bowler's release point when a bowler exists.
	/// </summary>
	public void resetBallVariables()
	{
		isBallThrownAtWeeketKeeper = false;
		isBallAtWicketKeeper=false;		
		isBallGrounded = false;
		throwBallOnStump = false;
		isWideBall  = false;
		ishitToStump = false;	
		isHitToBat = false;
		isHitToBody = false;
		startPos = Vector3.zero;
		transform.rigidbody.isKinematic=true;
		BallCursor.GetChild(0).renderer.enabled = true;
		speed = defaultSpeed;		
		Fielder.fieldingActivated  = false;
		
		Accuracy_Ball.position = new Vector3(Accuracy_Ball.position.x,Accuracy_Ball.position.y,-29.46f);
		shotAccuracyType = SHOT_ACCURACY.NONE;	
		shotAccuracyLabel = string.Empty;	
		batBodyConflict = false;
		
		if(BowlerScript.SharedInstance != null)
		transform.position = BowlerScript.SharedInstance.BallReleasePosition.position;
			
	}
	
	public void setRendererOff()
	{
		transform.renderer.enabled = false;
		ballShadow.renderer.enabled = false;
	}
	
	public void setRendererON()
	{
		transform.renderer.enabled = true;
		ballShadow.renderer.enabled = true;
	}
		
	/// <summary>
	/// A contact during the translate phase switches to launch, hides the cursor marker and counts
	/// one ball played. Any collision clears isInAccuracyZone.
	/// </summary>
	void OnCollisionEnter(Collision  collision)
	{		
		if(useTranslate==1)
		{
			useTranslate = 0;
			BallCursor.GetChild(0).renderer.enabled = false;
			BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed++;
		}
		isInAccuracyZone= false;		
		switch(collision.transform.tag)
		{
			case "Ground":  isBallGrounded = true;break;	
			case "Stumps":	// hit to stumps

			moveAccuracyBall = false;				
			// Only the first stump contact on a ball that the keeper is not handling sets a
			// decision.
			if(!isBallThrownAtWeeketKeeper && !ishitToStump && !isBallAtWicketKeeper)
			{
				throwBallOnStump = false;	
				transform.rigidbody.isKinematic =false;
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.STEADY);					
				// Out if the ball-mad-umpire power is on. Otherwise it is out only with no
				// bat-mad-umpire power, no stumping, no free hit and no no-ball. A free hit gets a
				// nod, and any other case is called a no-ball.
				if(InGamecontroller.SharedInstance.use_Power_BallMadUmpire || (!InGamecontroller.SharedInstance.use_Power_BatMadUmpire && WicketKeeper.SharedInstance._currentState!=WicketKeeper.SharedInstance.stumping  
					&& !InGamecontroller.SharedInstance.isFreeHit && !BallIndicatorScript.SharedInstance.isNoBall))
				{
					BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Bowled out";
					Umpire.SharedInstance.setUmpireDecisionAfter(UMPIRE_DECISION.OUT,1.2f);
					WicketKeeper.SharedInstance.setCurrentStateTo(WICKET_KEEPER_STATES.APPEAL);
				}
				else if(InGamecontroller.SharedInstance.isFreeHit)
				{
					Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_NOT_OUT);
					Umpire.SharedInstance.setUmpireDecisionAfter(UMPIRE_DECISION.NODDING,1.2f);
				}
				else
				{
					Umpire.SharedInstance.setUmpireDecisionAfter(UMPIRE_DECISION.NO_BALL,1.2f);
				}
				Fielder.fieldingActivated = false;
				ishitToStump = true;
				// Range(0,100) on ints yields 0..99, so <=60 picks BOWLED_3 with a 61% chance.
				// The other branch yields 0 either way.
				if(BowlerScript.SharedInstance.bowlerType==BOWLER_TYPE.SPIN_BOWLER)
					Stumps.SharedInstance.play(UnityEngine.Random.Range(0,100)<=60 ? STUMPS_ANIMATION.BOWLED_3 : STUMPS_ANIMATION.BOWLED_4);
				else
				Stumps.SharedInstance.play((STUMPS_ANIMATION)(UnityEngine.Random.Range(0,100)<=80?0:0));
				}
				// This is cleared on every stump contact, including repeat ones.
				Fielder.MoveBowlerTowardBall = false;
			
			break;
			
			case "BatsMan":		//hit to body
				moveAccuracyBall = false;
				// A body hit counts only while the ball is not being thrown to the keeper.
				if(!isBallThrownAtWeeketKeeper)
				{				
					InGamecontroller.SharedInstance.takeRunDecision = true;
					if(!InGamecontroller.SharedInstance.AIRunDecision)//if already delayed, no need of extra delay
					StartCoroutine("AIRunDelay");//wait for batsman/runner to cross - then only AI checks for run
					
					if(InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
					{
						setBallVelocitToZero();						
						// The power is 75 on ground index 1 or more and 65 otherwise, so with
						// bowlingSpeed 100 the force is 7500 or 6500. It is applied as
						// Acceleration, so mass is ignored.
						shotPowerPercent = PlayerPrefs.GetInt("GroundIndex") >= 1 ? 75:65;
						float shotForce = shotPowerPercent*bowlingSpeed;						
						if(BatsmanScript.SharedInstance._currentState==BatsmanScript.SharedInstance.idle)
						{	
							// A temporary object supplies a forward vector with a random yaw from
							// 110 to 249 degrees for an idle batsman. It is then destroyed.
							GameObject temp = new GameObject();
							temp.transform.rotation = Quaternion.Euler(0,UnityEngine.Random.Range(110,250),0);
							transform.rigidbody.AddForce(shotForce*temp.transform.forward,ForceMode.Acceleration);
							Destroy(temp);
						}
						else
							transform.rigidbody.AddForce(shotForce*BatsmanScript.SharedInstance.shotDirection,ForceMode.Acceleration);
					}
					isHitToBody = true;					
					BatsmanScript.SharedInstance.isEnableSwipeHandler = false;					
					StartCoroutine(ActivateBowlerAsFielder());					
				}
			break;
			
		}		
	}
	
	/// <summary>
	/// Once the batsman is out, every trigger is ignored.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(BatsmanScript.SharedInstance!=null)
		{
		if(BatsmanScript.SharedInstance.isBatsManOut)
			return;
		}
		switch(other.tag)
		{			
			case "Bat": // hit to bat
			MySound.playSound(SOUND_CLIP.BALL_HIT,transform,false);		
			moveAccuracyBall = false;			
			isBallGrounded = false;			
			BatsmanScript.SharedInstance.setShotSpeed = false;
			// Shot force is applied only on the first bat contact; later contacts still set the
			// flags. Spring bat is checked first, so it wins if both powers are on. Example:
			// spring bat on ground 0 gives 45 × bowlingSpeed.
			if(!isHitToBat)
			{
				setBallVelocitToZero();
				if(InGamecontroller.SharedInstance.use_Power_SpringBat)
				{
					shotPowerPercent = PlayerPrefs.GetInt("GroundIndex") >= 1 ? 58:45;
				}
				else if(InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
				{
					shotPowerPercent = PlayerPrefs.GetInt("GroundIndex") >= 1 ? 75:65;
				}
				else
				{
					shotPowerPercent = 40;
				}
				float shotForce = shotPowerPercent*bowlingSpeed;				
				transform.rigidbody.AddForce(shotForce*BatsmanScript.SharedInstance.shotDirection,ForceMode.Acceleration);
			}
			InGamecontroller.SharedInstance.takeRunDecision= true;		
			isHitToBat = true;			
			isHitToBody = false;
			WicketKeeper.SharedInstance.runFlag = true;
			StartCoroutine(ActivateBowlerAsFielder());			
			break;			
			
			// Any collision clears this flag again in OnCollisionEnter.
			case "Ball_Cursor":	//in accuracy zone
			isInAccuracyZone= true;				
			break;
			
			case "AccuracyZone":	//in accuracy zone
			isInAccuracyZone= true;				
			break;
			
			// Only a thrown ball becomes held here. The move to BOWLER_RETURN_BACK waits 1.4 s and
			// the checks in setInGameState.
			case "WK_catchPos":
			moveAccuracyBall = false;
			if(isBallThrownAtWeeketKeeper)
			{				
				transform.rigidbody.isKinematic =true;
				isBallAtWicketKeeper = true;
				isBallThrownAtWeeketKeeper=false;				
			}	
			InGamecontroller.SharedInstance.takeRunDecision=false;
			StartCoroutine(setInGameState(1.4f,INGAME_STATES.BOWLER_RETURN_BACK)); 
			break;
			
			// A ball that was not thrown stops against the keeper's body and counts as at the
			// keeper.
			case "Wk_Body":	
			moveAccuracyBall = false;
			StopCoroutine("AIRunDelay");	
			InGamecontroller.SharedInstance.AIRunDecision=false;
			if(!isBallThrownAtWeeketKeeper)
			{
				setBallVelocitToZero();
				transform.rigidbody.isKinematic=true;
				isBallAtWicketKeeper = true;				
				StartCoroutine(setInGameState(1.4f,INGAME_STATES.BOWLER_RETURN_BACK)); 
			}			
			break;
			
			case "StadiumBoundary":
			InGamecontroller.SharedInstance.AIRunDecision=false;
			// Scores once per flight; the launch step clears isHitToBoundaryLine. A ball that
			// grounded earlier (with no bat-mad-umpire power), or any ball under the
			// ball-mad-umpire power, gives a four. Anything else gives a six.
			if(!isHitToBoundaryLine)
			{
				if((!InGamecontroller.SharedInstance.use_Power_BatMadUmpire && isBallGrounded) || InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
				{  
					Effects.SharedInstance.DisplayEffectAfter(EFFECTS.EFFECT_4_RUNS,0.4f);
					// The four handler decides on its first call. The six handler instead polls
					// every 0.1 s until the ball is grounded.
					InvokeRepeating("waitForBallToGround_Four",0.4f,0.1f);		
					
				}					
				else
				{
					Effects.SharedInstance.DisplayEffectAfter(EFFECTS.EFFECT_6_RUNS,0.2f);					
					InvokeRepeating("waitForBallToGround_Six",0.1f,0.1f);					
				}
			}
			isHitToBoundaryLine = true;
			break;
			
			
			
			// Inside the dead zone fielding is switched off; leaving it switches fielding back on
			// in OnTriggerExit.
			case "Fielder_DeadZone":
			Fielder.fieldingActivated = false;	
			InGamecontroller.SharedInstance.AIRunDecision=false;			
			break;
			
			// The side flags change only for a ball thrown to the keeper.
			case "WK_RightSide":			
			if(isBallThrownAtWeeketKeeper)
			WicketKeeper.SharedInstance.stumpRightSide = true;			
			break;
			
			case "WK_LeftSide":			
			if(isBallThrownAtWeeketKeeper)
			WicketKeeper.SharedInstance.stumpRightSide = false;			
			break;
			
			case "NearPointToBall":
			break;	
			case "Wide":
			// For a right-handed batsman a wide needs x of at least 1 and at or beyond the
			// batsman's x. The left-handed check mirrors this.
			if(BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.RH_BATSMAN)
			{
				if(transform.position.x>= 1f)
				if(transform.position.x >= BatsmanScript.SharedInstance.transform.position.x)
				{				
					
					if(!BallIndicatorScript.SharedInstance.isNoBall && !ishitToStump && !isHitToBat && !isHitToBody && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire && !isBallThrownAtWeeketKeeper && !isBallAtWicketKeeper)
					Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.WIDE);
				}
			}
			if(BatsmanScript.SharedInstance.batsManType==BATSMAN_TYPE.LH_BATSMAN )
			{
				if(transform.position.x <= -1f)
				if(transform.position.x <= -BatsmanScript.SharedInstance.transform.position.x )
				{					
					if(!BallIndicatorScript.SharedInstance.isNoBall && !ishitToStump && !isHitToBat && !isHitToBody  && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire && !isBallThrownAtWeeketKeeper && !isBallAtWicketKeeper)
					Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.WIDE);
				}
			}
			break;
		}
	}
	/// <summary>
	/// Repeats until the ball touches ground. On a no-ball it flags the six and calls a no-ball.
	/// Then it stops the ball, respawns the fielders and cancels its own repeats.
	/// </summary>
	void waitForBallToGround_Six()
	{		
		if(isBallGrounded)
		{
			if(BallIndicatorScript.SharedInstance.isNoBall)
			{
				Umpire.SharedInstance.showSixDecision = true;
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
			}
			else
			{
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.SIX);
			}
			setBallVelocitToZero();
			InGamecontroller.SharedInstance.spawnFielders();
			this.CancelInvoke("waitForBallToGround_Six");
		}
	}
	
	/// <summary>
	/// Unlike the six check, this one does not wait for grounding; it decides and cancels on its
	/// first call.
	/// </summary>
	void waitForBallToGround_Four()
	{		
		if(BallIndicatorScript.SharedInstance.isNoBall)
		{
			Umpire.SharedInstance.showFourDecision = true;
			Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
		}
		else
		{
			Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.FOUR);
		}
		setBallVelocitToZero();		
		InGamecontroller.SharedInstance.spawnFielders();
		this.CancelInvoke("waitForBallToGround_Four");
	}
	
	 /// <summary>
	 /// After 0.8 s the controller may take its automatic run decision.
	 /// </summary>
	 IEnumerator AIRunDelay()
	{		
		yield return new WaitForSeconds(0.8f);		
		InGamecontroller.SharedInstance.AIRunDecision = true;
	}
	
	void OnTriggerExit(Collider other)
	{		
		switch(other.tag)
		{
			case "Fielder_DeadZone":		
			// Fielding turns on only in READY_TO_PLAY, and FixedUpdate then calls
			// ActivateNearFielder on every step.
			if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY)
			{
				if(!isBallAtWicketKeeper && !isBallThrownAtWeeketKeeper)
				{
					CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SMOOTH_LOOK_AT_BALL);
					if(!InGamecontroller.SharedInstance.AIRunDecision)//already coroutine called, dont call again - creates multiple occurances of coroutine
					StartCoroutine("AIRunDelay");
				}
				Fielder.fieldingActivated = true;		
			}		
			break;
			
		}
	}
	
	/// <summary>
	/// After the delay the state changes only if the game is still READY_TO_PLAY, the batsman is
	/// inside the crease, the keeper is not stumping and no throw at the stumps is pending. A
	/// no-ball shows the free-hit effect instead of changing state.
	/// </summary>
	IEnumerator setInGameState(float sec,INGAME_STATES state)
	{		
		yield return new WaitForSeconds(sec);		
		if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY && InGamecontroller.SharedInstance.currentState != INGAME_STATES.UMPIRE_DECISION && BatsmanScript.SharedInstance.insideCrease 
			&& WicketKeeper.SharedInstance._currentState!=WicketKeeper.SharedInstance.stumping && !throwBallOnStump)
		{			
			if(BallIndicatorScript.SharedInstance.isNoBall)
			{				
				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
			}
			else
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(state);
		}
	}

	/// <summary>
	/// A kinematic ball is left as it is.
	/// </summary>
	public void setBallVelocitToZero()
	{
		if(!transform.rigidbody.isKinematic)
			transform.rigidbody.velocity = Vector3.zero;
	}

  /// <summary>
  /// lerpPos grows by deltaTime × speed and is held within 0..1. The height added over the straight
  /// line is trajectoryHeight × sin(π·lerpPos), which is zero at both ends. Example: speed 1 and
  /// height 10 put the ball a quarter of the way after 0.25 s, about 7.07 above the line. The
  /// target is read on every call, so the arc follows moving gloves.
  /// </summary>
  public  void  LobTrajectory(Transform objectTrans, Transform target) {
		
    if (startPos == Vector3.zero) {
        startPos = objectTrans.position;
        lerpPos = 0.0f;
    }
    
    lerpPos = Mathf.Clamp((lerpPos+(Time.deltaTime*speed)), 0, 1);
    objectTrans.position = (Vector3.Lerp (startPos, target.position, lerpPos) );
    objectTrans.position = new Vector3( objectTrans.position.x,
                      objectTrans.position.y+(this.trajectoryHeight*Mathf.Sin(lerpPos*Mathf.PI)), 
                      objectTrans.position.z);
  }
  
  /// <summary>
  /// resetBallVariables restores the new speed to its default; trajectoryHeight is never restored.
  /// </summary>
  public void setNearLobTrajectoryVariables(float Speed,float TrajectoryHeight)
  {
  	speed= Speed;
  	trajectoryHeight = TrajectoryHeight;
  }
	
}
