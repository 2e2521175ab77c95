/*
 * Controls the match cameras as a state machine: setCurrentCameraTypeTo switches which Camera
 * components are enabled, positions or animates them, and stores a per-frame handler that
 * LateUpdate runs after other scripts have moved things that frame. Most handlers are empty and
 * leave the work to an animation or a fixed pose; the active ones aim at or trail the ball, found
 * by its Ball tag and cached. The ground-view handler hands control back to InGamecontroller when
 * its animation ends. Start collects the tagged stadium cameras and records the exit camera's
 * starting pose for later states.
 */
using UnityEngine;
using System.Collections;

public class CameraManager : MonoBehaviour {
	
	//Camera Types
	public CAMERA_TYPES cameraType;
	/// <summary>
	/// Null means no per-frame camera work; each camera type sets its own.
	/// </summary>
	public CurrentState _currentState;
	
	//Stadium Cameras
	public GameObject[] Cameras;
	
	//Pitch view position and angles
	public Vector3 PitchCameraPosition;
	public Vector3 PitchCameraAngles;

	//Exit Ground camera position and angles
	public Vector3 ExitCameraPosition;
	public Vector3 ExitCameraAngles;
	
	/// <summary>
	/// Separate cameras toggled by enabled; DisabledAllCameras covers all but FieldViewCamera and
	/// BatsManRunningCamera, so several cases turn those two off themselves.
	/// </summary>
	public Camera EntireGroundViewCamera;
	public Camera UmpireDecisionCamera;
	public Camera WK_RH_StumpingCamera;
	public Camera WK_LH_StumpingCamera;

	public Camera DissapointCamera;
	public Camera ExitCamera;
	public Camera BatsmanEnteringCamera;
	public Camera CheerGirlsCamera;
	public Camera TossCamera;
	public Camera FieldViewCamera;
	public Camera BatsManRunningCamera;
	public Camera BowlerReturnBackCamera;
	public Camera ShotAccuracyCamera;
	
	public AnimationClip fasterClip;
	public AnimationClip spinnerClip;
	public Transform target;
	public float rotationDamping;

	public float damping = 6.0f;
	public float distance = 6.0f;
	public float height = 8.0f;
	public float heightDamping = 5.0f;
	public float distanceDamping = 1.5f;

	float oldDistance;
	/// <summary>
	/// Distance SmoothFollowBall eases toward; reset to distance on entering that mode.
	/// </summary>
	public float currentDistance;

	private Transform Ball;

	public delegate void CurrentState ();
	static CameraManager _instance = null;

