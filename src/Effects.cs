/*
 * Shows the result effects during play. DisplayEffect routes each value: NONE hides the
 * EffectHandler visuals, stops three crowd sounds and cancels any pending delayed effect;
 * DUCK_ANIMATION installs duckAnimation as the routine EffectsGUI runs; any other value goes to
 * EffectHandler.StartEffect. DisplayEffectAfter delays a call through a coroutine, and a NONE
 * arriving before the delay ends drops it.
 */
using UnityEngine;
using System.Collections;



public class Effects : MonoBehaviour 
{
	
	delegate void CurrentState();
	
	
	
	
	private int rowCount=5;
	private int colCount=5;
	private int framePerSeconds = 65;
	
	CurrentState _currentEffect;
	public EFFECTS currentEffect;
	public bool showEffect;
	public Vector2 size=new Vector2();
	private Vector2 offset = new Vector2 ();
	
	
	/// <summary>
	/// Set by DisplayEffectAfter and cleared by NONE, so a delayed effect fires only if no NONE
	/// came in between.
	/// </summary>
	bool allowDelayedEffect=false;
	int totalcell;
	float width;
	float height;
	int index;
	float waitTime;
	#region Shared instance
	
	//	Delclaring EFfects as single ton
	private static Effects _instance = null;
	
	
	void Start(){
	}
	public static Effects SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(Effects)) as Effects;
			}
			return _instance;
		}
	}
	
	
	#endregion
	
	
	public void EffectsGUI(){
		
		if (_currentEffect!=null){
			_currentEffect();
		}
	}
	
	
	/// <summary>
	/// Displaies the effect after the delay.
	/// </summary>
	/// <param name='effect'>
	/// Effect.
	/// </param>
	/// <param name='sec'>
	/// Sec.
	/// </param>
	public void DisplayEffectAfter(EFFECTS effect , float sec){
		allowDelayedEffect=true;
		StartCoroutine(EffectWait(effect,sec));
	}
	
	/// <summary>
	/// Effects the wait.
	/// </summary>
	/// <returns>
	/// The wait.
	/// </returns>
	/// <param name='effect'>
	/// Effect.
	/// </param>
	/// <param name='sec'>
	/// Sec.
	/// </param>
	IEnumerator  EffectWait (EFFECTS effect,float sec)
	{
		yield return new WaitForSeconds(sec);
		
		if(allowDelayedEffect)
		{
			DisplayEffect(effect);
		}
	}
	
	
	/// <summary>
	/// this Method is used to play effects on ball hitting depeding on results like hitting a sixer , wide , no ball, 3 , 4 , wicket , 2
	/// </summary>
	/// <param name='effect'>
	/// Effect Type
	/// </param>
	public void DisplayEffect(EFFECTS effect){
		
		currentEffect = effect;
		showEffect = true;
		
		switch (currentEffect) {
		case EFFECTS.NONE:
			showEffect =false;
			EffectHandler.SharedInstance.resetEffectVariables();
			
			MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC, InGamecontroller.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM, BowlerScript.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM, Umpire.SharedInstance.transform);
			
			allowDelayedEffect=false;
			// Stopping all coroutines here also ends any EffectWait still waiting.
			StopAllCoroutines();
			
			break;
		case EFFECTS.DUCK_ANIMATION:
			
			
			_currentEffect= new CurrentState(duckAnimation);
			
			totalcell = rowCount * colCount;
			width = Images.getTexture (IMAGE_TYPE.TEX_DUCK_SPRITE).width;
			height = Images.getTexture (IMAGE_TYPE.TEX_DUCK_SPRITE).height;
			// One cell of the sheet in pixels: the texture width and height divided by the column
			// and row counts.
			size = new Vector2 (width / colCount, height / rowCount);
			 
			
			duck_X=0f;
			waitTime=0;
			
			break;
		default:
			showEffect = false;
			
			EffectHandler.SharedInstance.StartEffect (currentEffect);
			
			break;
		}
	}	
	
	
	private float duck_X;
	
	
	void duckAnimation(){
		duck_X+=2f;
		waitTime+=0.01f;
		// The clock advances by 0.01 per call, not by elapsed time. After 10 calls waitTime is
		// 0.1, so 0.1 * 65 gives frame 6; column 6 % 5 = 1 and row 6 / 5 = 1, so the sheet shifts
		// left and up by one cell each.
		index = (int)((waitTime) * framePerSeconds) % (rowCount * colCount);
		index = index % totalcell;
		offset.x = (((index % colCount)) * -size.x);
		offset.y = (((index / colCount))* -size.y);
		// The group clips drawing to one cell at duck_X, which grows by 2 per call, and the
		// shifted sheet puts the chosen frame inside it.
		gui.BeginGroup(duck_X,532,size.x,size.y, string.Empty);
		gui.DrawTexture (offset.x,  offset.y, 825f, 500f, IMAGE_TYPE.TEX_DUCK_SPRITE);
		gui.EndGroup();
		// Once the duck has crossed the screen during the batsman's exit, play moves to batsman
		// selection. The match status is checked first when the over changed, all overs or ten
		// wickets are done, or a chase has reached its target.
		if(duck_X>=Screen.width && InGamecontroller.SharedInstance.currentState==INGAME_STATES.BATSMAN_EXIT_GROUND )
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.BATSMAN_SELECT_SCREEN);
			if(GameManager.SharedInstance.OverChange || InGamecontroller.SharedInstance.NoOfOversDone >= InGamecontroller.SharedInstance.TotalOversToPlay
			   || InGamecontroller.SharedInstance.WicketCount >= 10 || (InGamecontroller.SharedInstance.inningChange && InGamecontroller.SharedInstance.CurrentMatchRuns >= InGamecontroller.SharedInstance.TargetRuns))
			{
				if((InGamecontroller.SharedInstance.inningChange && InGamecontroller.SharedInstance.CurrentMatchRuns >= InGamecontroller.SharedInstance.TargetRuns)){
					InGamecontroller.SharedInstance.MatchEnd=false;
				}
				InGamecontroller.SharedInstance.CheckGameStatus();
			}
			DisplayEffect(EFFECTS.NONE);
		}
		else if(InGamecontroller.SharedInstance.currentState!=INGAME_STATES.BATSMAN_EXIT_GROUND){
			DisplayEffect(EFFECTS.NONE);
		}
	}
}
