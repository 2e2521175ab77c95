/*
 * Drives one fielder through a state machine: setCurrentStateTo stores the state, installs its
 * per-frame routine, sets the animation speed and cross-fades to the matching clip, and Update
 * runs that routine only while GameStates.currentState is INGAME. An idle regular fielder faces
 * the ball once fieldingActivated is set and starts running toward it under an angle test. On
 * contact, the trigger handler stops the ball and picks a throw or a catch by the ball's height;
 * catches lead through an appeal that sets the umpire's decision. A fielder with Bowler assigned
 * stands in for the bowler and runs only when MoveBowlerTowardBall is set. The static flags are
 * shared by all fielders.
 */
using UnityEngine;

public class Fielder : MonoBehaviour {
	
	/// <summary>
	/// The setting the currentState to Normal State
	/// </summary>
	public FIELDER_STATES currentState;
	
	/// <summary>
	/// declaring the deligate CurrentState
	/// </summary>
	public delegate void CurrentState();
	public CurrentState _currentState;
	
	/// <summary>
	/// Animation
	/// </summary>
	public AnimationClip[] animationClip;
	Animation animaton;
	public float animationSpeed;
	public float idleAnimationSpeed;
	public float moveAnimationspeed;
	public float throwAnimationSpeed;
	public float walkAnimationSpeed;
	
	public float walkMovespeed;
	
	public Vector3 IdlePosition = Vector3.zero;
	public bool ballIsInView;
	public Transform Bowler;
	
	public bool activate;
	public static bool MoveBowlerTowardBall;
	public Transform Swipe;
	public Transform NearPointToBall;
	public  Transform   Ball;
	public float RunSpeeed;
	
	public bool ballIsFront;
	public bool NearHighAccuracy;
	float lerpPos;
	public Transform ballPosition;
	public Vector3 relativePosition;
	public static bool ballPick;
	public bool followBall;
	
	public static  bool  fieldingActivated = false;
	/// <summary>
	/// Starting all neccessary variables
	/// </summary>
	public void StartFielder()
	{
		
		if(Bowler != null)
		{
			IdlePosition = Bowler.position;
			
		}
		
		
		if(animaton == null)
			animaton = gameObject.animation;
		
		// The first start records the current position as home; later starts move the fielder back
		// to it.
		if(IdlePosition == Vector3.zero)
		{
			IdlePosition = transform.position;
		}
		else
		{
			transform.position = IdlePosition;
		}
		
		
		spawnFielder();
		setCurrentStateTo(FIELDER_STATES.IDLE);
		ballPick=false;
		activate=false;
		ballIsFront=false;
		
		transform.GetComponent<CharacterController>().enabled=true;
		
		
	}
	
	/// <summary>
	/// updates Current State
	/// </summary>
	void Update () {
		if(_currentState != null && GameStates.currentState == GAME_STATE.INGAME)
			_currentState();
	}
	
