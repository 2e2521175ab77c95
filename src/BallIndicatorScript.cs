/*
 * Runs the bowling inputs across three in-game states: setBallCursor picks the pitch length,
 * setBowlingSpeed fills the speed gauge and SetSpinDirection picks spin, and each moves
 * InGamecontroller to the next state when done. When the player is batting, these values are
 * chosen at random; otherwise the player sets them by tapping while the gauges sweep.
 * DisplayIndicator draws from indicatorCurrentValue and ballSpinDirection, which GetBowlingspeed
 * and getSpinDirection also read.
 */
using UnityEngine;

public class BallIndicatorScript : MonoBehaviour	{
	
	public Vector2 size;
	public Vector2 pos = new Vector2(0, 159);
	
	public float indicatorCurrentValue = 0;
	public int indicatorLength = 1;
	public float indicatorSpeed = 0.5f;
	
	public int bowlingMaxSpeed;
	public int bowlingMinSpeed;
	private int bowlingSpeedRange;
	
	public Transform[] BallLengthTypes;
	
	private int ballSpinDirection = 0;
	
	public Transform BallCursorTrans;
	
	public Transform swipeIndicator;
	
	public BALL_LENGTH_TYPES ballLenghtType;

	public bool isNoBall = false;
	
	public float maxValue;

