/*
 * Runs the in-match flow of a cricket game as a state machine. setCurrentInGameStateTo does each
 * state's one-time setup and stores a per-frame handler in _currentState, and UpdateState, called
 * from outside this class, runs that handler and then draws the HUD and overlays. Match counters
 * such as runs, wickets, overs and extras are kept here and read by setOverDetails,
 * CheckGameStatus and CheckGameDecision to close overs, end innings and decide the result.
 * Settings come from PlayerPrefs, and results are copied to GameManager before the menu scene
 * loads. Other singletons (bowler, batsman, ball, fielders, umpire) are reached through their
 * SharedInstance properties.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// Ingame controller for game screen only
/// </summary>
public class InGamecontroller : MonoBehaviour
{
	/// <summary>
	/// The last state passed to setCurrentInGameStateTo. setOverDetails compares it with
	/// BOWLER_RETURN_BACK, and setOverDetails also checks it for INNING_END before calling
	/// CheckGameStatus.
	/// </summary>
	public INGAME_STATES					currentState		= INGAME_STATES.NONE;
	/// <summary>
	/// Per-frame handler for the current state, invoked by UpdateState. It is null for NONE and
	/// UMPIRE_DECISION, and while it is null only the HUD and overlays run.
	/// </summary>
	public CurrentState						_currentState		= null;
	
	/// <summary>
	/// Signature shared by every per-frame state handler, such as showPitch, TossScreen and
	/// readyToPlay.
	/// </summary>
	public delegate void CurrentState();
	
	/// <summary>
	/// Cached singleton. It is cleared in Start, SHOW_ENTIRE_GROUND_VIEW and
	/// BATSMAN_ENTERING_GROUND so the next SharedInstance read searches the scene again.
	/// </summary>
	private static InGamecontroller			_instance			= null;
	
	public	bool							isPlayerBatting				= false;
	public	bool							takeRunDecision				= false;
	public	bool							isLaftShot					= false;
	public  bool							isBowlingOnly				= false;
	public  bool							isBattingOnly				= false;
	public  bool							isBattingBowling			= false;
	public  bool							isFreeHit					= false;
	public  bool							isResetFreeHitFlag			= false;
	public  bool							showSideSelectionBtn		= false;
	private bool							isEnableFieldingSelection	= false;
	public  bool							isLeftSideBowler			= true;
	/// <summary>
	/// One BALL_TYPE entry per delivery of the current over. setOverDetails recounts extras and
	/// good balls from it on every call, and it is cleared when an over closes or an innings
	/// resets.
	/// </summary>
	public  ArrayList						BallsTypeList				= new ArrayList();
	/// <summary>
	/// One int per delivery of the current over: START_BOWLING appends 0, and checkForHatrick
	/// counts entries equal to 1 as wickets.
	/// </summary>
	public  ArrayList						WicketSequenceList			= new ArrayList();
	
	/// <summary>
	/// Index in Fielders of the fielder last activated by ActivateNearFielder. A value of -1 means
	/// none is active, and resetPlayers sets it back to -1 before each ball.
	/// </summary>
	private int								FielderIndexPrev			= -1;	
	
	//Batsmen
	public 	Transform						playerBatsMan_RH			= null;
	public 	Transform						OpponentBatsMan_RH			= null;
	public 	Transform[]						RunPositons					= null;
	public 	AnimationClip[] 				BatsmanAnimationClips		= null;
	
	//Materials
	public 	Material 						playerMaterial				= null; 
	public 	Material 						playerPropsMaterial			= null; 
	public 	Material 						opponentMaterial			= null; 
	public 	Material 						opponentPropsMaterial 		= null;
	public 	Material 						RunnerMaterial				= null;
	public 	Material 						RunnerPropsMaterial			= null;
	public 	Material 						fielderMaterial				= null;
	public 	Material 						FielderPropsMaterial		= null;
	
	//ExitGroundCamera
	public 	Transform						stumps						= null;
	public 	Transform						ExitPosition				= null;
	public 	Transform						BatsManEnterPosition		= null;
	public 	Transform						RunnerEnterPosition			= null;
	private GameObject						TossUmpireObject			= null;
	private GameObject						TossPlayerCaptain			= null;
	private GameObject						TossOpponentCaptain			= null;
	
	//fielders
	private string[]						FieldingType				= {"Normal 1","Normal 2","Normal 3","Open 1","Open 2","Open 3","Open 4","Defend 1","Defend 2","Defend 3",
																		"Normal 1","Normal 2","Normal 3","Open 1","Open 2","Open 3","Open 4","Defend 1","Defend 2","Defend 3"};
	/// <summary>
	/// Twenty layout transforms filled by loadFieldingPositions. Each layout's children give the
	/// idle spots assigned in spawnFielders.
	/// </summary>
	public 	Transform[] 					FieldingPositions			= null;	
	public 	bool							showBowlingTutorial			= false;
	public 	bool							showBattingtutorial			= false;
	public  bool							showPlayerSelectScreenAtStart = false;
	
	public 	bool							use_Power_SpringBat			= false;
	public 	bool							use_Power_VampireBatsMan	= false;
	public 	bool							use_Power_BatMadUmpire		= false;
	public 	bool							use_Power_JumpToSemiFinal	= false;
	public 	bool							use_Power_FireBall			= false;
	public 	bool							use_Power_SpeedBall			= false;
	public 	bool							use_Power_BallMadUmpire		= false;
	
	public 	int								TotalOversToPlay			= 0;
	public 	int								NoOfBallsThrown				= 0;
	public	int								goodBallCnt					= 0;
	public 	int								NoOfOversDone				= 0;
	public 	int								TotalGameExtras				= 0;
	public 	int								OverExtras					= 0;
	public 	int								WicketCount					= 0;
	public 	int								TargetRuns					= 0;
	public  int								THE_DESOLATOR_overWicketCount	= 0;
	public  int								THE_WRECKING_BALL_overWicketCount= 0;
	public  int								HatrickCount				= 0;
	public  int								TournamentWicketCount		= 0;
	public	int								TotalWicketCount			= 0;
	/// <summary>
	/// Number of maiden overs in a row bowled while the player fields. setOverDetails sets it to 0
	/// on any over that concedes a run.
	/// </summary>
	public 	int								HatrickMaidenOvers			= 0;
	public  float							RunRate						= 0f;
	public  int								PlayerTeamRuns				= 0;
	public  int								OpponentTeamRuns			= 0;
	public  int								CurrentMatchRuns			= 0;
	public  int								RunsAtStartOfOver			= 0;
	
	//Achievement Variables
	public	int								Achievement_RunsAtStartOfOver_20		= 0;
	public	int								Achievement_RunsAtStartOfOver_30		= 0;
	public	int								sixHitCount_POWER_HITTER	= 0;
	public	int								sixHitCount_ThunderBlade	= 0;
	public	int								fourHitCount_serialHitter	= 0;
	public	int								fourHitCount_BoundaryBlaster= 0;
	public	bool							Check_RAISE_TO_BAT			= true;
	public	bool							Check_QUICK_HITTER			= true;
	public	bool							Check_RUN_MACHINE			= true;
	public	bool							Check_MASTER_BLASTER		= true;
	public	bool							Check_BATSMEN_DILEMMA		= true;
	public	bool							Check_BATSMEN_NIGHTMARE		= true;
	public	bool							Check_BALL_BLASTER			= true;
	public	bool							Check_GOLDEN_OVER_BAT		= true;
	
	//Required Run Rate
	private int								runsRequireToWin			= 0;
	private int								ballsRemaining				= 0;
	/// <summary>
	/// Required run rate last computed by CalculateRequiredRunRate. It keeps its old value whenever
	/// that method skips the calculation.
	/// </summary>
	private float							ReqRunRate					= 0;
	public	bool							inningChange				= false;
	public	bool							MatchEnd					= false;
	
	//Coins Earned
	public	int								CurrentCoinsEarned			= 0;
	
	public	bool							isPlayerTeamWin				= false;
	public	bool							isMatchDraw					= false;
	public	bool							stopCoroutine				= false;
	
	//fielders 
	public 	Fielder[]						Fielders					= null;
	public	int								FieldingIndex				= 0;
	
	public	bool							isDisplayHud				= false;
	public  int								tempw						= 0;
	public  int								tempx						= 0;
	public  int								tempy						= 0;
	public  int								temph						= 0;
	
	public	bool							showRunRate					= false;
	public	bool							showLaftButton				= false;
	/// <summary>
	/// Current slide of the run-rate plate, driven from 0 up to runrateplatemovement and back by
	/// movedownRunRate.
	/// </summary>
	private float							runRateOffset				= 0;
	/// <summary>
	/// Slide distance of the run-rate plate. DisplayHUD subtracts it from the plate's y position,
	/// so at offset 0 the plate sits 32 units above its shown place.
	/// </summary>
	private float							runrateplatemovement		= 32;
	
	public  bool							isSelectPowerUp				= false;
	public	bool 							toggleRunButton				= true;
	
	public	int								x							= 0;
	public 	int								y							= 0;
	
	private bool							playerWinToss				= false;
	private bool							opponentSelectToBat			= false;
	public	bool							AIRunDecision				= false;
	/// <summary>
	/// Team short names indexed by the batting team's index in the score board. The eight entries
	/// match the eight 24-unit rows read from the country-name strip in TossResult.
	/// </summary>
	private string[]						CountryNames				= {"IND","PAK","SA","WI","AUS","ENG","NZ","SL"};
	
	/// <summary>
	/// Lazily finds the controller in the scene the first time it is read after _instance was
	/// cleared. Later reads return the cached reference.
	/// </summary>
	public static InGamecontroller SharedInstance
	{
		get
		{
			if (_instance == null) 
			{
				_instance = FindObjectOfType(typeof(InGamecontroller)) as InGamecontroller;
			}
			return _instance;
		}
	}
	
	void Start()
	{
		// Clears the cache so SharedInstance looks up the scene object again instead of keeping a
		// reference from an earlier scene.
		_instance	= null;
		// Each mode flag is nonzero in PlayerPrefs when set. A missing key reads as 0, so the flag
		// is false.
		isBowlingOnly = PlayerPrefs.GetInt("isBowlingOnly") != 0;
		isBattingOnly = PlayerPrefs.GetInt("isBattingOnly") != 0;
		isBattingBowling = PlayerPrefs.GetInt("isBattingBowling") != 0;
		isDisplayHud	= false;
		// Instantiates the stadium prefab for the saved ground before the lookups below, so any
		// named fielding objects it contains exist when loadFieldingPositions searches for them.
		Instantiate(Resources.Load("Prefabs/Stadium/" + GameManager.SharedInstance.GROUND[PlayerPrefs.GetInt("GroundIndex")]) as GameObject);
		NoOfBallsThrown = 0;
		
		loadFieldingPositions();
		loadFielderScripts();
		
		// A tutorial flag is 0 until its tutorial state writes -1. A missing key also reads 0, so
		// a first run shows the tutorial.
		showBowlingTutorial			= PlayerPrefs.GetInt("showBowlingTutorial") == 0;
		showBattingtutorial			= PlayerPrefs.GetInt("showBattingtutorial") == 0;
		
		// This first state shows the whole ground and waits for the skip button in
		// showEntireGroundView.
		setCurrentInGameStateTo(INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW);
		if(GameManager.SharedInstance.isPlayingTournament)
		{
			TournamentWicketCount = PlayerPrefs.GetInt("TournamentWicketCount");
		}
		TotalWicketCount		= PlayerPrefs.GetInt("TotalWicketCount");
		GameManager.SharedInstance.isLoading = false;
		resetGamestartVariables();
		MatchEnd				= false;
		showBowlingTutorial			= PlayerPrefs.GetInt("showBowlingTutorial") == 0;
		showBattingtutorial			= PlayerPrefs.GetInt("showBattingtutorial") == 0;
	}
	
	/// <summary>
	/// Clears the per-match counters, achievement checks and ball lists, then copies the mode and
	/// result flags to GameManager so it starts from the same values. It also asks for the player
	/// selection screen at start.
	/// </summary>
	public	void resetGamestartVariables()
	{
		// Drops the current bowler, batsman and runner records, so the selection screens must
		// assign new ones before play.
		BowlerScript.SharedInstance.BowlerObject			= null;
		BatsmanScript.SharedInstance.BatsmanObject			= null;	
		BatsmanScript.SharedInstance.RunnerObject			= null; 
		BatsmanScript.SharedInstance.isBatsManOut			= false;
		
		NoOfOversDone					= 0;
		TotalGameExtras					= 0;
		WicketCount						= 0;
		RunRate							= 0f;
		
		NoOfBallsThrown					= 0;
		goodBallCnt						= 0;
		OverExtras						= 0;
		
		Check_RAISE_TO_BAT				= true;
		Check_QUICK_HITTER				= true;
		Check_RUN_MACHINE				= true;
		Check_MASTER_BLASTER			= true;			
		THE_DESOLATOR_overWicketCount	= 0;
		THE_WRECKING_BALL_overWicketCount= 0;
		sixHitCount_POWER_HITTER		= 0;
		sixHitCount_ThunderBlade		= 0;
		fourHitCount_serialHitter		= 0;
		fourHitCount_BoundaryBlaster	= 0;
		HatrickCount					= 0;
		TargetRuns						= 0;
		CurrentMatchRuns				= 0;
		BallsTypeList.Clear();
		WicketSequenceList.Clear();
		
		GameManager.SharedInstance.isMatchDraw			= isMatchDraw;
		GameManager.SharedInstance.isPlayerTeamWin		= isPlayerTeamWin;
		GameManager.SharedInstance.isPlayerBatting		= isPlayerBatting;
		GameManager.SharedInstance.isBattingOnly		= isBattingOnly;
		GameManager.SharedInstance.isBowlingOnly		= isBowlingOnly;
		GameManager.SharedInstance.isBattingBowling		= isBattingBowling;
		GameManager.SharedInstance.CurrentMatchRuns		= CurrentMatchRuns;
		GameManager.SharedInstance.TargetRuns			= TargetRuns;
		showPlayerSelectScreenAtStart	= true;
	}
	
	/// <summary>
	/// Looks up the twenty scene objects named "Fielding - Type1" through "Fielding - Type20" in
	/// order, so FieldingPositions[i] holds layout i + 1.
	/// </summary>
	void loadFieldingPositions()
	{
		FieldingPositions				= new Transform[20];	
		for(int i = 0 ; i < FieldingPositions.Length;i++)
		{
			FieldingPositions[i]		= GameObject.Find("Fielding - Type" + (i + 1)).transform;				
		}
	}
	
	/// <summary>
	/// Collects the Fielder component of each object tagged Fielder_Body. FieldingIndex goes back
	/// to the first layout, and the array length follows how many tagged objects the scene holds.
	/// </summary>
	void loadFielderScripts()
	{
		GameObject[] fieldingbodies		= GameObject.FindGameObjectsWithTag("Fielder_Body");
		FieldingIndex					= 0;
		Fielders						= new Fielder[fieldingbodies.Length];
		
		for (int i = 0; i < fieldingbodies.Length; i++) 
		{
			Fielders[i]					= fieldingbodies[i].transform.GetComponent<Fielder>();
		}
		fieldingbodies					= null;	
	}
	
	/// <summary>
	/// Reloads the batting side and the over count from PlayerPrefs. setTeamTextures calls it first
	/// so the textures follow the latest saved side.
	/// </summary>
	void Init()
	{
		isPlayerBatting					= PlayerPrefs.GetInt("isPlayerBatting") != 0;
		TotalOversToPlay				= PlayerPrefs.GetInt("TotalOversToPlay");
	}
	
	/// <summary>
	/// Loads the team and props textures of both sides by team name, then gives the fielders the
	/// bowling side's textures and the runner the batting side's. For example, with the player
	/// batting, fielders take the opponent textures and the runner takes the player's.
	/// </summary>
	void setTeamTextures()
	{		
		Init();
		playerMaterial.mainTexture				= Resources.Load("TEXTURES/CricketTeamTextures/Team/" + GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.playerTeamIndex]) as Texture2D;
		playerPropsMaterial.mainTexture			= Resources.Load("TEXTURES/CricketTeamTextures/Props/" + GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.playerTeamIndex]) as Texture2D;
		opponentMaterial.mainTexture			= Resources.Load("TEXTURES/CricketTeamTextures/Team/" + GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.opponentTeamIndex]) as Texture2D;
		opponentPropsMaterial.mainTexture		= Resources.Load("TEXTURES/CricketTeamTextures/Props/" + GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.opponentTeamIndex]) as Texture2D;
		fielderMaterial.mainTexture				= isPlayerBatting ? opponentMaterial.mainTexture : playerMaterial.mainTexture;
		FielderPropsMaterial.mainTexture		= isPlayerBatting ? opponentPropsMaterial.mainTexture : playerPropsMaterial.mainTexture;
		RunnerMaterial.mainTexture				= isPlayerBatting ? playerMaterial.mainTexture : opponentMaterial.mainTexture;
		RunnerPropsMaterial.mainTexture			= isPlayerBatting ? playerPropsMaterial.mainTexture : opponentPropsMaterial.mainTexture;
	}
	
	//to check if its new over or not at the end of ball thrown
	void setOverDetails()
	{
		// Both counters are rebuilt by the loop below, so they are zeroed first.
		OverExtras						= 0;
		goodBallCnt						= 0;
		
		checkForAchievement();
		// The bowler's runs are the runs they had at the start of the over plus the runs scored
		// since RunsAtStartOfOver.
		BowlerScript.SharedInstance.BowlerObject.BowlerRuns		= (BowlerScript.SharedInstance.bowlerRunsAtStartOfOver + (CurrentMatchRuns - RunsAtStartOfOver));
		for(int i = 0 ; i < BallsTypeList.Count ; i++)
		{
			// No-balls and wides add to OverExtras but not to the six legal balls of an over.
			if(BallsTypeList[i].Equals(BALL_TYPE.NO_BALL) || BallsTypeList[i].Equals(BALL_TYPE.WIDE_BALL))
			{
				OverExtras ++;
			}
			else
			{
				goodBallCnt ++;
				BowlerScript.SharedInstance.BowlerObject.goodBallsThrown  = goodBallCnt;
				// The over closes only on the sixth good ball. This is skipped while the state is
				// still BOWLER_RETURN_BACK, and the SHOW_PITCH call that follows does it.
				if(goodBallCnt == 6 && currentState != INGAME_STATES.BOWLER_RETURN_BACK)
				{
					NoOfOversDone ++;
					
					BallsTypeList.Clear();
					WicketSequenceList.Clear();
					NoOfBallsThrown				= 0;
					goodBallCnt					= 0;
					GameManager.SharedInstance.OverChange = true;
					
					// No runs since the over started makes it a maiden. When the player is
					// bowling, one, two and three maidens in a row unlock the three bowling
					// achievements below.
					if(RunsAtStartOfOver == CurrentMatchRuns)
					{
						BowlerScript.SharedInstance.BowlerObject.Maidens++;
						if(isPlayerBatting == false)
						{
							HatrickMaidenOvers++;
							if(HatrickMaidenOvers == 1)
							{
								Achievement.SharedInstance.UnLock(ACHIEVEMENTS.RAISE_TO_BALL);
								if(HatrickCount >=1)
								{
									Achievement.SharedInstance.UnLock(ACHIEVEMENTS.GOLDEN_OVER_BALL);
								}
							}
							if(HatrickMaidenOvers == 2)
							{
								Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_BOWL_NATOR);
							}
							if(HatrickMaidenOvers == 3)
							{
								Achievement.SharedInstance.UnLock(ACHIEVEMENTS.DOT_KING);
							}
						}
					}
					else
					{
						HatrickMaidenOvers		= 0;
					}
					
					// The hat-trick count applies to one over only, because the wicket sequence it
					// comes from was also cleared above.
					HatrickCount				= 0;
					BowlerScript.SharedInstance.BowlerObject.goodBallsThrown = 0;
					BowlerScript.SharedInstance.BowlerObject.OverCount++;
					// Once a bowler reaches the GameManager over limit, they are marked
					// unavailable for later bowler selection.
					if(BowlerScript.SharedInstance.BowlerObject.OverCount == GameManager.SharedInstance.OverLimit)
					{
						BowlerScript.SharedInstance.BowlerObject.isBowlerAvailable = false;
					}
					
					BatsmanScript.SharedInstance.isStrikeChanged = true;
					// The bowler select screen opens only if overs and wickets remain and the last
					// ball was not a dismissal. GameManager coroutines are stopped first so a
					// delayed state change does not override it.
					if(NoOfOversDone < TotalOversToPlay && WicketCount < 10 && BatsmanScript.SharedInstance.isBatsManOut == false)
					{
						GameManager.SharedInstance.selectBowler = true;
						GameManager.SharedInstance.stopAllCoroutine = true;
						GameManager.SharedInstance.StopAllCoroutines();
						GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
						setCurrentInGameStateTo(INGAME_STATES.BOWLER_SELECT_SCREEN);
					}
					
					// When the innings has already ended, the game status is not checked again.
					if(currentState != INGAME_STATES.INNING_END)
					{
						CheckGameStatus();
					}
				}
			}
		}
		
		// Run rate is runs per six good balls, and extras do not count as balls. For example, 45
		// runs after 4 overs and 3 balls is 27 balls, and 45 / 27 * 6 = 10.0. The rate is left
		// unchanged before the first good ball, so it is never divided by zero.
		if(6 * NoOfOversDone + goodBallCnt > 0)
		{
			float ballsBowled			= 6 * NoOfOversDone + goodBallCnt;
			RunRate						= CurrentMatchRuns / ballsBowled * 6;
		}
		
	}
	
	/// <summary>
	/// Counts the unbroken run of wicket entries (value 1) at the end of WicketSequenceList and
	/// stores whole groups of three. For example, [0,1,1,1,1] ends with four wickets and gives 1,
	/// while [1,1,1,0] gives 0 because the last entry resets the run.
	/// </summary>
	void checkForHatrick()
	{
		int wicketsInARow				= 0;
		foreach (int value in WicketSequenceList)
		{
			if(value == 1)
			{
				wicketsInARow			+= 1;
			}
			else
			{
				wicketsInARow			= 0;
			}
		}
		
		HatrickCount					= wicketsInARow / 3;
	}
	
	/// <summary>
	/// Only counts while the player bowls in a tournament. The value is re-read from PlayerPrefs
	/// before the increment, so the stored count is the one kept and the field mirrors it.
	/// </summary>
	public void updateTournamentWicketCount()
	{
		if(GameManager.SharedInstance.isPlayingTournament && isPlayerBatting == false)
		{
			TournamentWicketCount		= PlayerPrefs.GetInt("TournamentWicketCount");
			TournamentWicketCount 		++;
			PlayerPrefs.SetInt("TournamentWicketCount",TournamentWicketCount);
		}
	}
	
	/// <summary>
	/// Adds one to the lifetime wicket total in PlayerPrefs when the player is bowling, reading the
	/// stored value first so it stays the source of the count.
	/// </summary>
	public void updateTotalWicketCount()
	{
		if(isPlayerBatting == false)
		{
			TotalWicketCount			= PlayerPrefs.GetInt("TotalWicketCount");
			TotalWicketCount 			++;
			PlayerPrefs.SetInt("TotalWicketCount",TotalWicketCount);
		}
	}
	
	/// <summary>
	/// Called once per setOverDetails call, so once per ball. It unlocks batting achievements from
	/// boundary counters and run and ball totals when the player bats, and bowling achievements
	/// from wicket counters and hat-tricks otherwise.
	/// </summary>
	void checkForAchievement()
	{
		if(isPlayerBatting)
		{
			// The boundary counters go back to 0 after an unlock, so the same achievement can be
			// triggered again by a later streak.
			if(fourHitCount_serialHitter >= 3)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.SERIAL_HITTER);
				fourHitCount_serialHitter	= 0;
			}
			if(fourHitCount_BoundaryBlaster >= 6)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BOUNDARY_BLASTER);
				fourHitCount_BoundaryBlaster = 0;
			}
			if(sixHitCount_POWER_HITTER >= 3)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.POWER_HITTER);
				sixHitCount_POWER_HITTER = 0;
			}
			if(sixHitCount_ThunderBlade >= 6)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THUNDER_BLADE);
				sixHitCount_ThunderBlade = 0;
			}
			if(Check_BALL_BLASTER)
			{
				// Fires once per match while its Check flag is true, when at least 20 runs have
				// come since the stored start value.
				if((CurrentMatchRuns - Achievement_RunsAtStartOfOver_20) >= 20)
				{
					Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BALL_BLASTER);
					Check_BALL_BLASTER	= false;
				}
			}
			if(Check_GOLDEN_OVER_BAT)
			{
				if((CurrentMatchRuns - Achievement_RunsAtStartOfOver_30) >= 30)
				{
					Achievement.SharedInstance.UnLock(ACHIEVEMENTS.GOLDEN_OVER_BAT);
					Check_GOLDEN_OVER_BAT	= false;
				}
			}
			// Good balls bowled in the innings. For example, 1 over and 3 balls is 9, and 50 runs
			// by then meets both the 10-ball and 20-ball goals below.
			int totalBallsDone		= (NoOfOversDone * 6 ) + goodBallCnt;
			//RAISE_TO_BAT
			if(Check_RAISE_TO_BAT)
			{
				if(totalBallsDone <= 10 && CurrentMatchRuns >= 50)
				{
					Achievement.SharedInstance.UnLock(ACHIEVEMENTS.RAISE_TO_BAT);
					Check_RAISE_TO_BAT	= false;
				}
			}
			//QUICK_HITTER
			if(Check_QUICK_HITTER)
			{
				if(totalBallsDone <= 20 && CurrentMatchRuns >= 50)
				{
					Achievement.SharedInstance.UnLock(ACHIEVEMENTS.QUICK_HITTER);
					Check_QUICK_HITTER	= false;
				}
			}
			//RUN_MACHINE
			if(Check_RUN_MACHINE)
			{
				if(totalBallsDone <= 40 && CurrentMatchRuns >= 100)
				{
					Achievement.SharedInstance.UnLock(ACHIEVEMENTS.RUN_MACHINE);
					Check_RUN_MACHINE	= false;
				}
			}
			
			//MASTER_BLASTER
			if(isPlayerBatting && Check_MASTER_BLASTER)
			{
				if(totalBallsDone <= 25 && CurrentMatchRuns >= 100)
				{
					Achievement.SharedInstance.UnLock(ACHIEVEMENTS.MASTER_BLASTER);
					Check_MASTER_BLASTER= false;
				}
			}
			//LITTLE_MASTER		
			if(CurrentMatchRuns >= 500)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.LITTLE_MASTER);
			}
			//BLADE_MASTER
			if(CurrentMatchRuns >= 2000)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BLADE_MASTER);
			}
			//GOD_OF_CRICKET
			if(	Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.THUNDER_BLADE) && 
				Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.RAISE_TO_BAT) && 
				Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.MASTER_BLASTER) &&
				Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.BLADE_MASTER))
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.GOD_OF_CRICKET);
			}
		}
		else
		{
			//THE_DESOLATOR
			if(THE_DESOLATOR_overWicketCount >= 3)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_DESOLATOR);
				THE_DESOLATOR_overWicketCount 	= 0;
			}
			//THE_WRECKING_BALL
			if(THE_WRECKING_BALL_overWicketCount >= 4)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_WRECKING_BALL);
				THE_WRECKING_BALL_overWicketCount= 0;
			}
			// Refreshes HatrickCount from the wicket sequence before the two checks below read it.
			checkForHatrick();
			//BATSMEN_DILEMMA
			if(HatrickCount == 1 && Check_BATSMEN_DILEMMA )
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BATSMEN_DILEMMA);
				Check_BATSMEN_DILEMMA		= false;
			}
			//BATSMEN_NIGHTMARE
			if(HatrickCount == 2 && Check_BATSMEN_NIGHTMARE)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BATSMEN_NIGHTMARE);
				Check_BATSMEN_NIGHTMARE		= false;
			}
			//MASTER_OF_THE_BALL
			if(TournamentWicketCount >= 70 && Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.MASTER_OF_THE_BALL) == false)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.MASTER_OF_THE_BALL);
			}
			//WICKET_SLAYER
			if(TotalWicketCount >= 100 && Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.WICKET_SLAYER) == false)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.WICKET_SLAYER);
			}
			//WICKET_MASTER
			if(TotalWicketCount >= 200 && Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.WICKET_MASTER) == false)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.WICKET_MASTER);
			}
			//THE_GOLDEN_HAND
			if(TotalWicketCount >= 500 && Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.THE_GOLDEN_HAND) == false)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_GOLDEN_HAND);
			}
		}
	}
	
	/// <summary>
	/// Computes runs needed and good balls left during a chase. For example, target 121, 100 runs,
	/// 20 overs with 18 overs and 2 balls done leaves 21 runs from 10 balls, a rate of 21 / 10 * 6
	/// = 12.6. It skips the calculation when no balls remain or when not chasing.
	/// </summary>
	public void CalculateRequiredRunRate()
	{
		runsRequireToWin				= (TargetRuns - CurrentMatchRuns);
		ballsRemaining					= ((TotalOversToPlay - NoOfOversDone) * 6) - goodBallCnt;
		if((ballsRemaining != 0 && inningChange && isPlayerBatting) || (ballsRemaining != 0 && isBattingOnly))
		{
			ReqRunRate					= ((float)runsRequireToWin / ballsRemaining) * 6;
		}
	}
	
	//when second inning starts
	public void SetInningEndVariables()
	{
		inningChange					= true; // Inning Changed
		isPlayerBatting					= !isPlayerBatting;
		// The new side is saved before setTeamTextures runs, because Init inside it reloads
		// isPlayerBatting from PlayerPrefs.
		PlayerPrefs.SetInt("isPlayerBatting", (isPlayerBatting) ? 1 : 0);
		//ball script variables
		BowlerScript.SharedInstance.BowlerObject				= null;
		BatsmanScript.SharedInstance.BatsmanObject			= null;
		BatsmanScript.SharedInstance.RunnerObject			= null;
		
		resetPowerUps();
		
		BatsmanScript.SharedInstance.isBatsManOut				= false;
		
		NoOfOversDone					= 0;
		TotalGameExtras					= 0;
		WicketCount						= 0;
		RunRate							= 0f;
		
		NoOfBallsThrown					= 0;
		goodBallCnt						= 0;
		OverExtras						= 0;
		
		THE_DESOLATOR_overWicketCount	= 0;
		THE_WRECKING_BALL_overWicketCount= 0;
		sixHitCount_POWER_HITTER		= 0;
		sixHitCount_ThunderBlade		= 0;
		fourHitCount_serialHitter		= 0;
		fourHitCount_BoundaryBlaster	= 0;
		HatrickCount					= 0;
		
		// The chase target is one more than the first innings score, e.g. 150 gives 151.
		// CheckGameDecision treats finishing on 150 as a draw.
		TargetRuns						= CurrentMatchRuns + 1;
		
		BallsTypeList.Clear();
		WicketSequenceList.Clear();
		
		CurrentMatchRuns				= 0;
		isLeftSideBowler				= true;
		
		// Textures and active batsmen follow the flipped side, and ActivateBatsMen then resets
		// every player for the new innings.
		setTeamTextures();
		
		ActivateBatsMen();
		
		Check_RAISE_TO_BAT				= true;
		Check_QUICK_HITTER				= true;
		Check_RUN_MACHINE				= true;
		Check_MASTER_BLASTER			= true;
		
		isDisplayHud					= false;
		// The innings restarts at batsman selection with the HUD hidden.
		GameManager.SharedInstance.selectBatsman		= true;
		setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
	}
	
	/// <summary>
	/// Decides whether the innings or match is over and routes to INNING_END or CheckGameDecision.
	/// In batting-and-bowling mode the first innings ends on overs or ten wickets, and the second
	/// also ends when the target is reached. The single-innings modes use the second-innings rule.
	/// </summary>
	public	void	CheckGameStatus()
	{
		//NUKER
		if(isPlayerBatting == false && CurrentMatchRuns >= 10 && CurrentMatchRuns <= 20 && WicketCount >= 10)
		{
			Achievement.SharedInstance.UnLock(ACHIEVEMENTS.NUKER);
		}
		//last ball of game and last ball of 2nd innnig
		if(isBattingBowling)
		{
			if(inningChange == false)
			{
				if(NoOfOversDone == TotalOversToPlay || WicketCount >= 10)
				{
					Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
					GameStates.SetCurrent_State_TO(GAME_STATE.INNINGS_END);
					setCurrentInGameStateTo(INGAME_STATES.INNING_END);
				}
			}
			else if(inningChange)
			{
				//change control
				if(NoOfOversDone == TotalOversToPlay || WicketCount >= 10 || CurrentMatchRuns >= TargetRuns)
				{
					CheckGameDecision();
				}
			}
		}
		else if(isBattingOnly || isBowlingOnly)
		{
			if(NoOfOversDone == TotalOversToPlay || WicketCount >= 10 || CurrentMatchRuns >= TargetRuns)
			{
				CheckGameDecision();
			}
		}
	}
	
	/// <summary>
	/// Picks an innings reward from a 3 by 3 table: the row is DifficultyIndex and the column is
	/// the run-rate band (up to 5, over 5 up to 10, over 10). For example, DifficultyIndex 1 with
	/// rate 7.5 uses index 1 * 3 + 1 = 4, giving 175 coins.
	/// </summary>
	private void calculateCoinsEarned()
	{
		int[] inningsCoins = {75,100,125,150,175,200,300,350,400};
		if(RunRate <= 5)
		{
			GameManager.SharedInstance.updateTotalcoinsEarned(inningsCoins[PlayerPrefs.GetInt("DifficultyIndex")*3]);
		}
		else if(RunRate > 5 && RunRate <= 10)
		{
			GameManager.SharedInstance.updateTotalcoinsEarned(inningsCoins[PlayerPrefs.GetInt("DifficultyIndex")*3+1]);
		}
		else if(RunRate > 10)
		{
			GameManager.SharedInstance.updateTotalcoinsEarned(inningsCoins[PlayerPrefs.GetInt("DifficultyIndex")*3+2]);
		}
	}
	
	/// <summary>
	/// Settles the result once per match, using MatchEnd as a guard. It sets win and draw flags,
	/// awards coins on a win, stops crowd sounds, copies the results to GameManager and moves to
	/// MATCH_END.
	/// </summary>
	public	void CheckGameDecision()
	{
		//match_short_over
		if(MatchEnd)
		{
			return;
		}
		MatchEnd							= true;
		// Each rule below can set isPlayerTeamWin. When none of them matches, it keeps its earlier
		// value.
		if(isPlayerBatting && CurrentMatchRuns >= TargetRuns && NoOfOversDone <= TotalOversToPlay && WicketCount <= 10)
		{
			isPlayerTeamWin					= true;
		}
		if(isPlayerBatting == false && CurrentMatchRuns < TargetRuns)
		{
			if(NoOfOversDone == TotalOversToPlay || WicketCount >= 10)
			{
				isPlayerTeamWin					= true;
			}
		}
		if(isPlayerBatting && CurrentMatchRuns < TargetRuns)
		{
			if(NoOfOversDone >= TotalOversToPlay || WicketCount >= 10)
			{
				isPlayerTeamWin					= false;
				//Flurry
				FlurryIntegration.SharedInstance.LogEventsFlurry(""+FLURRY_EVENTS.YOULOSE);
			}
		}
		//match draw
		if(CurrentMatchRuns == TargetRuns - 1)
		{
			isMatchDraw							= true;
			isPlayerTeamWin						= false;
		}
		else
		{
			isMatchDraw							= false;
		}
		
		//calculate CoinsEarned
		if(isPlayerTeamWin)
		{
			calculateCoinsEarned();
		}
		
		//StopSound
		MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC, 	SharedInstance.transform);
		MySound.StopSound(SOUND_CLIP.CHEER_GIRLS,			CheerGirls.SharedInstance.transform);
		MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,			BowlerScript.SharedInstance.transform);
		MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,			Umpire.SharedInstance.transform);
		
		// Results are stored on GameManager before MATCH_END, whose setup loads the main menu
		// scene.
		GameManager.SharedInstance.isMatchDraw				= isMatchDraw;
		GameManager.SharedInstance.isPlayerTeamWin			= isPlayerTeamWin;
		GameManager.SharedInstance.isPlayerBatting			= isPlayerBatting;
		GameManager.SharedInstance.isBattingOnly				= isBattingOnly;
		GameManager.SharedInstance.isBowlingOnly				= isBowlingOnly;
		GameManager.SharedInstance.isBattingBowling			= isBattingBowling;
		GameManager.SharedInstance.CurrentMatchRuns			= CurrentMatchRuns;
		GameManager.SharedInstance.TargetRuns				= TargetRuns;
		GameManager.SharedInstance.WicketCount				= WicketCount;
		GameManager.SharedInstance.CurrentCoinsEarned		= CurrentCoinsEarned;
		GameStates.SetCurrent_State_TO(GAME_STATE.GAME_DECISION);
		setCurrentInGameStateTo(INGAME_STATES.MATCH_END);
		//FlurryEvents
		if(isPlayerTeamWin)
		{
			FlurryIntegration.SharedInstance.LogEventsFlurry(""+FLURRY_EVENTS.YOUWIN);
		}
	}
	
	/// <summary>
	/// Clears the shared stop flag and starts a delayed state change. Any code that sets
	/// stopCoroutine to true before the delay ends cancels every pending change, not only this one.
	/// </summary>
	public void setCurrentInGameStateAfter(INGAME_STATES state, float sec)
	{
		stopCoroutine	= false;
		StartCoroutine(setCurrentInGameStateAfterDelay(state, sec));
	}
	
	/// <summary>
	/// Waits the given seconds, then applies the state unless stopCoroutine was set in the
	/// meantime.
	/// </summary>
	IEnumerator setCurrentInGameStateAfterDelay(INGAME_STATES state, float sec)
	{
		yield return new WaitForSeconds(sec);
		if(stopCoroutine == false)
			setCurrentInGameStateTo(state);
	}
	
	#region Upodating Fielders
	
	/// <summary>
	/// Finds the non-bowler fielder closest to the ball and activates it. It only touches flags
	/// when the nearest fielder changes, turning off the previous one so one chasing fielder is
	/// active at a time.
	/// </summary>
	public	void ActivateNearFielder()
	{
		float nearDistance				= Mathf.Infinity;
		int	  fielderIndex				= -1;
		
		for(int i = 0 ; i < Fielders.Length; i ++)
		{
			if(Fielders[i] != null &&  Fielders[i].Bowler == null)
			{
				float distance			= Vector3.Distance(Fielders[i].transform.position,BallScript.SharedInstance.transform.position);
				if(distance < nearDistance)
				{
					nearDistance		= distance;
					fielderIndex		= i;
				}
			}
		}
		
		if(FielderIndexPrev != fielderIndex)
		{
			if(FielderIndexPrev != -1)
			Fielders[FielderIndexPrev].activate 	= false;
			FielderIndexPrev						= fielderIndex;
			Fielders[fielderIndex].activate     	= true;
		}
	}
	
	/// <summary>
	/// Places every non-bowler fielder at the next child of the chosen layout and starts each
	/// fielder. A left-handed batsman uses layouts 0 to 9, and others use the same index plus 10.
	/// For example, FieldingIndex 2 with a right-handed batsman reads FieldingPositions[12].
	/// </summary>
	public void spawnFielders()
	{
		int	childIndex				= 0;
		for(int i = 0 ; i < Fielders.Length; i++)
		{
			if(Fielders[i] != null)
			{
				// The fielder bowling keeps its current position, and childIndex only advances for
				// the others, so fielders take the layout's children in order.
				if(Fielders[i].Bowler == null)
				{
					//derive position children(0to20)
					Fielders[i].IdlePosition 	= FieldingPositions[(BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.LH_BATSMAN)? FieldingIndex : FieldingIndex + FieldingPositions.Length / 2].GetChild(childIndex++).position;
				}
				Fielders[i].StartFielder();
			}
		}
	}
	
	public void OffFielderColliders()
	{
		
	}
	
	/// <summary>
	/// Turns off the CharacterController on each fielder that is present.
	/// </summary>
	public void OffFielderCharacterController()
	{
		for(int i = 0 ; i < Fielders.Length; i++)
		{
			if(Fielders[i] != null)
				Fielders[i].transform.GetComponent<CharacterController>().enabled 			= false;
		}
	}
	#endregion
	
	#region BatsManMethods
	//reset players
	
	void resetPlayers()
	{
		if(Runner.SharedInstance != null)
		{
			Runner.SharedInstance.StartRunner();
		}

		if(BowlerScript.SharedInstance!= null)
		{
			BowlerScript.SharedInstance.StartBowler();
		}
		Fielder.fieldingActivated	= false;
		FielderIndexPrev			= -1;
		spawnFielders();
		
		if(BatsmanScript.SharedInstance != null)
		{
			BatsmanScript.SharedInstance.StartBatsMan();
		}
		
		if(WicketKeeper.SharedInstance != null)
		{
			WicketKeeper.SharedInstance.StartWicketKeeper();
		}
		
		Umpire.SharedInstance.UmpireStart();
	}
	
	/// <summary>
	/// Shows the batsman model of the batting side and hides the other, then resets all players so
	/// the shown model starts from its idle setup.
	/// </summary>
	void ActivateBatsMen()
	{
		if(isPlayerBatting)
		{
			playerBatsMan_RH.gameObject.SetActive(true);
			OpponentBatsMan_RH.gameObject.SetActive(false);
		}
		else
		{
			playerBatsMan_RH.gameObject.SetActive(false);
			OpponentBatsMan_RH.gameObject.SetActive(true);
		}
		resetPlayers();
	}
	
	/// <summary>
	/// Turns off every store power flag, so a power used on one ball does not carry over.
	/// SHOW_PITCH and the innings change call this.
	/// </summary>
	void resetPowerUps ()
	{		
		if(use_Power_BatMadUmpire)
		{	
			use_Power_BatMadUmpire		= false;
		}
		
		if(use_Power_VampireBatsMan)
		{	
			use_Power_VampireBatsMan	= false;
		}
		
		if(use_Power_SpringBat)
		{
			use_Power_SpringBat			= false;
		}
		
		if(use_Power_BallMadUmpire)
		{
			use_Power_BallMadUmpire		= false;
		}
		
		if(use_Power_FireBall)
		{
			use_Power_FireBall			= false;
		}
		if(use_Power_SpeedBall)
		{
			use_Power_SpeedBall			= false;
		}
		
	}
	#endregion
	
	
	
	//-------------- New States----------
	public void setCurrentInGameStateTo(INGAME_STATES state)
	{
		currentState = state;
		
		switch (currentState) 
		{
		case INGAME_STATES.NONE:
				_currentState 						= null;
				break;
		
		case INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW:
				_currentState 						= new CurrentState(showEntireGroundView);
				// Clearing the cache here makes the next SharedInstance read find the scene object
				// again.
				_instance							= null;
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_ENTIRE_GROUND_VIEW);
				isDisplayHud						= false;
				break;
		
		case INGAME_STATES.TOSS_SCREEN:
				// The stadium is moved aside for the toss scene, and BATSMAN_ENTERING_GROUND moves
				// it back to the origin.
				GameObject.FindGameObjectWithTag("Stadium").transform.position = new Vector3(-704.0104f,0,0);
				// The three toss characters are kept so TOSS_RESULT can stop their animations and
				// START_BATSMAN_SELECT_SCREEN can destroy them.
				TossUmpireObject					= Instantiate(Resources.Load("Toss/Toss - Umpire") as GameObject) as GameObject;
				TossPlayerCaptain					= Instantiate(Resources.Load("Toss/Toss - Player_Captain") as GameObject) as GameObject;
				TossOpponentCaptain					= Instantiate(Resources.Load("Toss/Toss -Opponent_Captain") as GameObject) as GameObject;
				//fielders,batsmen,bowler,runner
				setTeamTextures();										
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.TOSS_CAMERA);
				_currentState						= new CurrentState(TossScreen);
				break;
		
		case INGAME_STATES.TOSS_RESULT:
				_currentState						= new CurrentState(TossResult);
				TossUmpireObject.animation.Stop();
				TossPlayerCaptain.animation.Stop();
				TossOpponentCaptain.animation.Stop();
				// Random.Range with ints excludes the upper bound, so the player wins the toss for
				// 60 of 100 values. After a loss, the opponent chooses to bowl for 40 of 100
				// values, which saves isPlayerBatting as 1.
				int random							= Random.Range(0,100);
				if(random < 60)
				{
					playerWinToss					= true;
				}
				else
				{
					playerWinToss					= false;
					if(Random.Range(0,100) < 40)
					{
						opponentSelectToBat			= false;
						PlayerPrefs.SetInt("isPlayerBatting", 1);
					}
					else
					{
						opponentSelectToBat			= true;
						PlayerPrefs.SetInt("isPlayerBatting", 0);
					}
				}
				isPlayerBatting						= PlayerPrefs.GetInt("isPlayerBatting") != 0;
				//animate for some time
				if(playerWinToss == false)
				{
					GameManager.SharedInstance.selectBatsman		= true;
					showPlayerSelectScreenAtStart	= true;
					setCurrentInGameStateAfter(INGAME_STATES.START_BATSMAN_SELECT_SCREEN,4f);
				}
				break;
			
			case INGAME_STATES.TARGET_SCREEN:
				_currentState						= new CurrentState(TargetScreeen);
				// Pairs of minimum and maximum run rates per difficulty, with 1 added to the
				// maximum. For example, DifficultyIndex 1 draws a rate between 7.4 and 9.5, and
				// over 5 overs gives a target between 37 and 47 after the int cast drops the
				// fraction.
				float[] runRateDifficulities		= {5.8f,6.8f,7.4f,8.5f,8.8f,10f};
				float minRunRate					= runRateDifficulities[PlayerPrefs.GetInt("DifficultyIndex")*2];
				float maxRunRate					= runRateDifficulities[PlayerPrefs.GetInt("DifficultyIndex")*2+1]+1;
				TargetRuns							= (int)(Random.Range(minRunRate,maxRunRate) * PlayerPrefs.GetInt("TotalOversToPlay"));
				break;
				
			case INGAME_STATES.START_BATSMAN_SELECT_SCREEN:
				_currentState						= new CurrentState(startBatsMenSelectScreen);
				// The toss objects are destroyed here, whether the toss screen was used or
				// skipped.
				Destroy(TossUmpireObject);
				Destroy(TossPlayerCaptain);
				Destroy(TossOpponentCaptain);
				GameManager.SharedInstance.selectBatsman		= true;
				showPlayerSelectScreenAtStart	  = true;
				GameStates.SetCurrent_State_TO(GAME_STATE.START_BATSMAN_SELECT_SCREEN);
				break;
			case INGAME_STATES.PLAYER_SELECTION_SCREEN:
				setCurrentInGameStateTo(INGAME_STATES.BATSMAN_ENTERING_GROUND);
				break;
			case INGAME_STATES.PITCH_LOADING:
				setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
				break;
		
		// Ends a delivery. It cancels pending delayed states and this class's coroutines, then
		// jumps to SHOW_PITCH, which closes the over if needed, and finally puts the runner and
		// batsman back to idle.
		case INGAME_STATES.BOWLER_RETURN_BACK:
				_currentState						= new CurrentState(bowlerReturnBack);
				BatsmanScript.SharedInstance.insideCrease	= true;
				spawnFielders();
				Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
				Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
				// Setting the flag before StopAllCoroutines also blocks any delayed state change
				// that would otherwise still fire.
				stopCoroutine						= true; //it will be turned in different cameras
				StopAllCoroutines();
				setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
				if(BowlerScript.SharedInstance.BowlerObject != null)
				{
					setOverDetails();
				}
				
				//Assigning Runner Idle_Run and Batsman Idle
				if(Runner.SharedInstance != null)
				{
					Runner.SharedInstance.StartRunner();
				}
		
				if(BatsmanScript.SharedInstance != null)
				{
					BatsmanScript.SharedInstance.StartBatsMan();
				}
				MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,transform,true);
			break;
			
			// Writing -1 makes the == 0 check false from now on, so each tutorial is shown only
			// once.
			case INGAME_STATES.TUTORIAL_BATTING:
				_currentState						= new CurrentState(battingTutorial);
				PlayerPrefs.SetInt("showBattingtutorial",-1);
				showBattingtutorial					= PlayerPrefs.GetInt("showBattingtutorial") == 0;
				isDisplayHud						= false;
				StopAllCoroutines();
				BallScript.SharedInstance.BallCursor.GetChild(0).renderer.enabled = false;
				break;
		
			case INGAME_STATES.TUTORIAL_BOWLING:
				_currentState						= new CurrentState(bowlingTutorial);
				PlayerPrefs.SetInt("showBowlingTutorial",-1);
				showBowlingTutorial					= PlayerPrefs.GetInt("showBowlingTutorial") == 0;
				isDisplayHud						= false;
				StopAllCoroutines();
				BallScript.SharedInstance.BallCursor.GetChild(0).renderer.enabled = true;
				break;
		
		// Prepares the next ball. It replaces the batsman stumps, resets HUD and shot flags,
		// closes the over if needed, resets the players, checks for innings or match end, clears
		// powers, and finally opens a tutorial if one is due.
		case INGAME_STATES.SHOW_PITCH:
				_currentState						= new CurrentState(showPitch);
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_PITCH);
				// The previous stumps copy is destroyed at once, so the new copy below is the only
				// one named Stumps_Batsman(Clone).
				DestroyImmediate(GameObject.Find("Stumps_Batsman(Clone)"));
				Instantiate(stumps);
				showLaftButton						= true;
				isLaftShot							= false;
				isDisplayHud						= true;
				isEnableFieldingSelection			= true;
				takeRunDecision						= false;
				BallScript.SharedInstance.BallCursor.transform.position	= new Vector3(0,0,0);
				
				if(BallScript.SharedInstance != null && BowlerScript.SharedInstance != null)
				{
					// Ball variables are reset only when the bowler has not released the ball and
					// the ball's useTranslate value is -1.
					if(BowlerScript.SharedInstance.releaseBall == false && BallScript.SharedInstance.useTranslate == -1)
					{
						BallScript.SharedInstance.resetBallVariables();
					}
				}
				
				//resetFreeHit
				if(isResetFreeHitFlag)
					isFreeHit						= false;
				
				if(BowlerScript.SharedInstance.BowlerObject != null)
				{
					setOverDetails();
				}
				resetPlayers();
				CheckGameStatus();
				resetPowerUps();
				MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,transform,true);
				// The tutorial check runs last, so it opens over a fully reset pitch and returns
				// to SHOW_PITCH when skipped.
				if(showBowlingTutorial && !isPlayerBatting)
				{
					setCurrentInGameStateTo(INGAME_STATES.TUTORIAL_BOWLING);
				}
				else if(showBattingtutorial && isPlayerBatting)
				{
					setCurrentInGameStateTo(INGAME_STATES.TUTORIAL_BATTING);
				}
			break;
		
		case INGAME_STATES.SET_GAMEPLAY:
			_currentState							= new CurrentState(setGamePlay);
			isLaftShot								= false;
			if(isPlayerBatting)
			{
				showSideSelectionBtn				= false;
				// The computer's bowler comes from the left side for 81 of 100 values, since 0 to
				// 80 pass the test. When the player bowls, the side toggle is shown instead.
				isLeftSideBowler					= Random.Range(0,100) <= 80;
				Runner.SharedInstance.spawnRunner();
			}
			else
			{
				showSideSelectionBtn				= true;
			}
			break;
		
		case INGAME_STATES.READY_TO_PLAY:
					_currentState					= new CurrentState(readyToPlay);
					break;
		
		case INGAME_STATES.SET_BALL_CURSOR:
					_currentState					= new CurrentState(setBallCursor);
					break;
		
		case INGAME_STATES.SET_BOWLING_SPEED:
					_currentState					= new CurrentState(setBowlingSpeed);
					break;
		
		case INGAME_STATES.SET_SPIN_DIR:
					_currentState					= new CurrentState(setSpinDirection);
					isEnableFieldingSelection		= false;
					break;
		
		case INGAME_STATES.START_BOWLING:
					_currentState					= new CurrentState(startBowling);
					if(BowlerScript.SharedInstance != null){
					BowlerScript.SharedInstance.setCurrentStateTo(BOWLER_STATES.IDLE_TO_RUN_POSE);
					}
					isEnableFieldingSelection		= false;
					showSideSelectionBtn			= false;
					// Adds a non-wicket entry for every delivery. checkForHatrick reads a later 1
					// as a wicket.
					SharedInstance.WicketSequenceList.Add(0);
					break;
		
		case INGAME_STATES.UMPIRE_DECISION:
					_currentState					= null;
					takeRunDecision					= false;
					break;
		
		// Both dismissal kinds share the disappointment state.
		case INGAME_STATES.BATSMAN_BOWLED:
		case INGAME_STATES.BATSMAN_CATCHED:
					setCurrentInGameStateTo(INGAME_STATES.BATSMAN_DISSAPOINTMENT_STATE);
					break;
		case INGAME_STATES.BATSMAN_DISSAPOINTMENT_STATE:
					_currentState					= new CurrentState(dissapointMent);
					resetPlayers();
					BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.DISSAPOINTMENT);
					CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.DISSAPOINTMENT_Camera);
					isDisplayHud					= false;
					MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,transform,true);
					break;
		
		case INGAME_STATES.BATSMAN_EXIT_GROUND:
					_currentState					= new CurrentState(ExitGround);
					BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.EXIT_GROUND);
					CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.EXIT_GROUND_CAMERA);
					isDisplayHud					= false;
					Banners.SharedInstance.DisplayBanner(BANNERS.BANNER_BATSMAN_DETAILS);
					// A batsman out on zero runs gets the duck effect. Otherwise batsman selection
					// is scheduled through GameManager after 5 seconds.
					if(BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns == 0)
					{
						//duck animation
						Effects.SharedInstance.DisplayEffect(EFFECTS.DUCK_ANIMATION);
					}
					else
					{
						GameManager.SharedInstance.setGameStateAfter(GAME_STATE.BATSMAN_SELECT_SCREEN,5f);
					}
					if(BowlerScript.SharedInstance.BowlerObject != null)
					{
						setOverDetails();
					}
					// MatchEnd is cleared when the chase has reached the target, so
					// CheckGameDecision decides again after the wicket.
					if(NoOfOversDone >= TotalOversToPlay || WicketCount >= 10 || (inningChange && (CurrentMatchRuns >= TargetRuns)))
					{
						if(inningChange && (CurrentMatchRuns >= TargetRuns)){
							MatchEnd = false;
						}
						CheckGameStatus();
					}
					MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,transform,true);
					break;
		
		case	INGAME_STATES.BATSMAN_ENTERING_GROUND:
					_currentState					= new CurrentState(EnteringGroundState);
					_instance						= null;
					// Puts the stadium back at the origin after the toss moved it, and clears the
					// batsman and runner records before the new pair walks in.
					GameObject.FindGameObjectWithTag("Stadium").transform.position = new Vector3(0f,0f,0f);
					BatsmanScript.SharedInstance.BatsmanObject			= null;
					BatsmanScript.SharedInstance.RunnerObject			= null;
					setTeamTextures();
					ActivateBatsMen();
					
					CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.BATSMAN_ENTRING_GROUND_CAMERA);
					GameManager.SharedInstance.selectBowler = true;
					Banners.SharedInstance.DisplayBanner(BANNERS.BANNER_OPENING_BATSMEN);
					MySound.playSound(SOUND_CLIP.CROWD_MEDIUM,transform,false);
					showPlayerSelectScreenAtStart	= false; // for to ready state to select batsman
					isDisplayHud					= false;
					break;
		
		case	INGAME_STATES.SHOW_CHEERS_GIRLS:
					_currentState					= new CurrentState(showCheerGirls);
					CheerGirls.SharedInstance.StartCheerGirls();
					CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_CHEERS_GIRLS);
					isDisplayHud					= false;
					MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC,SharedInstance.transform);
					MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,BowlerScript.SharedInstance.transform);
					MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,Umpire.SharedInstance.transform);
					MySound.playSound(SOUND_CLIP.CHEER_GIRLS,SharedInstance.transform,false);
					// The cheer sound is stopped by a timer after 8 seconds unless showCheerGirls
					// stops it first.
					MySound.StopSoundAfter(SOUND_CLIP.CHEER_GIRLS,SharedInstance.transform,8f);
					break;
			
		case INGAME_STATES.BOWLER_SELECT_SCREEN:
					_currentState					= new CurrentState(bowlerSelectScreen);
					break;
		
		case INGAME_STATES.BATSMAN_SELECT_SCREEN:
					_currentState					= new CurrentState(batsmanSelectScreen);
					break;
		
		// Closes the first innings. It records the last over, then stops coroutines here, in
		// GameManager and in Umpire so no delayed change fires after the innings end, and puts the
		// batsman and umpire back to idle.
		case INGAME_STATES.INNING_END:
					_currentState					= new CurrentState(inningEnd);
					
					if(BowlerScript.SharedInstance.BowlerObject != null)
					{
						setOverDetails();
					}
					stopCoroutine					= true;
					StopAllCoroutines();
					GameManager.SharedInstance.stopAllCoroutine	= true;
					GameManager.SharedInstance.StopAllCoroutines();
					BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
					Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
					Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.IDLE);
					Umpire.SharedInstance.stopCoroutine = true;
					Umpire.SharedInstance.StopAllCoroutines();
					break;
					
		case INGAME_STATES.MATCH_END:
				_currentState						= new CurrentState(matchEnd);
				GameManager.SharedInstance.stopAllCoroutine	= true;
				GameManager.SharedInstance.StopAllCoroutines();
				GameManager.SharedInstance.StopCoroutine("StateDelay");
				BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
				Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
				// Leaves the match for the MainMenu scene after GameManager's coroutines are
				// stopped.
				Application.LoadLevel("MainMenu");
				break;
		}
	}
	
	//-------------- Update---------------
	public void UpdateState()
	{
		// current state update
		if( _currentState != null )
		{
			_currentState();
		}
		
		if(isDisplayHud)
		{
			DisplayHUD();
			if(isPlayerBatting)
			{
				// The shot accuracy camera is only on while the HUD shows and the player bats, and
				// the label under it shows the ball's shotAccuracyLabel.
				CameraManager.SharedInstance.ShotAccuracyCamera.enabled	= true;
				gui.Label(90,30,150,32,""+BallScript.SharedInstance.shotAccuracyLabel,14,Color.white, TextAnchor.UpperCenter);
			}
			else
			{
				CameraManager.SharedInstance.ShotAccuracyCamera.enabled = false;
			}
		}
		else
		{
			CameraManager.SharedInstance.ShotAccuracyCamera.enabled 		= false;
		}
		
		if(Banners.SharedInstance.showBanner)
		{
			Banners.SharedInstance.BannersGUI();
		}
		
		if(BatsmanScript.SharedInstance != null)
		{
			BatsmanScript.SharedInstance.BatsManOnGUI();
		}
		
		if(Effects.SharedInstance != null)
		{
			if(Effects.SharedInstance.showEffect)
			{
				Effects.SharedInstance.EffectsGUI();
			}
		}
		
		if(Tutorial.SharedInstance.showTutorial)
		{
			Tutorial.SharedInstance.TutorialGUI();
		}
	}
	
	//-------------- Display HUD---------------
	public void DisplayHUD()
	{
		BallIndicatorScript.SharedInstance.DisplayIndicator();
		if(isPlayerBatting && showLaftButton)
		{
			if(Screen.width > 1024)
			{
				isLaftShot				= gui.ToggleButton(11,227,61,85,IMAGE_TYPE.BTN_LOFT_NORMAL,IMAGE_TYPE.BTN_LOFT_ACTIVE,isLaftShot);
			}
			else
			{
				isLaftShot				= gui.ToggleButton(11,200,71,95,IMAGE_TYPE.BTN_LOFT_NORMAL,IMAGE_TYPE.BTN_LOFT_ACTIVE,isLaftShot);
			}
		}
		// for side selection when player is bowling
		if(!isPlayerBatting && showSideSelectionBtn)
		{
			if(Screen.width > 1024)
			{
				isLeftSideBowler		=	gui.ToggleButton(2,335,139,85,IMAGE_TYPE.BTN_RIGHT_SIDE_ACTIVE,IMAGE_TYPE.BTN_LEFT_SIDE_ACTIVE,isLeftSideBowler);//isLeft : bowl from left side
			}
			else
			{
				isLeftSideBowler		=	gui.ToggleButton(2,312,149,95,IMAGE_TYPE.BTN_RIGHT_SIDE_ACTIVE,IMAGE_TYPE.BTN_LEFT_SIDE_ACTIVE,isLeftSideBowler);//isLeft : bowl from left side
			}
		}
		
		//runRate rate label
		if(showRunRate)
		{
			// The plate's y is 57 - 32 + runRateOffset, so it moves from 25 down to 57 as
			// movedownRunRate raises the offset.
			gui.BeginGroup(738f,57 - runrateplatemovement + runRateOffset, 225, 32, "");
				gui.DrawTexture(0, 0,223,32, IMAGE_TYPE.TEX_HUD_RUN_RATE_BOARD);
				// In a chase, the plate shows runs and balls left instead of the run rate. For
				// example, 5 overs with 3 overs and 4 balls done leaves 2 * 6 - 4 = 8 balls.
				if((inningChange && isBattingBowling) || isBattingOnly || isBowlingOnly)
				{
					ballsRemaining				= ((TotalOversToPlay - NoOfOversDone) * 6) - goodBallCnt;
					gui.Label(18, 2,223,32,"Need "+(TargetRuns - CurrentMatchRuns)+" from "+ballsRemaining+((ballsRemaining > 1)?" balls":" ball"),13,Color.white);
				}
				else
				{
					gui.Label(42, 2,223,32,"Run Rate",14,Color.white);
					gui.Label(145 + 2, 2,223,32,""+RunRate.ToString("f1"),14,Color.white);
				}						
			gui.EndGroup();
		}
		
		gui.DrawTexture(722,0,238,65,IMAGE_TYPE.TEX_HUD_SCORE_BOARD);
		// The score board names the batting team and shows overs as overs.goodBalls, e.g. 3.4 for
		// three overs and four good balls.
		gui.Label(760, 4,238,65,CountryNames[isPlayerBatting ? GameManager.SharedInstance.playerTeamIndex : GameManager.SharedInstance.opponentTeamIndex],16,Color.white);
		gui.Label(765 + 120, 4,238,65,""+CurrentMatchRuns+"/"+WicketCount,16,Color.white);
		gui.Label(769, 32,238,65,"Overs",16,Color.white);
		gui.Label(765 + 120, 31,238,65,""+NoOfOversDone+"."+goodBallCnt,16,Color.white);

		if(!isPlayerBatting)
		{
			if(isEnableFieldingSelection)
			{
				gui.Label(796,400,100,100,FieldingType[FieldingIndex],14,Color.white);
				if(Screen.width > 1024)
				{
					if(gui.Button(734,400,31,27,IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_NORMAL,IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_ACTIVE,null,""))
					{
						// The arrows step FieldingIndex through the ten layouts of one half and
						// wrap. Left from 0 goes to 9 and right from 9 goes to 0, and
						// spawnFielders moves the fielders at once.
						FieldingIndex					= FieldingIndex - 1;
						if(FieldingIndex < 0)
						{
							FieldingIndex				= FieldingPositions.Length / 2 - 1;
						}
						spawnFielders();
					}
				}
				else
				{
					if(gui.Button(734,400,43,39,IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_NORMAL,IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_ACTIVE,null,""))
					{
						FieldingIndex					= FieldingIndex - 1;
						if(FieldingIndex < 0)
						{
							FieldingIndex				= FieldingPositions.Length / 2 - 1;
						}
						spawnFielders();
					}
				}
					
				if(Screen.width > 1024)
				{
					if(gui.Button(893,400,31,27,IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_NORMAL,IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_ACTIVE,null,""))
					{
						FieldingIndex					= FieldingIndex + 1;
						if(FieldingIndex >= FieldingPositions.Length / 2)
						{
							FieldingIndex				= 0;
						}
						spawnFielders();
					}
				}
				else
				{
					if(gui.Button(893,400,43,39,IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_NORMAL,IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_ACTIVE,null,""))
					{
						FieldingIndex					= FieldingIndex + 1;
						if(FieldingIndex >= FieldingPositions.Length / 2)
						{
							FieldingIndex				= 0;
						}
						spawnFielders();
					}
				}
					
			}
		}
		
		displayStorePowersBtn();
	}
	
	/// <summary>
	/// Draws one button per unlocked store power of the current role, right to left from x 900 in
	/// 55-unit steps. A press only uses the power while isSelectPowerUp is set.
	/// </summary>
	private	void 	displayStorePowersBtn()
	{
		if(isPlayerBatting)
		{
			for(int i = 0,j = Store.SharedInstance.StoreBattingUnLockList.Count; i < j; i++)
			{
				// Store ids times two offset from the spring bat normal image, and the active
				// image follows each normal one. The active look is only drawn while
				// isSelectPowerUp is set.
				int index = (int)Store.SharedInstance.StoreBattingUnLockList[i] * 2;
				if(gui.Button((895 - i * 55) + 5,96,55,55,IMAGE_TYPE.BTN_POWER_SPRING_BAT_NORMAL + index,((isSelectPowerUp == false)? IMAGE_TYPE.BTN_POWER_SPRING_BAT_NORMAL + index : IMAGE_TYPE.BTN_POWER_SPRING_BAT_ACTIVE + index),null,""))//since 8 powerup btn
			 	{
					if(isSelectPowerUp)
					{	
						isSelectPowerUp 							= false;
						enableStorePower((STORE)Store.SharedInstance.StoreBattingUnLockList[i]);
						Store.SharedInstance.StoreBattingUnLockList.RemoveAt(i);
						// After removing the used power, the loop bound is refreshed so it does
						// not read past the shorter list.
						j											= Store.SharedInstance.StoreBattingUnLockList.Count;
						i 											= 0;
					}
				}
			}
		}
		else
		{
			for(int i = 0,j = Store.SharedInstance.StoreBowlingUnLockList.Count ; i < j; i ++)
			{
				int index = (int)Store.SharedInstance.StoreBowlingUnLockList[i] * 2;
				if(gui.Button((895 - i * 55) + 5,96,55,55,IMAGE_TYPE.BTN_POWER_SPRING_BAT_NORMAL + index,((isSelectPowerUp == false)? IMAGE_TYPE.BTN_POWER_SPRING_BAT_NORMAL + index : IMAGE_TYPE.BTN_POWER_SPRING_BAT_ACTIVE + index),null, ""))
				{
					if(isSelectPowerUp)
					{
						isSelectPowerUp 							= false;
						enableStorePower((STORE)Store.SharedInstance.StoreBowlingUnLockList[i]);
						Store.SharedInstance.StoreBowlingUnLockList.RemoveAt(i);
						j											= Store.SharedInstance.StoreBowlingUnLockList.Count;
						i 											= 0;//one listImage is removed from list
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Sets the flag for the chosen power to its unlock state in Store, then locks it again in
	/// Store. The vampire power also turns off the runner's collider and CharacterController.
	/// </summary>
	private void enableStorePower(STORE storeId)
	{
		switch(storeId)
		{
		case STORE.SPRING_BAT:
					use_Power_SpringBat			= Store.SharedInstance.isUnLock(storeId);
					break;
		case STORE.VAMPIRE_BATSMAN:
					use_Power_VampireBatsMan	= Store.SharedInstance.isUnLock(storeId);
					Runner.SharedInstance.transform.collider.enabled = false;
					Runner.SharedInstance.transform.GetComponent<CharacterController>().enabled = false;
					break;
		case STORE.BAT_MAD_UMPIRE:
					use_Power_BatMadUmpire		= Store.SharedInstance.isUnLock(storeId);
					break;
		case STORE.FIRE_BALL:
					use_Power_FireBall			= Store.SharedInstance.isUnLock(storeId);
					break;
		case STORE.SPEED_BALL:
					use_Power_SpeedBall			= Store.SharedInstance.isUnLock(storeId);
					break;
		case STORE.BALL_MAD_UMPIRE:
					use_Power_BallMadUmpire		= Store.SharedInstance.isUnLock(storeId);
					break;
		}
		Store.SharedInstance.Lock(storeId);
	}
	
	/// <summary>
	/// Shows the run-rate plate and refreshes the required rate. It slides the plate at 50 units a
	/// second until the offset passes 32, about 0.64 s, holds it for 1.4 s, slides it back and
	/// hides it.
	/// </summary>
	public	IEnumerator movedownRunRate()
	{
		showRunRate = true;
		runRateOffset		 	= 0;
		CalculateRequiredRunRate();
		while(runRateOffset <= runrateplatemovement)
		{
			// A zero-second wait yields, so each step of the slide runs on a later frame using
			// Time.deltaTime.
			yield return new WaitForSeconds(0f);
			runRateOffset 		+= Time.deltaTime * 50;
		}
		yield return new WaitForSeconds(1.4f);
		while(runRateOffset >= 0)
		{
			yield return new WaitForSeconds(0f);
			runRateOffset 		-= Time.deltaTime * 50;
		}
		showRunRate	= false;
		runRateOffset			= 0;
	}
	
	
	
	#region /*showEntireGroundView =0*/
	
	public void showEntireGroundView()
	{
		// Skipping the ground view goes to the toss in batting-and-bowling mode, and to the target
		// screen in the single-innings modes.
		if(gui.Button(8,580,116,53,IMAGE_TYPE.BTN_SKIP_NORMAL,IMAGE_TYPE.BTN_SKIP_ACTIVE,null,""))
		{
			if(SharedInstance.isBattingBowling)
			{
				SharedInstance.setCurrentInGameStateTo(INGAME_STATES.TOSS_SCREEN);
			}
			else
			{
				SharedInstance.setCurrentInGameStateTo(INGAME_STATES.TARGET_SCREEN);
			}
		}
	}
	
	private void TossScreen()
	{
		// The toss result opens when the umpire's toss animation has stopped playing or the skip
		// button is pressed.
		if((TossUmpireObject != null && !TossUmpireObject.animation.isPlaying) || gui.Button(8,580,116,53,IMAGE_TYPE.BTN_SKIP_NORMAL,IMAGE_TYPE.BTN_SKIP_ACTIVE,null,""))
		{
			setCurrentInGameStateTo(INGAME_STATES.TOSS_RESULT);
		}
	}
	
	/// <summary>
	/// Draws both teams. It then shows either the bat or bowl choice for a player who won the toss,
	/// or the opponent's choice, which TOSS_RESULT already saved.
	/// </summary>
	private void TossResult()
	{
		gui.DrawTexture(0,0,960,640,IMAGE_TYPE.TEX_SCORE_COMMON_BG);
		gui.DrawTexture(431,540,96,100,IMAGE_TYPE.TEX_RALLETEC_LOGO);
		gui.DrawTexture(137,8,70,36,IMAGE_TYPE.TEX_FLAG_INDIA + GameManager.SharedInstance.playerTeamIndex);
		
		gui.BeginGroup(218,15,214,24,"");
		// The group is 24 units high, and the strip is shifted up 24 units per team index, so one
		// row of the 192-unit strip shows (8 rows).
		gui.DrawTexture(0,-24*GameManager.SharedInstance.playerTeamIndex,214,192,IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
		gui.EndGroup();
		
		gui.Label(459, 18,50,35,"vs",16,Color.white);
		gui.DrawTexture(523,8,70,36,IMAGE_TYPE.TEX_FLAG_INDIA + GameManager.SharedInstance.opponentTeamIndex);
		gui.BeginGroup(599,15,214,24,"");
		gui.DrawTexture(0,-24*GameManager.SharedInstance.opponentTeamIndex,214,192,IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
		gui.EndGroup();

		if(playerWinToss)
		{
			gui.DrawTexture(181,153,595, 230, IMAGE_TYPE.TEX_TOSS_SCREEN_BG);
			gui.DrawTexture(268,181,420,43,IMAGE_TYPE.TEX_TOSS_CONGRATULATIONS);
			gui.Label(375, 337,300,75,"CHOOSE OPTION",20,Color.white);
			gui.Label(322, 236,500,75,"YOU HAVE WON THE TOSS",20,Color.white);

			if(gui.Button(195, 427,261,58,IMAGE_TYPE.BTN_TOSS_BATTING_NORMAL,IMAGE_TYPE.BTN_TOSS_BATTING_ACTIVE,null, ""))
			{
				// The choice is saved to PlayerPrefs first and read back, because later code
				// reloads isPlayerBatting from there.
				PlayerPrefs.SetInt("isPlayerBatting", 1);
				isPlayerBatting 		= PlayerPrefs.GetInt("isPlayerBatting") != 0;
				setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
			}
			if(gui.Button(504, 427,261,58,IMAGE_TYPE.BTN_TOSS_BOWLING_NORMAL,IMAGE_TYPE.BTN_TOSS_BOWLING_ACTIVE,null,""))
			{
				PlayerPrefs.SetInt("isPlayerBatting", 0);
				isPlayerBatting 		= PlayerPrefs.GetInt("isPlayerBatting") != 0;
				setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
			}
		}
		else
		{
			gui.DrawTexture(180,220,595,129,IMAGE_TYPE.TEX_TOSS_BG_BIG);
			gui.Label(275, 240,500,75,"OPPONENT WON AND SELECTED ",20,Color.white);
			if(opponentSelectToBat)
				gui.Label(400, 285,261,58,"BATTING",24,Color.white);
			else
				gui.Label(400, 285,261,58,"BOWLING",24,Color.white);
		}
	}
	
	
	/// <summary>
	/// Shows the batting team's flag and name with the target set when TARGET_SCREEN was entered.
	/// The side comes straight from PlayerPrefs.
	/// </summary>
	private void TargetScreeen()
	{
		gui.DrawTexture(0,0,960,640,IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(129,150,685,384,IMAGE_TYPE.TEX_TARGET_SCREEN_BG);
		gui.DrawTexture(431,540,96,100,IMAGE_TYPE.TEX_RALLETEC_LOGO);
		gui.DrawTexture(379,245,183, 113, IMAGE_TYPE.TEX_FLAG_INDIA + ((PlayerPrefs.GetInt("isPlayerBatting") == 1) ? GameManager.SharedInstance.playerTeamIndex : GameManager.SharedInstance.opponentTeamIndex));
		gui.BeginGroup(364,192,273,24,"");
		gui.DrawTexture(0, -24*((PlayerPrefs.GetInt("isPlayerBatting") == 1) ? GameManager.SharedInstance.playerTeamIndex : GameManager.SharedInstance.opponentTeamIndex),214,192,IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER);
		gui.EndGroup();
		gui.Label(245, 400,450,35,"NEED "+TargetRuns+" RUNS TO WIN",24,Color.white,TextAnchor.MiddleCenter);
		
		if(gui.Button(8,580,116,53,IMAGE_TYPE.BTN_SKIP_NORMAL,IMAGE_TYPE.BTN_SKIP_ACTIVE,null,""))
		{
			// Skipping cancels pending delayed state changes before opening batsman selection.
			stopCoroutine	= true;
			StopAllCoroutines();
			setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
		}
	}
	
	
	private	void	startBatsMenSelectScreen()
	{
	}
	
	/// <summary>
	/// The skip button leaves the return animation early, clearing banners and effects and
	/// cancelling delayed state changes.
	/// </summary>
	private	void	bowlerReturnBack()
	{
		if(gui.Button(8,580,116,53,IMAGE_TYPE.BTN_SKIP_NORMAL,IMAGE_TYPE.BTN_SKIP_ACTIVE,null,""))
		{
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
			stopCoroutine	= true;
			StopAllCoroutines();
			setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
		}
	}
	
	public	void showPitch()
	{
		// A mouse press on the pitch view starts the next ball setup.
		if(Input.GetMouseButtonDown(0))
		{	
			setCurrentInGameStateTo(INGAME_STATES.SET_GAMEPLAY);
		}
	}

	//----Batting---
	public void readyToPlay()
	{
		// When the player bats, with at most 3 runs run and no vampire power, it offers take run
		// and cancel run in turn, and toggleRunButton decides which one shows. When the computer
		// bats, it runs as soon as AIRunDecision is set and the batsman is inside the crease at
		// the end line.
		if(takeRunDecision && isPlayerBatting && BatsmanScript.SharedInstance.RunningRuns <= 3 && use_Power_VampireBatsMan == false)
		{

			//cancel_run
			if(Screen.width > 1024)
			{
				if(!toggleRunButton && gui.Button(819,227,131,85,IMAGE_TYPE.BTN_CANCEL_RUN_NORMAL,IMAGE_TYPE.BTN_CANCEL_ACTIVE,null,""))
				{
					BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.CANCEL_RUN);
					toggleRunButton	= true;
				}
			}
			else
			{
				if(!toggleRunButton && gui.Button(819,200,141,95,IMAGE_TYPE.BTN_CANCEL_RUN_NORMAL,IMAGE_TYPE.BTN_CANCEL_ACTIVE,null,""))
				{
					BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.CANCEL_RUN);
					toggleRunButton	= true;
				}
			}
			//take_run

			
			if(Screen.width > 1024)
			{
				if(toggleRunButton && gui.Button(855,227,62,85,IMAGE_TYPE.BTN_TAKE_RUN_NORMAL,IMAGE_TYPE.BTN_TAKE_RUN_ACTIVE,null,""))
				{
					BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);
					toggleRunButton	= false;
				}
			}
			else
			{
				if(toggleRunButton && gui.Button(855,200,72,95,IMAGE_TYPE.BTN_TAKE_RUN_NORMAL,IMAGE_TYPE.BTN_TAKE_RUN_ACTIVE,null,""))
				{
					BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);
					toggleRunButton	= false;
				}
			}
			
			
		}
		else if(AIRunDecision && !isPlayerBatting && BatsmanScript.SharedInstance.insideCrease  && BatsmanScript.SharedInstance.isBatsmanAtCreaseEndLine)
		{
			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);
		}
	}
	
	/// <summary>
	/// Forwards straight to ball cursor placement.
	/// </summary>
	public	void setGamePlay()
	{
		setCurrentInGameStateTo(INGAME_STATES.SET_BALL_CURSOR);
	}
	
	public void setBallCursor()
	{
		BallIndicatorScript.SharedInstance.setBallCursor();
	}
	
	public void setBowlingSpeed()
	{
		BallIndicatorScript.SharedInstance.setBowlingSpeed();
	}
	
	public	void	setSpinDirection()
	{
		BallIndicatorScript.SharedInstance.SetSpinDirection();
	}
	
	public void startBowling()
	{
	}
	
	//entering ground states
	public	void	 EnteringGroundState()
	{
		// Skipping the walk-in goes straight to bowler selection and stops the crowd sound started
		// on entry.
		if(gui.Button(8,580,116,53,IMAGE_TYPE.BTN_SKIP_NORMAL,IMAGE_TYPE.BTN_SKIP_ACTIVE,null,""))
		{
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
			GameManager.SharedInstance.selectBowler=true;
			Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
			GameManager.SharedInstance.stopAllCoroutine	= true;
			GameManager.SharedInstance.StopAllCoroutines();
			GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,transform);
		}
	}
	
	//exiting ground states
	private void ExitGround()
	{
		// Skipping the exit opens batsman selection and, after an over change or a possible
		// innings or match end, runs the game status check.
		if(gui.Button(8,580,116,53,IMAGE_TYPE.BTN_SKIP_NORMAL,IMAGE_TYPE.BTN_SKIP_ACTIVE,null,""))
		{
			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
			GameManager.SharedInstance.selectBatsman = true;
			GameManager.SharedInstance.stopAllCoroutine	= true;
			GameManager.SharedInstance.StopAllCoroutines();
			GameStates.SetCurrent_State_TO(GAME_STATE.BATSMAN_SELECT_SCREEN);
			
			if(GameManager.SharedInstance.OverChange 
				|| NoOfOversDone >= TotalOversToPlay 
				|| WicketCount >= 10
				|| (inningChange && (CurrentMatchRuns >= TargetRuns)))
			{
				// MatchEnd is cleared when the chase target is reached so CheckGameDecision
				// decides again.
				if(inningChange && (CurrentMatchRuns >= TargetRuns)){
					MatchEnd = false;
				}
				CheckGameStatus();
			}
			//sound stop
			MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC,transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,BowlerScript.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,Umpire.SharedInstance.transform);
		}
	}
	
	//cheer girls
	private	void	showCheerGirls()
	{
		// Skipping the cheer scene stops its sounds and coroutines, then routes to the dismissal
		// state matching the batsman's outStatus, or to BOWLER_RETURN_BACK when nobody is out.
		if(gui.Button(8,580,116,53,IMAGE_TYPE.BTN_SKIP_NORMAL,IMAGE_TYPE.BTN_SKIP_ACTIVE,null,""))
		{
			stopCoroutine = true;
			StopAllCoroutines();
			MySound.StopSound(SOUND_CLIP.CHEER_GIRLS,CheerGirls.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC,transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,BowlerScript.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,Umpire.SharedInstance.transform);
			GameManager.SharedInstance.stopAllCoroutine = true;
			GameManager.SharedInstance.StopAllCoroutines();
			
			if(BatsmanScript.SharedInstance.isBatsManOut)
			{
				// Only the outStatus text "Bowled out" counts as bowled, and any other text goes
				// to the caught state.
				SharedInstance.setCurrentInGameStateTo((BatsmanScript.SharedInstance.BatsmanObject.outStatus == "Bowled out" ? INGAME_STATES.BATSMAN_BOWLED : INGAME_STATES.BATSMAN_CATCHED));
			}
			else
			{
				//actually should show one more camera view, that is fielder return ball back to bowler
				SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BOWLER_RETURN_BACK);
			}
		}
	}
	#endregion	
	
	#region /* BatsmanOutStates */
	
	/// <summary>
	/// Skipping the disappointment scene clears banners and effects and walks the batsman off.
	/// </summary>
	private void dissapointMent()
	{
		if(gui.Button(8,580,116,53,IMAGE_TYPE.BTN_SKIP_NORMAL,IMAGE_TYPE.BTN_SKIP_ACTIVE,null,""))
		{
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
			setCurrentInGameStateTo(INGAME_STATES.BATSMAN_EXIT_GROUND);
		}
	}
	#endregion	
	
	#region /* BowlerFielderStates */
	
	private void bowlerSelectScreen()
	{
	}
	#endregion	
	
	#region /*BatsManExitStates*/
	
	private void batsmanSelectScreen()
	{
	}
	#endregion	
	
	#region /* InningEnd */ 
	private void inningEnd()
	{
	}
	#endregion	
	
	#region /* Match_End */ 
	private void matchEnd()
	{
	}
	#endregion	
	
	#region /* Tutorial States */
	
	private void bowlingTutorial()
	{
		// The bowling tutorial covers the screen until skipped, then play goes back to the pitch
		// view.
		gui.DrawTexture(0,0,960,640,IMAGE_TYPE.TEX_TUTORIAL_BOWLING);
		if(gui.Button(8,580,116,53,IMAGE_TYPE.BTN_SKIP_NORMAL,IMAGE_TYPE.BTN_SKIP_ACTIVE,null,""))
		{
			setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
		}
	}
	
	private void battingTutorial()
	{
		// The batting tutorial covers the screen until skipped, then play goes back to the pitch
		// view.
		gui.DrawTexture(0,0,960,640,IMAGE_TYPE.TEX_TUTORIAL_BATTING);
		if(gui.Button(8,580,116,53,IMAGE_TYPE.BTN_SKIP_NORMAL,IMAGE_TYPE.BTN_SKIP_ACTIVE,null,""))
		{
			setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
		}
	}

	#endregion	
}