	// setCurrentState
	public void setCurrentStateTo(FIELDER_STATES state)
	{
		currentState = state;
		
		switch(currentState)
		{
		case FIELDER_STATES.IDLE:
			_currentState = new CurrentState(idle);
			animationSpeed = idleAnimationSpeed;
			ballPosition.renderer.enabled=false;
			followBall=false;
			break;
			
		case FIELDER_STATES.MOVE_TOWARDS_BALL:
			transform.LookAt(Ball);
			transform.eulerAngles=new Vector3(0, transform.eulerAngles.y , transform.eulerAngles.z);
			_currentState = new CurrentState(moveTowardsBall);
			animationSpeed = moveAnimationspeed;
			ballIsInView = true;
			// Random.Range with integer bounds excludes the top, so the speed is 40 to 54; the
			// vampire batsman power slows every chasing fielder to 25.
			RunSpeeed = (InGamecontroller.SharedInstance.use_Power_VampireBatsMan)?25 :Random.Range(40 , 55);
			break;
			
		case FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER:
			animationSpeed = throwAnimationSpeed;
			_currentState = new CurrentState(PickAndThrowBallTowardsWicketKeeper);
			WicketKeeper.SharedInstance.fielder = transform;
			activate=false;
			
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SMOOTH_FOLLOW_BALL);
			
			break;
			
		case FIELDER_STATES.WALK:
			_currentState = new CurrentState(walk);
			animationSpeed = walkAnimationSpeed;
			break;
			
		case FIELDER_STATES.CATCH_MID:			
		case FIELDER_STATES.CATCH_JUMP:	
		case FIELDER_STATES.CATCH_BOWLER:
			_currentState = new CurrentState(catched);
			animationSpeed = 1.5f;		
			// The jumping catch leaves the held ball hidden; the other two catches show it in the
			// hand at once.
			if(currentState != FIELDER_STATES.CATCH_JUMP)			
				ballPosition.renderer.enabled = true;			
			transform.LookAt(BatsmanScript.SharedInstance.transform);
			BallScript.SharedInstance.setBallVelocitToZero();
			break;
			
		case FIELDER_STATES.APPEAL:
			_currentState = new CurrentState(appeal);
			animationSpeed = 1.5f;	
			transform.LookAt(Umpire.SharedInstance.transform);
			
			InvokeRepeating("EffectDelayWait",0,0.1f);
			
			break;
			
		case FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER_NEAR:
			animationSpeed = throwAnimationSpeed;
			_currentState = new CurrentState(PickAndThrowBallTowardsWicketKeeper);
			WicketKeeper.SharedInstance.fielder = transform;
			
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SMOOTH_FOLLOW_BALL);	
			activate=false;
			