	private static BallIndicatorScript _instance = null;
	public static BallIndicatorScript SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(BallIndicatorScript)) as BallIndicatorScript;
			}
			return _instance;
		}
	}

	
	// Use this for initialization
	void Start () {
	
		size = new Vector2(40, indicatorLength);
		
		// Computed once, so changing the max or min speed after Start leaves the range stale.
		bowlingSpeedRange = bowlingMaxSpeed - bowlingMinSpeed;
	
		BallCursorTrans =  GameObject.FindGameObjectWithTag("Ball_Cursor").transform;

	}
	
	
	public void DisplayIndicator()
	{
		// Resetting to 0 while the pitch is shown makes setBowlingSpeed pick a fresh target for
		// the next delivery.
		if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH)
		{
			indicatorCurrentValue = 0;
		}
		
		gui.BeginGroup(pos.x, pos.y, 123, 205);
		
		gui.DrawTexture(0, 0, 123, 205, IMAGE_TYPE.TEX_BALL_INDICATOR_BG);
		
		// The group moves down by size.y times the value while the texture moves up by the same
		// amount, so the texture stays in place and only its part below that point shows; with a
		// length of 180 and a value of 0.5, the bottom half is visible.
		gui.BeginGroup(11,11 + size.y * indicatorCurrentValue, size.x, size.y);
		
		gui.DrawTexture(0, - size.y * indicatorCurrentValue,
		                 size.x, size.y, IMAGE_TYPE.TEX_BALL_INDICATOR_LEVEL);
		
		gui.EndGroup();
		
		gui.DrawTexture(1.2f, 29, 53, 15, IMAGE_TYPE.TEX_BALL_INDICATOR_RED_LINE);
		
		gui.BeginGroup(33, 83, 89, 89);
		
		// Directions -2 to 2 map to frames 0 to 4 of the five-frame strip; direction 1 gives frame
		// 3, at offset -267.
		gui.DrawTexture(- (89 * Mathf.Abs(-2 - ballSpinDirection)), 0, 445, 89, IMAGE_TYPE.TEX_BALL_SPIN_ARROWS);
		
		gui.EndGroup();
		
		gui.EndGroup();
	}
	
	public BALL_LENGTH_TYPES GetBallLengthType()
	{
		float distance = float.PositiveInfinity;
		
		int nearestIndex = -1;
		
		// Null entries are skipped; if all are null, nearestIndex stays -1 and that is returned as the
		// length type.
		for(int i=0; i < BallLengthTypes.Length; i++){
			if(BallLengthTypes[i]!=null)
			{
				float dist = Vector3.Distance(BallLengthTypes[i].transform.position,BallCursorTrans.position) ;
				
				if ( dist < distance)
				{
					distance = dist;
					nearestIndex = i;
				}
			}	
		}
		
		// The winning index is cast directly, so the markers must be in enum order.
		return (BALL_LENGTH_TYPES)nearestIndex;
	}

	public void setBallCursor()
	{
		ballSpinDirection = 0;
		if(InGamecontroller.SharedInstance.isPlayerBatting)	{
			// The int overload of Random.Range excludes its upper bound, so spin bowlers only get
			// the first two length types and the rest get the first four.
			ballLenghtType = (BALL_LENGTH_TYPES) Random.Range(0, BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER ? 2:4);
			
			Vector3 cursorPos;
			
			// A yorker gets a tighter scatter of plus or minus 1 against plus or minus 2 for the
			// rest.
			if(ballLenghtType == BALL_LENGTH_TYPES.YORKER) 
				 cursorPos =  new Vector3(BallLengthTypes[(int)ballLenghtType].position.x + Random.Range(-1f, 1f)
                       , 0f, 
                        BallLengthTypes[(int)ballLenghtType].position.z + Random.Range(-1f, 1f));
			else
				 cursorPos =  new Vector3(BallLengthTypes[(int)ballLenghtType].position.x + Random.Range(-2f, 2f)
                      , 0f, 
                      BallLengthTypes[(int)ballLenghtType].position.z + Random.Range(-2f, 2f));
			
			BallCursorTrans.position = cursorPos;
			
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_BOWLING_SPEED);
		}else{
			BallCursor.SharedInstance.BallCursorUpdate();
			
			TapControl.SharedInstance.UpdateTap();
			
			if(Application.isEditor)
			{
				// In the editor, a tap near the bottom-left corner confirms the length nearest the
				// cursor.
				if(gui.Button(0, Screen.height-30, Screen.width/4, Screen.height, string.Empty, GUIStyle.none)){
					ballLenghtType = GetBallLengthType();
					InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_BOWLING_SPEED);
				}
			}
		}
	}
	
	public void setBowlingSpeed()
	{
		if(InGamecontroller.SharedInstance.isPlayerBatting)
        {

			// A value of 0 marks the start of a delivery; because the target is at least 0.4, a
			// computer delivery ends above the no-ball line.
			if(indicatorCurrentValue == 0)
			{
				maxValue = Random.Range(0.4f,1f);
			}

			// The gauge rises by 2 * indicatorSpeed a second until it reaches maxValue.
			indicatorCurrentValue = Mathf.MoveTowards(indicatorCurrentValue, maxValue,  2 * indicatorSpeed * Time.deltaTime);

			if(indicatorCurrentValue >= maxValue) {
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_SPIN_DIR);
			}

		} else {
			// PingPong sweeps 0 to 1 and back every two seconds, and the tap freezes whatever
			// value has been reached.
			indicatorCurrentValue = Mathf.PingPong(Time.time, 1);
			
			if(gui.Button(0, 0, Screen.width, Screen.height, string.Empty, GUIStyle.none)){
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_SPIN_DIR);	
			}
		}

		isNoBall = indicatorCurrentValue < 0.14f;
		
	}
	
	public int GetBowlingspeed()
	{
		// A value of 0 gives the top speed and 1 the lowest; with speeds 150 and 110 and a value
		// of 0.25, this returns 150 - 40 * 0.25 = 140.
		return (int)(bowlingMaxSpeed - bowlingSpeedRange *indicatorCurrentValue);
	}
	
	public void SetSpinDirection()
	{
		if(InGamecontroller.SharedInstance.isPlayerBatting)
        {
			if(ballLenghtType == BALL_LENGTH_TYPES.YORKER) {
				ballSpinDirection = 2;
			}else {
				
				ballSpinDirection =  Random.Range(-2, 3);
				
			}
			
			
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.START_BOWLING);
			
		}else {
			// PingPong over 0 to 5, truncated and shifted by 2, sweeps the direction through -2 to
			// 2 and back about every five seconds.
			ballSpinDirection = (int)Mathf.PingPong(Time.time * 2, 5) - 2;
			
			if(gui.Button(0f, 0f, Screen.width, Screen.height, string.Empty, GUIStyle.none)){
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.START_BOWLING);	
			}
		}
	}
	
	public int getSpinDirection()
	{
		return ballSpinDirection;
	}
}
