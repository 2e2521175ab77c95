/*
 * Shows an information plate that slides up, holds, then slides back down, with a batsman, bowler
 * or umpire drawer. DisplayBanner picks the drawer delegate and resets the offset. BannersGUI must
 * be called on every GUI pass: it draws the board at a height based on playerPlateOffset, runs the
 * drawer and advances the slide through updateBanner. When the slide finishes, updateBanner calls
 * DisplayBanner(NONE), which stops the drawing.
 */
using UnityEngine;

public class Banners : MonoBehaviour 
{
	private static Banners _instance = null;
	/// <summary>
	/// The selected drawer is stored as a parameterless delegate and invoked inside the board
	/// group.
	/// </summary>
	private delegate void CurrentState();	
	private CurrentState _currentBanner;
	public BANNERS currentBanner;	
	public bool showBanner;
	public float playerPlateOffset;
	/// <summary>
	/// The plate rises by 3 per frame while the offset is at most this value, so with 99 it stops
	/// at 102 after 34 frames.
	/// </summary>
	public float PlateMovement=99;	
	/// <summary>
	/// The time the plate reached the top, which starts the hold.
	/// </summary>
	public float StartTime;
	public bool reverse;
	
	
	// Use this for initialization
	void Start () 
	{		
	}
	
	public static Banners SharedInstance
	{
		get
		{
			if(_instance==null)
			{
				_instance = FindObjectOfType(typeof(Banners)) as Banners;
			}
			return _instance;
		}
	}
	
	public void BannersGUI()
	{		
		if(_currentBanner!=null  && currentBanner!=BANNERS.NONE)
		{					
			// The y value is 640 minus the offset, so a growing offset moves the plate up.
			gui.BeginGroup(265,640-playerPlateOffset,695,104,string.Empty);
			gui.DrawTexture(0,0,695,104,IMAGE_TYPE.TEX_HUD_PLAYER_DETAIL_BOARD);
			_currentBanner();
			gui.EndGroup();
			updateBanner();
			
		}		
	}
	
	public void DisplayBanner(BANNERS banner)
	{
		currentBanner=banner;
		showBanner = true;
		playerPlateOffset=0;
		switch(currentBanner)
		{
			// NONE leaves the old delegate in place, but the currentBanner check in BannersGUI
			// stops the drawing.
			case BANNERS.NONE: showBanner = false;  playerPlateOffset=0;break;	
			case BANNERS.BANNER_OPENING_BATSMEN: _currentBanner = openingBatsmendetails ;break;
			case BANNERS.BANNER_BATSMAN_DETAILS: _currentBanner = batsmandetails ;break;
			case BANNERS.BANNER_BOWLER_TO_BATSMAN_DETAILS: _currentBanner = bowlerToBatsmanDetails ;break;
			case BANNERS.BANNER_BOWLER_DETAILS: _currentBanner = bowlerDetails ;break;
			case BANNERS.BANNER_UMPIRE_DETAILS: _currentBanner = umpireDetails ;break;
			
		}		
		if(currentBanner != BANNERS.NONE)
		{
			showBanner =true;
			playerPlateOffset =0;
		}		
		reverse =false;
	}
	
	/// <summary>
	/// The plate rises to 102, then reverse is set and the hold starts: 5 s for opening batsmen and
	/// 1.4 s otherwise. It then drops 3 per frame. The early return skips the hide check, so at 0
	/// it steps to -3 and is hidden on the next frame.
	/// </summary>
	void updateBanner()
	{		
		if(playerPlateOffset<=PlateMovement && !reverse)
		{
			playerPlateOffset+=3;
		}
		else if(!reverse)
		{				
			reverse=true;
			StartTime=Time.time;
		}
		if(reverse && playerPlateOffset>=0)
		{			
			if((Time.time-StartTime >=(currentBanner==BANNERS.BANNER_OPENING_BATSMEN?5:1.4f)))
			{							
				playerPlateOffset-=3;
				return;
			}
		}
		if(reverse && playerPlateOffset<=0)
		{
			DisplayBanner(BANNERS.NONE);
		}
	}
	
	private void openingBatsmendetails()
	{
		gui.Label(200-80,15,695,104,BatsmanScript.SharedInstance.BatsmanObject.Name , 16,Color.white);		
		gui.Label(200-80,55,695,104,BatsmanScript.SharedInstance.RunnerObject.Name , 16,Color.white);	
	}
	
	private void batsmandetails()
	{
		gui.Label(200-80,15,695,104,BatsmanScript.SharedInstance.BatsmanObject.Name , 16,Color.white);
		gui.Label(350,15,695,104,BatsmanScript.SharedInstance.BatsmanObject.outStatus, 16,Color.white);
		gui.Label(517,15,695,104,"   "+BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns+"("+BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed+")", 16,Color.white);
		gui.Label(130,55,695,104,"4's : "+BatsmanScript.SharedInstance.BatsmanObject.Fours+"               6's : "+BatsmanScript.SharedInstance.BatsmanObject.Sixes
			, 16,Color.white);
	}
	
	private void bowlerToBatsmanDetails()
	{
		gui.Label(120,15,695,104,BowlerScript.SharedInstance.BowlerObject.Name+" To "+BatsmanScript.SharedInstance.BatsmanObject.Name, 16,Color.white);		
		// Overs are shown as OverCount plus a tenth per good ball: 3 overs and 4 balls shows 3.4.
		gui.Label(110,55,695,104,"Overs : "+(BowlerScript.SharedInstance.BowlerObject.OverCount+BowlerScript.SharedInstance.BowlerObject.goodBallsThrown*0.1f)+
			" \t\t Runs: "+BowlerScript.SharedInstance.BowlerObject.BowlerRuns+" \t\t Wicket : "+BowlerScript.SharedInstance.BowlerObject.Wickets+
			" \t\t\tExtras : "+BowlerScript.SharedInstance.BowlerObject.BowlerExtras, 16,Color.white);		
	}
	
	private void bowlerDetails()
	{
		gui.Label(120,15,695,104,BowlerScript.SharedInstance.BowlerObject.Name, 16,Color.white);
		gui.Label(110,55,695,104,"Overs : "+(BowlerScript.SharedInstance.BowlerObject.OverCount+BowlerScript.SharedInstance.BowlerObject.goodBallsThrown*0.1f)+
			" \t\t Runs: "+BowlerScript.SharedInstance.BowlerObject.BowlerRuns+" \t\t Wicket : "+BowlerScript.SharedInstance.BowlerObject.Wickets+
			" \t\t\tExtras : "+BowlerScript.SharedInstance.BowlerObject.BowlerExtras, 16,Color.white);
	}
	
	private void umpireDetails()
	{
		gui.Label(120,15,695,104,"UMPIRE", 16,Color.white);
		gui.Label(110,55,695,104,"Samon Toffel", 16,Color.white);
	}
}