			break;
		}
		
		// Clips are looked up by the numeric state value, so animationClip must list them in
		// FIELDER_STATES order; an index past its end throws.
		animaton[animationClip[(int)state].name].speed = animationSpeed;
		animaton.CrossFade(animationClip[(int)state].name);
	}
	
	
	/// <summary>
	/// reseting variables
	/// </summary>
	void spawnFielder()
	{
		transform.position = IdlePosition;
		ballPick=false;
		ballIsInView=false;
		activate=false;
		fieldingActivated = false;
		followBall = false;
		NearPointToBall.parent=null;
		NearPointToBall.position=this.transform.position;
		MoveBowlerTowardBall = false;
		NearHighAccuracy = false;
		
		
		if(Bowler != null)
		{
			Bowler.gameObject.SetActive(true);
			transform.gameObject.SetActive(false);
		}
		
		ballPosition.renderer.enabled=false;
		
		transform.LookAt(BatsmanScript.SharedInstance.transform);
	}
	
	
	/// <summary>
	/// IDLE STATE of FIELDER
	/// </summary>
	void idle(){
		
		if(!fieldingActivated)
		{
			transform.LookAt(BatsmanScript.SharedInstance.transform);
		}
		else
		{
			transform.LookAt(Ball.transform);
			transform.eulerAngles=new Vector3(0, transform.eulerAngles.y , transform.eulerAngles.z);
		}
		
		
		relativePosition = transform.InverseTransformPoint(Ball.transform.position);
		
		// Only a regular fielder reacts here, and only while nobody has the ball and the ball is
		// no more than 30 units above it in its own space.
		if(fieldingActivated && !ballPick && Bowler==null && relativePosition.y <=30)
		{
			Vector3 targetDir = new Vector3(Swipe.position.x, 0, Swipe.position.z) - new Vector3(Ball.position.x, 0, Ball.position.z);
			
			// The run starts when the line from the ball back toward Swipe lies within 22 degrees
			// of the fielder's facing; once activate is set the angle test is skipped.
			if(Vector3.Angle(targetDir, transform.forward) < 22 || activate)
			{		
				targetDir = new Vector3(Ball.position.x, 0, Ball.position.z ) - new Vector3(Swipe.position.x, 0, Swipe.position.z);
				targetDir.Normalize();		
				// The intercept point lies beyond the ball along the Swipe-to-ball line, at the
				// fielder's distance divided by 1.4: a fielder 14 units from the ball aims 10
				// units past it.
				NearPointToBall.position = new Vector3(Ball.position.x, 0, Ball.position.z ) + targetDir * (Vector3.Distance(new Vector3(Ball.position.x, 0, Ball.position.z), transform.position) / 1.4f);
				NearPointToBall.LookAt(Ball.transform);
				activate=true;
				
				setFielderDifficultyModeAccuracy();
				setCurrentStateTo(FIELDER_STATES.MOVE_TOWARDS_BALL);
				
				
			}
		}
		else if(MoveBowlerTowardBall && Bowler != null)
		{
			followBall=true;
			setCurrentStateTo(FIELDER_STATES.MOVE_TOWARDS_BALL);
		}
		
	}
	
	/// <summary>
	/// Rolls whether the fielder heads for the intercept point rather than chasing the ball. When
	/// the player is not batting the chance is 80, 90 or 90 percent for difficulty 0, 1 or 2; when
	/// the player bats it is 10, 40 or 80 percent. Any other stored index keeps the previous value.
	/// </summary>
	void setFielderDifficultyModeAccuracy()
	{
		if(!InGamecontroller.SharedInstance.isPlayerBatting)
		{
			switch(PlayerPrefs.GetInt("DifficultyIndex"))
			{
			case 0:
				NearHighAccuracy=Random.Range(0, 100) < 80;
				break;
			case 1:
				NearHighAccuracy=Random.Range(0, 100) < 90;
				break;
			case 2:
				NearHighAccuracy=Random.Range(0, 100) < 90;
				break;
			}
		}
		else
		{
			switch(PlayerPrefs.GetInt("DifficultyIndex"))
			{
			case 0:
				NearHighAccuracy=Random.Range(0, 100) < 10;
				break;
			case 1:
				NearHighAccuracy=Random.Range(0, 100) < 40;
				break;
			case 2:
				NearHighAccuracy=Random.Range(0, 100) < 80;
				break;
			}
		}
		
		followBall = !NearHighAccuracy;
		
	}
	
	/// <summary>
	/// Fielder catches ball and appeal
	/// </summary>
	void catched(){
		if(!animaton.isPlaying)
		{
			setCurrentStateTo(FIELDER_STATES.APPEAL);
		}
	}
	
	void appeal(){
		if(!animaton.isPlaying)
		{
			setCurrentStateTo(FIELDER_STATES.IDLE);
			
			
			
			// Not out when the ball missed the bat or it is a free hit, unless
			// use_Power_BallMadUmpire is on; use_Power_BatMadUmpire always gives not out.
			// Otherwise it is out unless a no ball was called, and use_Power_BallMadUmpire gives
			// out regardless.
			if(((!BallScript.SharedInstance.isHitToBat || InGamecontroller.SharedInstance.isFreeHit) && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire) || InGamecontroller.SharedInstance.use_Power_BatMadUmpire)
			{					
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NODDING);
			}				
			else if((!InGamecontroller.SharedInstance.use_Power_BatMadUmpire && !BallIndicatorScript.SharedInstance.isNoBall) ||  InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
			{
				BatsmanScript.SharedInstance.BatsmanObject.outStatus="Caught out";
				// Runs already taken on this ball are taken off both the team and the batsman
				// totals when the catch stands.
				InGamecontroller.SharedInstance. CurrentMatchRuns-=BatsmanScript.SharedInstance.RunningRuns;
				BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns-=BatsmanScript.SharedInstance.RunningRuns;
				BatsmanScript.SharedInstance.isBatsManOut=true;
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.OUT);
			}
			else
			{
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
			}
		}
	}
	
	void EffectDelayWait(){
		
		// The effect waits until 31.9 percent of the appeal clip and follows the same three-way
		// decision as appeal, so the effect shown matches the umpire's call.
		if(animaton[animationClip[(int)currentState].name].normalizedTime >= 0.319F )
		{
			if(((!BallScript.SharedInstance.isHitToBat || InGamecontroller.SharedInstance.isFreeHit) && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire) || InGamecontroller.SharedInstance.use_Power_BatMadUmpire)
			{					
				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_NOT_OUT);
			}				
			else if((!InGamecontroller.SharedInstance.use_Power_BatMadUmpire  && !BallIndicatorScript.SharedInstance.isNoBall ) ||  InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
			{
				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_OUT);		
			}
			else 
			{
				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
			}
			
			CancelInvoke("EffectDelayWait");
		} 
		
	}
	
	
	
	void walk()
	{
		
		transform.LookAt(Ball);
		
		transform.eulerAngles=new Vector3(0, transform.eulerAngles.y , transform.eulerAngles.z);
		
		transform.position = Vector3.MoveTowards(transform.position, new Vector3(Ball.position.x , 0 ,Ball.position.z ) , walkMovespeed * Time.deltaTime); 
	}
	
	Vector3 startPos = Vector3.zero;	
	public float trajectoryHeight = 10f;
	float speed = .2f;
	/// <summary>
	/// Lobs the trajectory.
	/// </summary>
	/// <param name='objectTrans'>
	/// Object trans.
	/// </param>
	/// <param name='target'>
	/// Target.
	/// </param>
	public void LobTrajectory (Transform  objectTrans , Transform target)
	{
		// A zero startPos means no lob is under way, so the object's current position becomes the
		// start.
		if(startPos == Vector3.zero)  
		{	
			startPos = objectTrans.position;			
			lerpPos = 0;
		}
		
		// At speed 0.2 the lob takes about 5 seconds to arrive; startPos is cleared on arrival, so
		// the next lob starts from where the object then stands.
		lerpPos = Mathf.Clamp(lerpPos + Time.deltaTime * speed, 0 , 1);
		
		objectTrans.position = Vector3.Lerp(startPos, target.position , lerpPos );	
		objectTrans.position = new Vector3(objectTrans.position.x , 0  , objectTrans.position.z);
		if(lerpPos == 1)
			startPos = Vector3.zero;
		
	}
	
	void moveTowardsBall(){
		
		if(!ballPick)
		{
			if((!MoveBowlerTowardBall && Bowler == null &&  activate && fieldingActivated) || (MoveBowlerTowardBall && Bowler != null && !fieldingActivated))
			{
				if(!followBall)
				{
					Vector3 targetDir =  new Vector3(Ball.position.x , 0 , Ball.position.z) - new Vector3(Swipe.position.x , 0 , Swipe.position.z);
					
					targetDir.Normalize();		
					NearPointToBall.position = new Vector3(Ball.position.x, 0, Ball.position.z ) + targetDir * (Vector3.Distance(new Vector3(Ball.position.x , 0 , Ball.position.z), transform.position)  / 1.4f);
					
					transform.LookAt(Ball);
					transform.eulerAngles=new Vector3(0, transform.eulerAngles.y , transform.eulerAngles.z);
					
					transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(NearPointToBall.position.x ,  0  , NearPointToBall.position.z), RunSpeeed * Time.deltaTime); 			
				}
				else
				{
					transform.LookAt(Ball);
					transform.eulerAngles=new Vector3(0, transform.eulerAngles.y , transform.eulerAngles.z);
					
					transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(Ball.position.x ,  0  , Ball.position.z), RunSpeeed * Time.deltaTime); 		
				}	
			}
			else
			{
				setCurrentStateTo(FIELDER_STATES.IDLE);
			}
		}
		else
		{
			setCurrentStateTo(FIELDER_STATES.IDLE);
		}
	}
	
	
	
	
	void PickAndThrowBallTowardsWicketKeeper()
	{
		MoveBowlerTowardBall = false;
		transform.LookAt(WicketKeeper.SharedInstance.transform);

		// From 36.3 percent of the throw clip the held ball is shown; the first frame at or past
		// 60.8 percent moves the real ball to the hand point, marks it thrown and makes it
		// visible, and the thrown flag keeps this from repeating.
		if(!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && animaton[animationClip[(int)currentState].name].normalizedTime >= 0.608F)
		{
			ballPosition.renderer.enabled=false;
			Ball.position= ballPosition.position;
			transform.LookAt(WicketKeeper.SharedInstance.transform);
			BallScript.SharedInstance.isBallThrownAtWeeketKeeper = true;
			WicketKeeper.SharedInstance.fielder = transform;
			BallScript.SharedInstance.setRendererON();
		}
		else if(animaton[animationClip[(int)currentState].name].normalizedTime >= 0.363f)
		{
			ballPosition.renderer.enabled=true;
		}
		
		
		if(!animaton.isPlaying)
		{
			setCurrentStateTo(FIELDER_STATES.IDLE);
		}
		
		
	}
	
	
	public void OnTriggerEnter(Collider other)
	{
		
		// Contacts are ignored once the batsman is out, the ball has been thrown back or picked by
		// any fielder, or while the vampire batsman power is on.
		if((BatsmanScript.SharedInstance != null && BatsmanScript.SharedInstance.isBatsManOut) ||(BallScript.SharedInstance != null && BallScript.SharedInstance.isBallThrownAtWeeketKeeper || ballPick || InGamecontroller.SharedInstance.use_Power_VampireBatsMan))
			return;
		
		if(other.tag == "Ball" && !BallScript.SharedInstance.isHitToBoundaryLine)
		{
			
			InGamecontroller.SharedInstance.AIRunDecision=false;
			BallScript.SharedInstance.setRendererOff();
			BallScript.SharedInstance.setBallVelocitToZero();			
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.STEADY);
			ballPick = true;
			
			
			relativePosition = transform.InverseTransformPoint(Ball.transform.position);
			
			
			// The ball's height in the fielder's space picks the action: below 3, or grounded, it
			// is picked up and thrown; 5 to 9 gives a bowler catch; other heights up to 13, such
			// as 4, give a mid catch; up to 25 a jumping catch. Above 25 the ball is still stopped
			// and marked picked, but no state changes.
			if((relativePosition.y < 3  || BallScript.SharedInstance.isBallGrounded))
			{
				
				// Within 120 units of the wicketkeeper the near throw state is used, with its own
				// lob settings.
				if(Vector3.Distance(Ball.transform.position, WicketKeeper.SharedInstance.transform.position) <= 120){
					BallScript.SharedInstance.setNearLobTrajectoryVariables(1.8f,3);
					setCurrentStateTo(FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER_NEAR);
				}else{
					BallScript.SharedInstance.setNearLobTrajectoryVariables(1f,8);
					setCurrentStateTo(FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER);
				}
				
			}
			
			else if( relativePosition.y >= 5 && relativePosition.y <= 9)
			{
				setCurrentStateTo(FIELDER_STATES.CATCH_BOWLER);
			}
			
			else if(relativePosition.y <= 13)
			{
				
				setCurrentStateTo(FIELDER_STATES.CATCH_MID);
			}
			
			else if(relativePosition.y <= 25)
			{
				
				setCurrentStateTo(FIELDER_STATES.CATCH_JUMP);
			}
			
			
			
		}
		else if(other.tag == "StadiumBoundary")
		{
			setCurrentStateTo(FIELDER_STATES.IDLE);
			activate=false;
		}
		
		
		
	}
	
	
	void OnCollisionEnter(Collision collision) {		
		if(collision.transform.tag == "StadiumBoundary")
		{
			setCurrentStateTo(FIELDER_STATES.IDLE);
			activate=false;
		}		
	}
	
}