	public static CameraManager SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(CameraManager)) as CameraManager;
			}
			return _instance;
		}		
	}
	
	// Use this for initialization
	void Start () {
		// Stadium cameras are found by tag once here; GetNearestStadiumCamera chooses among them.
		Cameras = GameObject.FindGameObjectsWithTag("StadiumCamera");
		ExitCameraPosition = ExitCamera.transform.position;
		// Saved so EXIT_GROUND_CAMERA can restore this pose even after the camera has been
		// parented to the batsman.
		ExitCameraAngles = ExitCamera.transform.eulerAngles;
	}
	
	/// <summary>
	/// LateUpdate lets camera moves use this frame's final ball and player positions.
	/// </summary>
	void LateUpdate()
	{
		if(_currentState != null){
			_currentState();
		}
	}

	public Vector3 exitAngle;
	public float exitHeight;
	public float exitDistance;

	/// <summary>
	/// Switches after a delay through a coroutine; a later direct switch does not cancel it.
	/// </summary>
	public void setCurrentCameraTypeAfter(float sec,CAMERA_TYPES type){
		StartCoroutine(wait(sec,type));
	}
	
	IEnumerator wait(float sec,CAMERA_TYPES type) {
		yield return new WaitForSeconds (sec);
		setCurrentCameraTypeTo(type);
	}
	
	//to set camera type
	public void setCurrentCameraTypeTo(CAMERA_TYPES type)
	{
		cameraType = type;
		switch(cameraType)
		{	
		case CAMERA_TYPES.SHOW_ENTIRE_GROUND_VIEW :
			_currentState = showEntireGroundView;
			DisabledAllCameras ();
			EntireGroundViewCamera.enabled = true;
			// Plays the clip named from the ground picked by the saved GroundIndex plus
			// _GroundView; showEntireGroundView waits for it to end.
			EntireGroundViewCamera.animation.Play(EntireGroundViewCamera.animation[GameManager.SharedInstance.GROUND[PlayerPrefs.GetInt("GroundIndex")]+"_GroundView"].name);
			BatsManRunningCamera.enabled = false;
			break;
		case CAMERA_TYPES.TOSS_CAMERA:
			_currentState = null;
			DisabledAllCameras ();
			transform.camera.enabled = false;
			TossCamera.enabled = true;
			break;
		case CAMERA_TYPES.BOWLER_RETURN_BACK:
			_currentState = bowlerReturnBack;
			DisabledAllCameras ();
			BowlerReturnBackCamera.enabled = true;
			BowlerReturnBackCamera.animation.Play();
			break;
		case CAMERA_TYPES.SHOW_PITCH :
			_currentState = showPitch;
			transform.position = PitchCameraPosition;
			transform.eulerAngles = PitchCameraAngles;
			DisabledAllCameras ();
			transform.camera.enabled = true;
			// Field of view goes through Camera.main, the MainCamera-tagged camera: 18 degrees
			// here and for JUST_LOOK_AT_BALL, 30 for the ball-following views.
			Camera.main.fieldOfView = 18;
			FieldViewCamera.enabled = true;
			BatsManRunningCamera.enabled = false;
			break;
		case CAMERA_TYPES.FOLLOW_BOWLER :
			_currentState = null;
			_currentState = followBowler;
            // Picks the run-up clip by bowler type and plays it on this object's own Animation;
            // followBowler is empty, so the clip alone moves the camera, and other cameras are
            // left as they are.
            animation.clip = BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER ? spinnerClip : fasterClip;
			animation.Play();
			break;
		case CAMERA_TYPES.SMOOTH_LOOK_AT_BALL :
			transform.camera.enabled = true;
			Camera.main.fieldOfView = 30;
			_currentState = smoothLookAtBall;
			target = getBallTransform();
			break;
		case CAMERA_TYPES.JUST_LOOK_AT_BALL :
			_currentState = justLookAtBall;
			target = getBallTransform();
			transform.camera.enabled = true;
			Camera.main.fieldOfView = 18;
			break;
		case CAMERA_TYPES.SMOOTH_FOLLOW_BALL :
			_currentState = SmoothFollowBall;
			target = getBallTransform();
			currentDistance = distance;
			oldDistance = distance;
			transform.camera.enabled = true;
			Camera.main.fieldOfView = 30;
			break;
		case CAMERA_TYPES.SWITCH_TO_NEAREST_STADIUM_CAMERA :
			// Ignored while STEADY, so the camera holds until another type is set.
			if(_currentState == steady) {
				return;
			}
			transform.camera.enabled = true;
			Camera.main.fieldOfView = 30;
			// Jumps to the nearest stadium camera's position, then recurses to keep aiming at the
			// ball from there.
			transform.position = GetNearestStadiumCamera().position;				
			setCurrentCameraTypeTo(CAMERA_TYPES.JUST_LOOK_AT_BALL);
			break;
		case CAMERA_TYPES.SHOW_UMPIRE_DECISION:
			_currentState = null;
			transform.camera.enabled = false;
			UmpireDecisionCamera.enabled = true;
			FieldViewCamera.enabled = false;
			BatsManRunningCamera.enabled = false;
			break;
		case CAMERA_TYPES.STEADY :
			_currentState = steady;
			break;
		case CAMERA_TYPES.WK_STUMPING_CAMERA :
			_currentState = stumpingCamera;
			DisabledAllCameras ();
			if(WicketKeeper.SharedInstance.stumpRightSide){
				WK_RH_StumpingCamera.enabled = true;
			}else{
				WK_LH_StumpingCamera.enabled = true;
			}
			break;
		case CAMERA_TYPES.DISSAPOINTMENT_Camera:
			_currentState = dissappointment;
			transform.camera.enabled = false;
			DissapointCamera.enabled = true;
			FieldViewCamera.enabled = false;
			BatsManRunningCamera.enabled = false;
			break;
		case CAMERA_TYPES.EXIT_GROUND_CAMERA :
			_currentState = exitGroundCamera;
			DisabledAllCameras();
			transform.camera.enabled = false;
			// Unparents before restoring the saved world pose, then parents to the batsman so the
			// camera keeps that offset as the batsman moves.
			ExitCamera.transform.parent = null;
			ExitCamera.transform.position = ExitCameraPosition;
			ExitCamera.transform.eulerAngles = ExitCameraAngles;
			ExitCamera.transform.parent = BatsmanScript.SharedInstance.transform;
			ExitCamera.enabled = true;
			FieldViewCamera.enabled = false;
			BatsManRunningCamera.enabled = false;
			break;
		case CAMERA_TYPES.BATSMAN_ENTRING_GROUND_CAMERA :
			_currentState = enterGroundCamera;
			target = BatsmanScript.SharedInstance.transform;
			DisabledAllCameras();
			BatsmanEnteringCamera.enabled = true;
			BatsmanEnteringCamera.animation.Play();
			break;
		case CAMERA_TYPES.SHOW_CHEERS_GIRLS :
			_currentState = cheerGirls;
			DisabledAllCameras();	
			CheerGirlsCamera.enabled = true;
			CheerGirlsCamera.animation.Play();
			break;
		}		
	}

	/// <summary>
	/// Also stops the animated cameras, which rewinds their clips for the next Play.
	/// </summary>
	void DisabledAllCameras(){
		transform.camera.enabled = false;
		EntireGroundViewCamera.enabled = false;
		EntireGroundViewCamera.animation.Stop();
		UmpireDecisionCamera.enabled = false;
		WK_RH_StumpingCamera.enabled = false;
		WK_LH_StumpingCamera.enabled = false;
		DissapointCamera.enabled = false;
		ExitCamera.enabled = false;
		BatsmanEnteringCamera.enabled = false;
		TossCamera.enabled = false;
		BowlerReturnBackCamera.enabled = false;
		BowlerReturnBackCamera.animation.Stop();
		CheerGirlsCamera.enabled = false;
		CheerGirlsCamera.animation.Stop();
		ShotAccuracyCamera.enabled = false;
	}
	
	public void showEntireGroundView () 
	{
		// When the flyover ends, moves to the toss screen if isBattingBowling, otherwise the
		// target screen, skipping the call if already there; clearing the delegate stops this from
		// repeating.
		if (!EntireGroundViewCamera.animation.isPlaying) {
			EntireGroundViewCamera.animation.Stop();
			if(InGamecontroller.SharedInstance.isBattingBowling && InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_SCREEN){
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.TOSS_SCREEN);
			}else if(!InGamecontroller.SharedInstance.isBattingBowling && InGamecontroller.SharedInstance.currentState != INGAME_STATES.TARGET_SCREEN){
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.TARGET_SCREEN);
			}
			_currentState = null;
		}
	}

	private void bowlerReturnBack(){
		
	}

	public void showPitch () {
	}
	
	//FOLLOW BOWLER CAMERA ACTIONS START
	public void followBowler () {	
		
	}
	//FOLLOW BOWLER CAMERA ACTIONS END
	
	//SMOOTH LOOK AT BALL CAMERA ACTIONS START
	void smoothLookAtBall () 
	{		
		Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
  		// Slerp by deltaTime times 4 closes about 4/60 of the remaining angle per frame at 60 fps,
  		// so the turn eases rather than snaps.
  		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 4.0f);
	}
	//SMOOTH LOOK AT BALL CAMERA ACTIONS END
	
	//JUST LOOK AT BALL CAMERA ACTIONS START
	void justLookAtBall () 
	{
		transform.LookAt(target);
	}
	//JUST LOOK AT BALL CAMERA ACTIONS END
	
	void SmoothFollowBall () 
	{
		if(!target) return;
		// Keeps the current yaw, so the camera trails the ball from the direction it already
		// faces.
		float currentRotationAngle = transform.eulerAngles.y;
		// Because currentDistance is set to distance when this mode starts, the lerp keeps distance
		// constant until currentDistance changes, then eases distance towards it.
		distance = Mathf.Lerp(distance,currentDistance,distanceDamping * Time.deltaTime);
		float currentHeight = height;
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		// Example: yaw 0, distance 6, target at (0,1,10) gives (0,1,4), then height 8 gives
		// (0,8,4), looking down at the ball.
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		transform.LookAt(target);
	}

	Transform GetNearestStadiumCamera () {
		// Linear scan for the stadium camera closest to the ball, skipping null or destroyed
		// entries.
		float minValue = float.PositiveInfinity;
		int index = -1;
		for (int i = 0; i < Cameras.Length; i++) {
			if(Cameras[i] != null) {
				float ballDistance = Vector3.Distance(Cameras[i].transform.position,getBallTransform().position);
				if(ballDistance < minValue) {
					minValue = ballDistance;
					index = i;
				}
			}
		}
		return Cameras[index].transform;
	}

	public Transform getBallTransform(){
		// Searches by the Ball tag until found, then caches it; returns null while no ball exists,
		// which SmoothFollowBall skips.
		if(Ball == null){
			GameObject ballObject = GameObject.FindGameObjectWithTag("Ball");
			if(ballObject != null){
				Ball = ballObject.transform;
			}
		}
		return Ball;
	}

	private void showUmpireDecision () {

	}

	/// <summary>
	/// Empty handler that SWITCH_TO_NEAREST_STADIUM_CAMERA checks for to hold the camera still.
	/// </summary>
	private void steady () {

	}

	private void stumpingCamera () {
	
	}

	private void dissappointment () {
		
	}

	private void exitGroundCamera () {
		
	}

	private void enterGroundCamera () {
		
	}

	private void cheerGirls () {
		
	}
}
