/*
 * Runs the game's menu and match-flow layer. It keeps one persistent instance, loads fixed team,
 * squad and fixture data, and registers one drawing method per GAME_STATE with GameStates. Each
 * screen method draws its widgets and, when a button is pressed, writes choices to PlayerPrefs or
 * to fields and moves GameStates to the next state, sometimes after a delay through
 * setGameStateAfter or together with a scene load. Quick-match and tournament paths both end in
 * GetTeamInfo building PlayerTeam and OpponentTeam, which the select screens, scoreboard and
 * innings summary read alongside InGamecontroller. Tournament progress lives in PlayerPrefs and is
 * reloaded into fields by setTournamentParameters before tournament screens show it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Seconds over which a released scroll on the achievements list eases from its release speed
	/// to rest; Achievements divides the time since release by this value to get the easing
	/// fraction.
	/// </summary>
	const float inertiaDuration = 0.5f;
		
	/// <summary>
	/// Set by the first Awake to run; any later GameManager finds it already set to another object
	/// and destroys itself.
	/// </summary>
	public static GameManager current = null;
    public Transform myTransform;
	
	/// <summary>
	/// Honoured only inside the editor: setGameData then zeroes purchases, achievements, tournament
	/// keys, coins, the points table and tutorial flags before anything is read back.
	/// </summary>
	public bool ResetDataBase;
	/// <summary>
	/// Time.time mark that Loading measures its 5 second wait from; Loading resets it when it moves
	/// on.
	/// </summary>
	public float StartTime;
	
	/// <summary>
	/// Cache for SharedInstance, filled by a scene search on the first read; it is kept apart from
	/// current, which Awake sets.
	/// </summary>
	private static GameManager _instance;
	
	/// <summary>
	/// When true, a finished StateDelay still applies its side effects but skips its state switch;
	/// setGameStateAfter and the select screens' Continue buttons set it back to false.
	/// </summary>
	public bool stopAllCoroutine;
	/// <summary>
	/// Set to true each time a StateDelay finishes its wait.
	/// </summary>
	public bool canUserLogin;
	/// <summary>
	/// In-memory copy of the saved coin balance; updateTotalcoinsEarned changes the field and the
	/// PlayerPrefs key together.
	/// </summary>
	public int TotalCoinsEarned;
	/// <summary>
	/// Tournament round as GetTournamentOpponentTeam reads it: 0 to 2 are the group matches, 3 is
	/// the semi-final and 4 is the final.
	/// </summary>
	public int playerTournamentRoundIndex;
	
	/// <summary>
	/// Tournament wins counted so far; GameDecision needs at least 2 at the end of round 2 to send
	/// the player to the semi-final.
	/// </summary>
	public int playerTournamentWinCount;
	
	/// <summary>
	/// Ground for the current tournament match as a position in GROUND, chosen by
	/// GetTournamentOpponentTeam and written to the GroundIndex key by setTournamentParameters.
	/// </summary>
	public int TourGroundIndex;
	
	public bool isPlayingTournament;
	
	/// <summary>
	/// Saved under the key isPlayerInGroupA with the values inverted: 0 means group A and 1 means
	/// group B, so a fresh install with no key reads as group A.
	/// </summary>
	public bool isPlayerInGroupA;
	/// <summary>
	/// Keeps the first GameManager alive across scene loads and destroys any later copy; the early
	/// return stops a copy from overwriting current or myTransform.
	/// </summary>
	public void Awake()
	{		
		if (current != null && current != this)
		{
			Destroy(gameObject);
			return;
	    }
    	
		else
		{
			DontDestroyOnLoad(gameObject);
			current = this;
			myTransform = transform;			
		}	
        // Adds a GUIManager to this object when it has none, so the component is present from
        // Awake onward, before Start registers any screen.
        if (myTransform.gameObject.GetComponent<GUIManager>() == null)
			myTransform.gameObject.AddComponent<GUIManager>();
	}
	
	
	/// <summary>
	/// Lazy lookup: the first read searches the loaded scenes for a GameManager and caches it; it
	/// yields null while none exists, which OnApplicationFocus checks before using the state.
	/// </summary>
	public static GameManager SharedInstance
	{
	    get
	    {
			if (_instance == null)
			{
		            _instance = FindObjectOfType(typeof(GameManager)) as GameManager;
		    }

	        return _instance;
		}
	}
	
	void Start ()
	{
		// Team lists, dictionaries and saved tournament fields must be filled before any
		// registered screen draws, because those screens index TEAMS, GROUND and the saved indexes
		// directly.
		setGameData();
		
		StartTime = Time.time;
		RegisterGameStates();
		// The first splash state shows at once; the two calls below start independent coroutines
		// that move to the second splash state after 3 seconds and to MAIN_MENU after 6.
		GameStates.SetCurrent_State_TO( GAME_STATE.RELIANCE_GAMES);
		setGameStateAfter(GAME_STATE.SYTAREX_TROPHY, 3);
		setGameStateAfter(GAME_STATE.MAIN_MENU, 6);
	}
	#region "gamestate delay coroutine"
	/// <summary>
	/// Schedules a state change sec seconds from now. Clearing stopAllCoroutine here lets the new
	/// switch happen; the select screens' Continue buttons call StopAllCoroutines, which cancels
	/// every switch still pending.
	/// </summary>
	public void setGameStateAfter(GAME_STATE state, float sec)
	{
		stopAllCoroutine = false;
		StartCoroutine(StateDelay(state, sec));
	}
	
	/// <summary>
	/// Deferred half of setGameStateAfter: after the wait it applies side effects tied to the
	/// target state, then switches unless the result screen is already showing or the stop flag is
	/// set.
	/// </summary>
	IEnumerator StateDelay(GAME_STATE state,float sec)
	{
		yield return new WaitForSeconds(sec);
		
		canUserLogin = true;
		
		// A delayed move to the points table first reloads tournament fields, so the table shows
		// the current round, group and opponent.
		if (state == GAME_STATE.GROUP_POINTS_TABLE)
		{
			setTournamentParameters();
		}
		// If a select screen is either the current or the target state, both automatic picks are
		// re-armed and InGamecontroller moves to its player selection step or straight to pitch
		// loading, as its showPlayerSelectScreenAtStart flag says.
		if (GameStates.currentState == GAME_STATE.BATSMAN_SELECT_SCREEN || GameStates.currentState == GAME_STATE.BOWLER_SELECT_SCREEN 
			|| state == GAME_STATE.BATSMAN_SELECT_SCREEN || state == GAME_STATE.BOWLER_SELECT_SCREEN 
			|| state == GAME_STATE.START_BATSMAN_SELECT_SCREEN || GameStates.currentState == GAME_STATE.START_BATSMAN_SELECT_SCREEN)
		{
			selectBatsman = true;
			selectBowler = true;
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(InGamecontroller.SharedInstance.showPlayerSelectScreenAtStart?INGAME_STATES.PLAYER_SELECTION_SCREEN:INGAME_STATES.PITCH_LOADING);
		}
		// GAME_DECISION takes priority over late timers: once the result screen is up, a switch
		// scheduled earlier in the match is dropped.
		if (GameStates.currentState != GAME_STATE.GAME_DECISION && stopAllCoroutine == false)
		{
			GameStates.SetCurrent_State_TO(state);
		}
		
		// A MAIN_MENU target also loads the MainMenu scene; the test against the second splash
		// state only matters when the switch above was skipped and that splash state is still
		// current.
		if (state == GAME_STATE.MAIN_MENU && GameStates.currentState != GAME_STATE.SYTAREX_TROPHY)
		{
			Application.LoadLevel("MainMenu");
		}	
	}
	#endregion
	/// <summary>
	/// Per-team x offsets for the points-table marker, indexed by TournamentplayerTeamIndex, so it
	/// needs one entry for each of the 8 teams; its values come from the inspector.
	/// </summary>
	public int[] Astrix;
	public int TempX, TempY;
	public int teamMember;
	public int PlayerCurrentIndex;
	#region " game data "
	/// <summary>
	/// Fills the fixed team data and reads saved progress. Dictionary.Add throws on a repeated key,
	/// so this must run once per instance, which Start provides.
	/// </summary>
	public void setGameData()
	{
		// Starting bowler and striker positions; the select screens overwrite both when they run.
		BowlerIndex=0;
		BatsManIndex=2;
		selectOpener = true;
		// TEAMS order fixes the team index used everywhere else: flag image
		// TEX_FLAG_INDIA+index, name strip row, Teams_lowerCase.
		TEAMS.Add("INDIA");
		TEAMS.Add("PAKISTAN");
		TEAMS.Add("SOUTH AFRICA");
		TEAMS.Add("WEST INDIES");
		TEAMS.Add("AUSTRALIA");
		TEAMS.Add("ENGLAND");
		TEAMS.Add("NEW ZEALAND");
		TEAMS.Add("SRI LANKA");

		// Each value holds 11 '#'-separated entries, one per squad position. GetTeamInfo splits it
		// and uses the position as PlayerId, so entry k must describe the same player as entry k
		// in BatsMan_Type and Bowler_Bowling_Type for that team.
		Team.Add("INDIA", "V.KULHI#G.GUMBHIR#A.RAHENE#V.SEWHAGH#Y.SING#S.RANA#R. JADAJA#M. DHUNI(C)#I. PATAHN#Z. KAHN#R.AHSWIN");
		Team.Add("ENGLAND", "A.CUK(C)#I.BALE#K.PETESON#J.RUUT#E.MURGEN#K.BUPARA#S. FINE#S. BRUOD#S. PETEL#D. BRRIGGS#G.SWAAN");
		Team.Add("AUSTRALIA", "M.CARK(C)#G.BELEI#S.WASON#D.WANER#A.FENSH#S.MERCH#T.PEAIN#M.JONSON#M.STIRC#P.COMENS#B.HILFEHUS");
		Team.Add("SRI LANKA", "U.THERANGA#L.THERIMENE#J.KULATUNA#M.JAVAWERDAN#T.KANDMBI#D.CHAND#A.MATTEW(C)#D.PARERA#T.PERARA#T.THUSHERA#A.MANDES");

		Team.Add("PAKISTAN", "I. FARHADT#I. NAZER#A. SHAEZAD#N. JAMISHED#M.HAQ(C)#S. AFRIDI#A. SHAFEQ#K.AMKAL#U. GOL#W.RIEAZ#S. AJVAL");
		Team.Add("SOUTH AFRICA", "G.SMIHT#AB. VELIRS#J. KLALIS#H. ANLA#E.PLASUS(C)#C. MELLER#J. ONTENG#D. ELGER#J. BETHA#M. DALENGE#L. TOTSEBE");
		Team.Add("NEW ZEALAND", "M.GAPTEL#H.RETERFORD#D.FLIN#R.TAILER(C)#B.MACALUM#K.WILLIANSUN#N.MACULUM#J.OREM#J.FRENKLEN#K.MEALS#T.BOUT");
		Team.Add("WEST INDIES", "A. BARTH#J. CHELRES#C.GAYEL#D.BREVA#K. POLLAR#M. SAMULS#D. RAMDIEN#D.SEIMY(C)#A. RASALL#D.SMETH#T.BSET");

		// Group lists hold the same strings as TEAMS: group A is TEAMS 4 to 7 and group B is TEAMS
		// 0 to 3, which GroupsPointTable relies on when it draws name rows straight from TEAMS
		// positions.
		Group_A.Add("AUSTRALIA");
		Group_A.Add("ENGLAND");
		Group_A.Add("NEW ZEALAND");
		Group_A.Add("SRI LANKA");
		Group_B.Add("INDIA");
		Group_B.Add("PAKISTAN");
		Group_B.Add("SOUTH AFRICA");
		Group_B.Add("WEST INDIES");

		// RH or LH per squad position; GetTeamInfo maps RH to a right-hand batsman and every other
		// label to left-hand.
		BatsMan_Type.Add("INDIA", "RH#LH#RH#RH#LH#LH#LH#RH#LH#LH#RH");
		BatsMan_Type.Add("ENGLAND", "LH#RH#RH#RH#LH#RH#RH#RH#RH#RH#RH");
		BatsMan_Type.Add("AUSTRALIA", "RH#RH#RH#LH#RH#LH#RH#LH#LH#RH#RH");
		BatsMan_Type.Add("SRI LANKA", "LH#LH#RH#RH#LH#RH#RH#RH#LH#RH#RH");

		BatsMan_Type.Add("PAKISTAN", "LH#RH#RH#LH#LH#RH#RH#RH#RH#LH#RH");
		BatsMan_Type.Add("SOUTH AFRICA", "LH#RH#RH#RH#RH#LH#RH#LH#RH#RH#RH");
		BatsMan_Type.Add("NEW ZEALAND", "RH#LH#LH#RH#RH#RH#RH#LH#LH#RH#LH");
		BatsMan_Type.Add("WEST INDIES", "RH#RH#LH#RH#RH#RH#RH#RH#RH#RH#RH");

		Run_Rate.Add("INDIA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("ENGLAND", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("AUSTRALIA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("SRI LANKA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");

		Run_Rate.Add("PAKISTAN", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("SOUTH AFRICA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("NEW ZEALAND", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("WEST INDIES", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");


		Bowler_Type.Add("INDIA", "Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand");
		Bowler_Type.Add("ENGLAND", "Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand");
		Bowler_Type.Add("AUSTRALIA", "Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
		Bowler_Type.Add("SRI LANKA", "Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");

		Bowler_Type.Add("PAKISTAN", "Left-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
		Bowler_Type.Add("SOUTH AFRICA", "Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
		Bowler_Type.Add("NEW ZEALAND", "Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand");
		Bowler_Type.Add("WEST INDIES", "Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Left-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand");

		// Bowling style per squad position. GetTeamInfo recognises only Fast, Medium Fast and
		// Spin, so players marked No keep the default BowlerBowlingType and the bowler screens
		// leave out everyone whose type is BOWLER_TYPE.NONE.
		Bowler_Bowling_Type.Add("INDIA", "No#No#No#Spin#Spin#Spin#Spin#No#Medium Fast#Fast#Spin");
		Bowler_Bowling_Type.Add("ENGLAND", "No#No#No#No#No#No#Medium Fast#Medium Fast#Spin#Spin#Spin");
		Bowler_Bowling_Type.Add("AUSTRALIA", "Spin#Medium Fast#Medium Fast#No#No#Spin#No#Fast#Fast#Fast#Fast");
		Bowler_Bowling_Type.Add("SRI LANKA", "No#No#No#No#No#No#Medium Fast#Spin#Spin#Fast#Spin");

		Bowler_Bowling_Type.Add("PAKISTAN", "Spin#Spin#Spin#Spin#No#Spin#Spin#No#Fast#Fast#Spin");
		Bowler_Bowling_Type.Add("SOUTH AFRICA", "No#No#Medium Fast#No#Spin#Spin#Spin#Spin#Spin#Fast#Fast");
		Bowler_Bowling_Type.Add("NEW ZEALAND", "Spin#No#No#No#Medium Fast#Spin#Spin#Medium Fast#Fast#Fast#Fast");
		Bowler_Bowling_Type.Add("WEST INDIES", "Spin#No#Spin#Medium Fast#Medium Fast#Spin#No#Medium Fast#Fast#Medium Fast#Fast");

		Bowler_Average.Add("INDIA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("ENGLAND", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("AUSTRALIA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("SRI LANKA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");

		Bowler_Average.Add("PAKISTAN", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("SOUTH AFRICA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("NEW ZEALAND", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("WEST INDIES", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");

		// Ground starts at 0 on each launch. GROUND's order fixes the index that the rows of the
		// TEX_GROUND_NAMES strip, GroundIndex and TourGroundIndex all use.
		PlayerPrefs.SetInt("GroundIndex", 0);
		GROUND.Add("BRIT OVAL");
		GROUND.Add("EDGBASTON");
		GROUND.Add("SWALEC");
		// Per team: three group-stage opponents in round order, then the ground for each of those
		// rounds. For example, INDIA in round 1 plays Details[1] = WEST INDIES at Details[4] =
		// BRIT OVAL, which is GROUND index 0.
		Matches.Add("INDIA", "SOUTH AFRICA#WEST INDIES#PAKISTAN#SWALEC#BRIT OVAL#EDGBASTON");
		Matches.Add("PAKISTAN", "WEST INDIES#SOUTH AFRICA#INDIA#BRIT OVAL#EDGBASTON#EDGBASTON");
		Matches.Add("SOUTH AFRICA", "INDIA#PAKISTAN#WEST INDIES#SWALEC#EDGBASTON#SWALEC");
		Matches.Add("WEST INDIES", "PAKISTAN#INDIA#SOUTH AFRICA#BRIT OVAL#BRIT OVAL#SWALEC");
		Matches.Add("AUSTRALIA", "ENGLAND#NEW ZEALAND#SRI LANKA#EDGBASTON#EDGBASTON#BRIT OVAL");
		Matches.Add("ENGLAND", "AUSTRALIA#SRI LANKA#NEW ZEALAND#EDGBASTON#BRIT OVAL#SWALEC");
		Matches.Add("NEW ZEALAND", "SRI LANKA#AUSTRALIA#ENGLAND#SWALEC#EDGBASTON#SWALEC");
		Matches.Add("SRI LANKA", "NEW ZEALAND#ENGLAND#AUSTRALIA#SWALEC#BRIT OVAL#BRIT OVAL");

		// Editor-only reset; the two loops zero every achievement and product key, so all of them
		// show as locked again afterwards.
		if (ResetDataBase && Application.isEditor)
		{
			PlayerPrefs.SetInt("SPRING BAT", 0);
			PlayerPrefs.SetInt("VAMPIRE BATSMAN", 0);
			PlayerPrefs.SetInt("BAT MAD UMPIRE", 0);
			PlayerPrefs.SetInt("FIRE BALL", 0);
			PlayerPrefs.SetInt("SPEED BALL", 0);
			PlayerPrefs.SetInt("BALL MAD UMPIRE", 0);
			PlayerPrefs.SetInt("TournamentplayerTeamIndex", 0);
			PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 0);
			PlayerPrefs.SetInt("playerTournamentRoundIndex", 0);
			PlayerPrefs.SetInt("playerTournamentWinCount", 0);
			
			for (int i = 0; i < AchievementIcons.Length; i++)
				{
					PlayerPrefs.SetInt(AchievementIcons[i], 0);
				}
			for (int i = 0; i < StoreProducts.Length; i++)
				{
					PlayerPrefs.SetInt(StoreProducts[i], 0);
				}
			PlayerPrefs.SetInt("TotalCoinsEarned",0);
			// Zeroes the in-memory 4x4 table and then writes all 16 GroupTable keys, so the table
			// reloaded below is empty too.
			ResetGroupsPointTable();
			saveGroupTable();
			
			PlayerPrefs.SetInt("showBowlingTutorial", 0);
			PlayerPrefs.SetInt("showBattingtutorial", 0);
		}
			
		
			
		// A first launch starts with a balance of 1000 coins; later launches keep whatever balance
		// was saved.
		if (!PlayerPrefs.HasKey("TotalCoinsEarned"))
		{
			PlayerPrefs.SetInt("TotalCoinsEarned", 1000);
		}
		
		// Reloads the saved tournament into fields so the menu can resume it. GetInt returns 0 for
		// a missing key, which reads as round 0, no wins, team 0 and group A.
		getGroupTableData();
		TournamentplayerTeamIndex = PlayerPrefs.GetInt("TournamentplayerTeamIndex");
		playerTournamentRoundIndex = PlayerPrefs.GetInt("playerTournamentRoundIndex");
		isPlayerInGroupA = PlayerPrefs.GetInt("isPlayerInGroupA") == 0;
		playerTournamentWinCount = PlayerPrefs.GetInt("playerTournamentWinCount");
		TotalCoinsEarned = PlayerPrefs.GetInt("TotalCoinsEarned");
		// Drag area for the achievements list. On screens wider than 1024 px its size scales with
		// the screen; for example, at 1136x640 it becomes 570*1136/960 = 674.5 wide and
		// 410*640/640 = 410 high.
		if (Screen.width > 1024)
		{
			touchZone = new Rect(700f, 244f, 570 * Screen.width / 960f, 410 *Screen.height/640f);
		}
		else
		{
			touchZone = new Rect(306f, 122f, 570f, 410f);
		}
	}
	
	#endregion
	
	#region " Create Game States"
	/// <summary>
	/// Binds each GAME_STATE to the method that draws that screen. Some of these methods are also
	/// called directly: store draws PopUp_Confirmation and PopUP_Success inline, and several
	/// screens draw Tournament_PopUp over themselves.
	/// </summary>
	public void RegisterGameStates ()
	{
		GameStates.RegisterStates (GAME_STATE.RALLETEC_LOGO, Ralletec_Logo);
		GameStates.RegisterStates (GAME_STATE.SYTAREX_LOGO, SYTAREX_Logo);
		GameStates.RegisterStates (GAME_STATE.LOADING, Loading);
		GameStates.RegisterStates (GAME_STATE.SOUND_ONOFF, SoundOnOff);
		GameStates.RegisterStates (GAME_STATE.SPLASH_SCREEN, SplashScreen);
		GameStates.RegisterStates (GAME_STATE.MAIN_MENU,MainMenu);
		GameStates.RegisterStates (GAME_STATE.SELECT_TEAM,SelectTeam);
		GameStates.RegisterStates (GAME_STATE.OTHER_SELECTION,OtherSelection);
		GameStates.RegisterStates (GAME_STATE.PLAY_MODE,Playmode);
		GameStates.RegisterStates (GAME_STATE.GAMECENTER,GameCenter);
		GameStates.RegisterStates (GAME_STATE.ABOUT_US,AboutUs);
		GameStates.RegisterStates (GAME_STATE.HELP,help);
		GameStates.RegisterStates (GAME_STATE.INGAME,InGame);
		GameStates.RegisterStates (GAME_STATE.PAUSE_MENU,PauseMenu);
		GameStates.RegisterStates (GAME_STATE.SCORE_BOARD,ScoreBoard);
		GameStates.RegisterStates (GAME_STATE.STORE,store);
		GameStates.RegisterStates (GAME_STATE.ACHIEVEMENTS,Achievements);
		GameStates.RegisterStates (GAME_STATE.SELECT_TEAM_TOUR,SelectTeamTour);
		GameStates.RegisterStates (GAME_STATE.GROUP_POINTS_TABLE,GroupsPointTable);
		GameStates.RegisterStates (GAME_STATE.OTHER_SELECTIONTOUR,OtherSelectionTour);
		GameStates.RegisterStates (GAME_STATE.INNINGS_END,InningsEnd);
		GameStates.RegisterStates (GAME_STATE.PAUSE_TO_MAIN_MENU,Pause_Main_Menu);
		GameStates.RegisterStates (GAME_STATE.GAME_DECISION,GameDecision);
		GameStates.RegisterStates (GAME_STATE.START_BATSMAN_SELECT_SCREEN,StartBatsmanSelectScreen);
		GameStates.RegisterStates (GAME_STATE.BATSMAN_SELECT_SCREEN,BatsmanSelectScreen);
		GameStates.RegisterStates (GAME_STATE.BOWLER_SELECT_SCREEN,BowlerSelectScreen);
		GameStates.RegisterStates (GAME_STATE.POPUP_CONFIRMATION, PopUp_Confirmation);
		GameStates.RegisterStates (GAME_STATE.POPUP_SUCCESS, PopUP_Success);
		GameStates.RegisterStates (GAME_STATE.TOUR_TEAMS_MATCH, Tour_Teams_Match);
		GameStates.RegisterStates (GAME_STATE.RELIANCE_PARTNER, Reliance_Partner);
		GameStates.RegisterStates (GAME_STATE.RELIANCE_GAMES, Reliance_Games);
		GameStates.RegisterStates (GAME_STATE.SYTAREX_TROPHY, sytarex_Trophy);
		
	}
	#endregion
	#region " In Scene Work"
	/// <summary>
	/// Picks one of three full-screen images by screen width: exactly 1024 or 2048 px, any other
	/// width above 1024, and everything narrower.
	/// </summary>
	void Reliance_Partner ()
	{
		if (Screen.width == 1024 || Screen.width == 2048)
		{
			gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_RELIANCE_PARTNER_2048);
		}
		else if (Screen.width > 1024)
		{
			gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_RELIANCE_PARTNER_1136);
		}
		else
		{
			gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_RELIANCE_PARTNER);
		}
	}
	void Reliance_Games ()
	{
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_RELIANCE_GAMES);
	}
	void sytarex_Trophy ()
	{
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_SYTAREX_TROPHY);
	}
	void Ralletec_Logo ()
	{
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_LOADING_RALLETEC_LOGO);
	}
	void SYTAREX_Logo ()
	{
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_LOADING_SYTAREX_LOGO);
	}
	/// <summary>
	/// Stays for 5 seconds measured from StartTime, then resets the mark and moves to SOUND_ONOFF.
	/// </summary>
	void Loading ()
	{
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_BG_LOADING);
		if (Time.time - StartTime >= 5)		
		{
			StartTime = Time.time;
			GameStates.SetCurrent_State_TO( GAME_STATE.SOUND_ONOFF);	
		}
	}
	/// <summary>
	/// Both buttons lead to SPLASH_SCREEN; neither of them changes the sound setting here.
	/// </summary>
	void SoundOnOff ()
	{
		if (gui.Button (450f, 70f, 50f, 30f, IMAGE_TYPE.BTN_PLAY_NORMAL,IMAGE_TYPE.BTN_PLAY_ACTIVE, transform) )
		{
			GameStates.SetCurrent_State_TO( GAME_STATE.SPLASH_SCREEN);
		}	
		if (gui.Button (570f, 70f, 50f, 30f, "On"))
		{
			GameStates.SetCurrent_State_TO( GAME_STATE.SPLASH_SCREEN);
		}	
	}
	/// <summary>
	/// A press of the primary mouse button moves on to MAIN_MENU.
	/// </summary>
	void SplashScreen ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			GameStates.SetCurrent_State_TO( GAME_STATE.MAIN_MENU);
		}	
	}

	/// <summary>
	/// Stops the menu music and marks isLoading before the scene swap; MainMenu clears isLoading
	/// again whenever it draws.
	/// </summary>
	void LoadLevel(string LevelName)
	{
		MySound.StopSound(SOUND_CLIP.MAIN_MENU,Camera.main.transform);
		isLoading=true;
		Application.LoadLevel(LevelName);
	}


	/// <summary>
	/// Losing focus during a match opens the pause menu, which itself holds timeScale at 0; the
	/// SharedInstance test fails while no GameManager is in the scene.
	/// </summary>
	void OnApplicationFocus (bool hasFocus)
	{
		print ("pausestatus" + hasFocus);
		if (!hasFocus && SharedInstance != null && GameStates.currentState == GAME_STATE.INGAME)
		{
			GameStates.SetCurrent_State_TO( GAME_STATE.PAUSE_MENU);
		}	
	}

	/// <summary>
	/// Draws one of three layouts chosen by Screen.width (1024 or 2048, any other width above 1024,
	/// and the rest). All three offer the same buttons with the same targets at different
	/// positions; they differ only in the tournament button's extra steps.
	/// </summary>
	void MainMenu()
	{
		MySound.playSound(SOUND_CLIP.MAIN_MENU,Camera.main.transform,true);
		isLoading=false;
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_MENU_BG);
		gui.DrawTexture (12f, 540f, 96f, 100f, IMAGE_TYPE.TEX_RALLETEC_LOGO);
		if (Screen.width == 1024 || Screen.width == 2048)
		{
		gui.DrawTexture (413f, 225f, 470f, 385f, IMAGE_TYPE.TEX_MENU_BTN_BG);
		// The store opens on the batting tab with no success popup, after the coin prices have
		// been refreshed.
		if (gui.Button(685f, 7f, 89f, 104f ,IMAGE_TYPE.BTN_STORE_NORMAL,IMAGE_TYPE.BTN_STORE_ACTIVE))
			{
				Store_Batting_Tab = true;
				store_popup_success = false;
				getRalletecPricingDetails();
				GameStates.SetCurrent_State_TO(GAME_STATE.STORE);	
			}
		if (gui.Button(812f, 7f, 90f, 103f ,IMAGE_TYPE.BTN_HELP_NORMAL,IMAGE_TYPE.BTN_HELP_ACTIVE))
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.HELP);	
			}
		if (gui.Button(560f, 338f, 265f, 50f ,IMAGE_TYPE.BTN_QUICK_MATCH_NORMAL,IMAGE_TYPE.BTN_QUICK_MATCH_ACTIVE))
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);	
			}
		// Tournament entry: a saved flag of 0 means no tournament to resume, so the player picks a
		// team. Otherwise the saved tournament resumes, with rounds 0 to 2 landing on the points
		// table and rounds 3 and 4 on the match card.
		if (gui.Button(560f, 390f, 265f, 50f ,IMAGE_TYPE.BTN_TOURNAMENT_NORMAL,IMAGE_TYPE.BTN_TOURNAMENT_ACTIVE))
			{
				isPlayingTournament = true;
				if (PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen") == 0)
					{
						Tournament_PopUp_Flag = false;
						GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
					}
				else
					{
					// This layout applies a bought jump to the semi-final on resume, saving round
					// 3 and 3 wins before setTournamentParameters reloads them, so the match card
					// shows a semi-final opponent.
					if (Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL))
					{
						setJumpToSemiFinal_From_Menu();
					}
						setTournamentParameters();
						// While this flag is set, GroupsPointTable and Tour_Teams_Match draw the
						// keep-same-team question over themselves.
						Tournament_PopUp_Flag = true;
						if (SharedInstance.playerTournamentRoundIndex < 3)
						{
							GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
						}
						else
						{
							GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);	
						}
					}
			}
		if (gui.Button(560f, 441f, 265f, 50f ,IMAGE_TYPE.BTN_ABOUT_US_NORMAL,IMAGE_TYPE.BTN_ABOUT_US_ACTIVE))
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.ABOUT_US);	
			}
		// ToggleButton starts from the current soundON value and its result is passed straight
		// back to MySound, so a tap flips the setting.
		MySound.SharedInstance.setSoundMode(gui.ToggleButton(3f,1f,71f,72f,IMAGE_TYPE.BTN_SOUND_OFF,IMAGE_TYPE.BTN_SOUND_ON,MySound.SharedInstance.soundON));
		}
		else if (Screen.width > 1024)
		{
			gui.DrawTexture (425f, 202f, 400f, 441f, IMAGE_TYPE.TEX_MENU_BTN_BG);	
			if (gui.Button(685f, 7f, 89f, 104f ,IMAGE_TYPE.BTN_STORE_NORMAL,IMAGE_TYPE.BTN_STORE_ACTIVE))
			{
				Store_Batting_Tab = true;
				getRalletecPricingDetails();
				store_popup_success = false;
				GameStates.SetCurrent_State_TO(GAME_STATE.STORE);	
			}
		if (gui.Button(812f, 7f, 90f, 103f ,IMAGE_TYPE.BTN_HELP_NORMAL,IMAGE_TYPE.BTN_HELP_ACTIVE))
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.HELP);	
			}
		if (gui.Button(547f, 328f, 238f, 59f ,IMAGE_TYPE.BTN_QUICK_MATCH_NORMAL,IMAGE_TYPE.BTN_QUICK_MATCH_ACTIVE))
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);	
			}
		if (gui.Button(547f, 388f, 238f, 59f ,IMAGE_TYPE.BTN_TOURNAMENT_NORMAL,IMAGE_TYPE.BTN_TOURNAMENT_ACTIVE))
			{
				isPlayingTournament = true;
				if (PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen") == 0)
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
				}
				else
				{
					setTournamentParameters();
					Tournament_PopUp_Flag = true;
					if (SharedInstance.playerTournamentRoundIndex < 3)
						{
							GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
						}
					else
						{
							GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);	
						}
					}
					// This layout logs the TOURNAMENT event on every press of the button, whether
					// a new tournament starts or a saved one resumes.
					FlurryIntegration.SharedInstance.LogEventsFlurry("" + FLURRY_EVENTS.TOURNAMENT);
			}
		if (gui.Button(547f, 448f, 238f, 59f ,IMAGE_TYPE.BTN_ABOUT_US_NORMAL,IMAGE_TYPE.BTN_ABOUT_US_ACTIVE))
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.ABOUT_US);
			}
		
		MySound.SharedInstance.setSoundMode(gui.ToggleButton(3f,1f,71f,72f,IMAGE_TYPE.BTN_SOUND_OFF,IMAGE_TYPE.BTN_SOUND_ON,MySound.SharedInstance.soundON));
		}
		else
		{
			gui.DrawTexture (413f, 225f, 441f, 441f, IMAGE_TYPE.TEX_MENU_BTN_BG);
			if (gui.Button(685f, 7f, 89f, 104f ,IMAGE_TYPE.BTN_STORE_NORMAL,IMAGE_TYPE.BTN_STORE_ACTIVE))
			{
				Store_Batting_Tab = true;
				store_popup_success = false;
				getRalletecPricingDetails();
				GameStates.SetCurrent_State_TO(GAME_STATE.STORE);	
			}
		if (gui.Button(812f, 7f, 90f, 103f ,IMAGE_TYPE.BTN_HELP_NORMAL,IMAGE_TYPE.BTN_HELP_ACTIVE))
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.HELP);	
			}
		if (gui.Button(554f, 353f, 248f, 59f ,IMAGE_TYPE.BTN_QUICK_MATCH_NORMAL,IMAGE_TYPE.BTN_QUICK_MATCH_ACTIVE))
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);	
			}
		if (gui.Button(554f, 414f, 248f, 59f ,IMAGE_TYPE.BTN_TOURNAMENT_NORMAL,IMAGE_TYPE.BTN_TOURNAMENT_ACTIVE))
			{
				isPlayingTournament = true;
				if (PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen") == 0)
				{
					Tournament_PopUp_Flag = false;
					GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
				}
				else
				{
					setTournamentParameters();
					Tournament_PopUp_Flag = true;
					if (SharedInstance.playerTournamentRoundIndex < 3)
						{
							GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
						}
					else
						{
							GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);	
						}
					}
			}
		if (gui.Button(554f, 475f, 248f, 58f ,IMAGE_TYPE.BTN_ABOUT_US_NORMAL,IMAGE_TYPE.BTN_ABOUT_US_ACTIVE))
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.ABOUT_US);	
			}
		
		MySound.SharedInstance.setSoundMode(gui.ToggleButton(3f,1f,71f,72f,IMAGE_TYPE.BTN_SOUND_OFF,IMAGE_TYPE.BTN_SOUND_ON,MySound.SharedInstance.soundON));
		}
	}
	/// <summary>
	/// Two carousels choose distinct teams for a quick match; each arrow skips the index held by
	/// the other side and wraps across the range 0 to 7.
	/// </summary>
	void SelectTeam()
	{
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_COMMON_BG);		
		gui.DrawTexture(60f,160f,848f,325f,IMAGE_TYPE.TEX_SELECT_TEAM_BG);	
		gui.DrawTexture(431f,540f, 96f, 100f,IMAGE_TYPE.TEX_RALLETEC_LOGO);
		
		gui.BeginGroup(105f,240f,214f,24f,string.Empty);
		// The name image is an 8-row strip, 24 px per row, seen through a group 24 px high, so
		// shifting it up by 24 per index shows one name. For example, index 2 moves the strip up
		// 48 px and shows its third row.
		gui.DrawTexture(0f,-24*playerTeamIndex,214f,192f,IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER);
		gui.EndGroup();
		// Flag images are laid out in IMAGE_TYPE from TEX_FLAG_INDIA onward, in TEAMS order.
		gui.DrawTexture(166f,308f,183f,113f,IMAGE_TYPE.TEX_FLAG_INDIA + playerTeamIndex);
		if (gui.Button(100f,334f,68f,68f,IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL,IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE) )
		{
			// Steps left, and steps once more if it lands on the opponent. For example, player 1
			// with opponent 0 goes to 0, then to -1, and the wrap below makes it 7.
			playerTeamIndex--; 
			if (playerTeamIndex == opponentTeamIndex)
			{
				playerTeamIndex--; 
			}
			// Wrapping from below starts at 7 and skips the opponent; for example, player 0 with
			// opponent 7 wraps to 6.
			if (playerTeamIndex < 0)// if player is in 0 th index and on pressinng left arrow updation in team list
			{
				int i=7;
				while(i == opponentTeamIndex && i >=0)
				{
					i--;		
				}
				playerTeamIndex = i;
			}				
		}
		
		if (gui.Button(346f,334f,67f,68f,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE) )
		{
			// Mirror of the left arrow: player 6 with opponent 7 steps to 7, then to 8, and the
			// wrap below makes it 0.
			playerTeamIndex++;  
			if (playerTeamIndex == opponentTeamIndex) 
			{
				playerTeamIndex++;
			}
			if (playerTeamIndex > 7)
			{
				int i=0;
				while(i == opponentTeamIndex && i <=7)
				{
					i++;		
				}
				playerTeamIndex = i;
			}	
				
		}
		
		gui.BeginGroup(642f,240f,214f,24f,string.Empty);
		gui.DrawTexture(0f,-24*opponentTeamIndex,214f,192f,IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER);
		gui.EndGroup();
		gui.DrawTexture(614f,308f,183f,113f,IMAGE_TYPE.TEX_FLAG_INDIA + opponentTeamIndex);
		if (gui.Button(548f,334f,68f,68f,IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL,IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE) )
		{
			// The opponent carousel follows the same stepping and wrapping rules, skipping the
			// player's team instead.
			opponentTeamIndex--;
			if  (opponentTeamIndex == playerTeamIndex)
			{
				opponentTeamIndex--; 
			}
			if (opponentTeamIndex < 0)
			{
				int i=7;
				while(i == playerTeamIndex && i >=0)
				{
					i--;		
				}
				opponentTeamIndex = i;
			}
		}
		if (gui.Button(796f,334f,67f,68f,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE) )
		{
			opponentTeamIndex++;  
			if (playerTeamIndex == opponentTeamIndex) 
			{
				opponentTeamIndex++;
			}
			if (opponentTeamIndex > 7)
			{
				int i=0;
				while(i == playerTeamIndex && i <=7)
				{
					i++;		
				}
				opponentTeamIndex = i;
			}	
				
		}	
		if (gui.Button(8f,552f,227f,85f,IMAGE_TYPE.BTN_BACK_NORMAL,IMAGE_TYPE.BTN_BACK_ACTIVE) )
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);	
		}
		// Saves both indexes, forces ground 0 and marks a quick match, then builds both squads
		// before moving on; OtherSelection may still change the ground.
		if (gui.Button(732f, 554f, 226f, 85f,IMAGE_TYPE.BTN_CONTINUE_NORMAL,IMAGE_TYPE.BTN_CONTINUE_ACTIVE)) 
		{	
			PlayerPrefs.SetInt("playerTeamIndex",playerTeamIndex);
			PlayerPrefs.SetInt("opponentTeamIndex",opponentTeamIndex);
			isPlayingTournament = false;
			GroundIndex =0;		
			PlayerPrefs.SetInt("GroundIndex",GroundIndex);
			PlayerTeam=GetTeamInfo(playerTeamIndex);
			OpponentTeam=GetTeamInfo(opponentTeamIndex);
			GameStates.SetCurrent_State_TO(GAME_STATE.OTHER_SELECTION);	

		}		
	}
	
	/// <summary>
	/// Current bowler's PlayerId once a select screen has run; BowlerSelectScreen briefly stores a
	/// row in its bowlers list here before converting it to the id.
	/// </summary>
	public int BowlerIndex;
	/// <summary>
	/// Three wrapping pickers, for ground 0 to 2, overs 0 to 4 and difficulty 0 to 2, each shown as
	/// a window into one image strip.
	/// </summary>
	void OtherSelection()
	{
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_COMMON_BG);
		
		gui.DrawTexture(134f,121f,701f,415f,IMAGE_TYPE.TEX_OTHERSELECTION_MENU_BG);
		gui.DrawTexture(431f,540f, 96f, 100f,IMAGE_TYPE.TEX_RALLETEC_LOGO);
		
		gui.BeginGroup(225f,202f,507f,70f,string.Empty);
		// Ground names are 70 px rows of a 210 px strip, one row per GROUND entry.
		gui.DrawTexture(0f,-70*GroundIndex,507f,210f,IMAGE_TYPE.TEX_GROUND_NAMES);
		gui.EndGroup();
		
		if (gui.Button(150f,209f,68f,68f,IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL,IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE) )
		{
			GroundIndex--;
			if (GroundIndex < 0)
			{
				GroundIndex = 2;
			}				
		}
		if (gui.Button(750f,209f,68f,68f,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE) )
		{
			GroundIndex++;
			if (GroundIndex > 2)
			{
				GroundIndex = 0;
			}				
		}
		
		gui.BeginGroup(575f,334f,44f,29f,string.Empty);
		// Overs labels are 44 px cells of a 220 px strip, one per entry of overs.
		gui.DrawTexture(-44*OverIndex,0f,220f,29f,IMAGE_TYPE.TEX_OVERS);
		gui.EndGroup();
		
		if (gui.Button(461f,324f,44f,39f,IMAGE_TYPE.BTN_BLUE_LEFTARROW_NORMAL,IMAGE_TYPE.BTN_BLUE_LEFTARROW_ACTIVE) )
		{
			if (OverIndex == 0)
			{
				OverIndex = 4;
			}
			else
			{
			OverIndex--;
			}
		}
		if (gui.Button(681f,323f,44f,39f,IMAGE_TYPE.BTN_BLUE_RIGHTARROW_NORMAL,IMAGE_TYPE.BTN_BLUE_RIGHTARROW_ACTIVE) )
		{
			if (OverIndex == 4)
			{
				OverIndex = 0;
			}
			else
			{
			OverIndex++;
			}
		}
		
		
		gui.BeginGroup(536f,402f,118f,26f,string.Empty);
		// Difficulty labels are 118 px cells of a 354 px strip, three in all.
		gui.DrawTexture(-118*DifficultyIndex,0f,354f,26f,IMAGE_TYPE.TEX_DIFFICULTY_LEVEL);
		gui.EndGroup();
		
		if (gui.Button(461f,390f,44f,39f,IMAGE_TYPE.BTN_BLUE_LEFTARROW_NORMAL,IMAGE_TYPE.BTN_BLUE_LEFTARROW_ACTIVE) )
		{
			DifficultyIndex--;
			if (DifficultyIndex < 0)
			{
				DifficultyIndex = 2;
			}
		}
		if (gui.Button(681f,389f,44f,39f,IMAGE_TYPE.BTN_BLUE_RIGHTARROW_NORMAL,IMAGE_TYPE.BTN_BLUE_RIGHTARROW_ACTIVE) )
		{
			DifficultyIndex++;
			if (DifficultyIndex > 2)
			{
				DifficultyIndex = 0;
			}
		}
		
		if (gui.Button(8f,552f,227f,85f,IMAGE_TYPE.BTN_BACK_NORMAL,IMAGE_TYPE.BTN_BACK_ACTIVE) )
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);	
		}
		// Saves ground, overs and difficulty. For example, OverIndex 2 saves TotalOversToPlay 10
		// and sets OverLimit to 3 from the parallel OversLimit array.
		if (gui.Button(732f, 554f, 226f, 85f,IMAGE_TYPE.BTN_CONTINUE_NORMAL,IMAGE_TYPE.BTN_CONTINUE_ACTIVE)) 
		{	
			PlayerPrefs.SetInt("GroundIndex",GroundIndex);
			PlayerPrefs.SetInt("TotalOversToPlay",overs[OverIndex]);
			OverLimit = OversLimit[OverIndex];
			PlayerPrefs.SetInt("DifficultyIndex",DifficultyIndex);
			GameStates.SetCurrent_State_TO(GAME_STATE.PLAY_MODE);	
		}		
	}
	
	/// <summary>
	/// Each mode button writes its mode flags to PlayerPrefs, switches GameStates to INGAME and
	/// then loads the InGame scene, so the match state is already current when the new scene
	/// starts.
	/// </summary>
	void Playmode()
	{
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_COMMON_BG);		
		gui.DrawTexture(279f,174f,400f,303f,IMAGE_TYPE.TEX_PLAY_MODE_BG);
		gui.DrawTexture(431f,540f, 96f, 100f,IMAGE_TYPE.TEX_RALLETEC_LOGO);
		
		if (gui.Button(336f,251f,289f,71f,IMAGE_TYPE.BTN_BATTING_ONLY_NORMAL,IMAGE_TYPE.BTN_BATTING_ONLY_ACTIVE) )
		{
			PlayerPrefs.SetInt("isBattingOnly",1);
			PlayerPrefs.SetInt("isBowlingOnly",0);
			PlayerPrefs.SetInt("isBattingBowling",0);
			// Batting-only saves that the player bats; the bowling-only branch below saves 0 for
			// the same key.
			PlayerPrefs.SetInt("isPlayerBatting",1);
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			FlurryIntegration.SharedInstance.LogEventsFlurry("" + FLURRY_EVENTS.QUICK_PLAY_BATTING);
			LoadLevel("InGame");
		}
		if (gui.Button(336f,317f,289f,71f,IMAGE_TYPE.BTN_BOWLING_ONLY_NORMAL,IMAGE_TYPE.BTN_BOWLING_ONLY_ACTIVE) )
		{
			PlayerPrefs.SetInt("isPlayerBatting",0);
			PlayerPrefs.SetInt("isBattingOnly",0);
			PlayerPrefs.SetInt("isBowlingOnly",1);
			PlayerPrefs.SetInt("isBattingBowling",0);
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);								
			FlurryIntegration.SharedInstance.LogEventsFlurry("" + FLURRY_EVENTS.QUICK_PLAY_BOWLING);		
			LoadLevel("InGame");
		}
		if (gui.Button(336f,382f,289f,71f,IMAGE_TYPE.BTN_BAT_BOWL_NORMAL,IMAGE_TYPE.BTN_BAT_BOWL_ACTIVE) )
		{
			PlayerPrefs.SetInt("isBattingOnly",0);
			PlayerPrefs.SetInt("isBowlingOnly",0);
			PlayerPrefs.SetInt("isBattingBowling",1);
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			FlurryIntegration.SharedInstance.LogEventsFlurry("" + FLURRY_EVENTS.QUICK_PLAY_BATTINGBOWLING);					
			LoadLevel("InGame");	
		}	
		if (gui.Button(8f, 552f, 227f, 85f,IMAGE_TYPE.BTN_BACK_NORMAL,IMAGE_TYPE.BTN_BACK_ACTIVE)) 
		{
			// Back returns to whichever state GameStates recorded before this one.
			GameStates.SetCurrent_State_TO(GameStates.previousState);
		}
	}
	
	/// <summary>
	/// The pause button exists only while the HUD is shown; pressing it freezes time and opens
	/// PAUSE_MENU, and on that frame the controller is not updated.
	/// </summary>
	void InGame ()
	{
		if (InGamecontroller.SharedInstance != null && (InGamecontroller.SharedInstance.isDisplayHud) && gui.Button(893f, 580f, 61f, 60f, IMAGE_TYPE.BTN_PAUSE_NORMAL, IMAGE_TYPE.BTN_PAUSE_ACTIVE))
		{
			Time.timeScale = 0;
			GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
		}
		else if (InGamecontroller.SharedInstance != null)
		{
			// Every other frame restores normal time first, because the pause path leaves
			// timeScale at 0, and then ticks InGamecontroller.
			if (Time.timeScale == 0)
			{
				Time.timeScale = 1;
			}
			InGamecontroller.SharedInstance.UpdateState();
		}
	}
	/// <summary>
	/// Screen-space area in which a drag scrolls the achievements list; setGameData sets it.
	/// </summary>
	Rect touchZone;
	
	public bool isLoading;
	/// <summary>
	/// Yes saves the keep-team flag and resumes at the points table or the match card according to
	/// the round; No clears the flag and sends the player to team selection.
	/// </summary>
	void Tournament_PopUp()
	{
		gui.DrawTexture (192f, 120f, 568f, 386f, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
		gui.Label(300f, 210f, 350f, 150f,"Do You Want To Continue With Same TEAM ? " , 20, Color.white , TextAnchor.UpperCenter);
		if (gui.Button(525f, 350f, 121f, 67f,IMAGE_TYPE.BTN_YES_NORMAL,IMAGE_TYPE.BTN_YES_ACTIVE)) 
		{
			PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen",1);
			Tournament_PopUp_Flag = false;
			setTournamentParameters();
			if(SharedInstance.playerTournamentRoundIndex < 3)
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
			}
			else
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
			}
		}
		if (gui.Button(300f, 350f, 121f, 67f,IMAGE_TYPE.BTN_NO_NORMAL,IMAGE_TYPE.BTN_NO_ACTIVE)) 
		{
			PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen",0);
			Tournament_PopUp_Flag = false;
			GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
		}
	}
		
	/// <summary>
	/// A single carousel wrapping over all 8 teams; no team is skipped, because the tournament
	/// opponent comes from the fixture list.
	/// </summary>
	void SelectTeamTour()
	{
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_COMMON_BG);		
		gui.DrawTexture(310f,147f,383f,301f,IMAGE_TYPE.TEX_TOURNAMENT_SELECT_TEAM_BG);	
		gui.DrawTexture(431f,540f, 96f, 100f,IMAGE_TYPE.TEX_RALLETEC_LOGO);
		
		gui.BeginGroup(332f,214f,214f,24f,string.Empty);
		gui.DrawTexture(0f,-24*TournamentplayerTeamIndex,214f,192f,IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER);
		gui.EndGroup();
		gui.DrawTexture(392f,283f,183f,113f,IMAGE_TYPE.TEX_FLAG_INDIA + TournamentplayerTeamIndex);
		if (gui.Button(324f,304f,68f,68f,IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL,IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE) )
		{
			if (TournamentplayerTeamIndex == 0)
			{
				TournamentplayerTeamIndex=7;
			}
			else
			{
				TournamentplayerTeamIndex--;
			}		
		}
		
		if (gui.Button(573f,304f,67f,68f,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE) )
		{
			if (TournamentplayerTeamIndex == 7)
			{
				TournamentplayerTeamIndex=0;
			}
			else
			{
				TournamentplayerTeamIndex++;
			}		
		}
		
		if (gui.Button(8f,552f,227f,85f,IMAGE_TYPE.BTN_BACK_NORMAL,IMAGE_TYPE.BTN_BACK_ACTIVE) )
		{
			// Leaving here discards every saved tournament key, so the next tournament starts from
			// scratch.
			isPlayingTournament = false;			
			resetTournament();
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);	
		}
		// Continue always starts a fresh tournament. With the jump bought it goes straight to the
		// semi-final card (round 3, 3 wins); otherwise it opens the round 0 points table.
		if (gui.Button(732f, 554f, 226f, 85f,IMAGE_TYPE.BTN_CONTINUE_NORMAL,IMAGE_TYPE.BTN_CONTINUE_ACTIVE))
		{
			resetTournament();
			if (Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL))
			{
				setJumpToSemiFinal_From_Menu();
				setTournamentParameters();
				GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
			}
			else
			{
				setTournamentParameters();
				GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
			}
		}
	}
	
	/// <summary>
	/// Quick-match team and opponent as TEAMS indexes. The match screens read these too, so
	/// tournament screens copy their own indexes in here before a match.
	/// </summary>
	public int playerTeamIndex;
	/// <summary>
	/// Starts at 1 so the two carousels begin on different teams.
	/// </summary>
	public int opponentTeamIndex = 1;
	public int GroundIndex;
	/// <summary>
	/// Index into overs and OversLimit, from 0 to 4, shared by the quick-match and tournament
	/// pickers.
	/// </summary>
	public int OverIndex;
	public int DifficultyIndex;
	public bool Tournament_PopUp_Flag;
	/// <summary>
	/// Tournament team as a TEAMS index; setTournamentParameters saves it and setGameData reloads
	/// it.
	/// </summary>
	private int TournamentplayerTeamIndex;
	public int Group_A_Index;
	public int Group_B_Index;
	/// <summary>
	/// TEAMS index of the current tournament opponent, returned by GetTournamentOpponentTeam.
	/// </summary>
	private int TournamentOppenentTeamIndex;
	
	/// <summary>
	/// Row of the player's team inside its own group list, 0 to 3, which is also its GroupTable
	/// row.
	/// </summary>
	public int playerTeamGroupIndex;
	/// <summary>
	/// GroupTable row of this round's opponent in the same group.
	/// </summary>
	public int opponentTeamGroupindex;
	
	/// <summary>
	/// Layout values for GroupsPointTable: the row pitch and the name-column origin used for each
	/// group.
	/// </summary>
	private int groupRowHeight = 68;
	private int groupANameY = 33;
	private int groupBNameY = 302;
	/// <summary>
	/// Top of the first row in every scoreboard-style list; rows are 27 px apart, so row 3's labels
	/// sit at 147 - 2 + 81 = 226.
	/// </summary>
	private int y = 147;
	
	/// <summary>
	/// Zeroes the in-memory 4x4 table only; saveGroupTable is what persists it.
	/// </summary>
	void ResetGroupsPointTable()
	{
		for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					GroupTable[i,j] = 0;
				}
			}
	}
	
	/// <summary>
	/// One PlayerPrefs key per cell, named by the row digit then the column digit; for example, row
	/// 2, column 3 is GroupTable23.
	/// </summary>
	void saveGroupTable()
	{
		for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					string key="GroupTable"+i+"" + j +"";					
					PlayerPrefs.SetInt(key,GroupTable[i,j]);
				}
			}
	}
	/// <summary>
	/// Reads the same 16 keys back; a missing key reads as 0.
	/// </summary>
	void getGroupTableData()
	{
		for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					string key="GroupTable"+i+"" + j +"";					
					GroupTable[i,j] = PlayerPrefs.GetInt(key);
				}
			}
	}
	/// <summary>
	/// Shows the player's group: a header, four team names, the 4x4 stats grid and an asterisk by
	/// the player's row; Continue prepares the next group match.
	/// </summary>
	void GroupsPointTable()
	{
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_COMMON_BG);		
		gui.DrawTexture(1f,19f,958f,463f,IMAGE_TYPE.TEX_TOURNAMENT_GROUP);	
		gui.DrawTexture(431f,540f, 96f, 100f,IMAGE_TYPE.TEX_RALLETEC_LOGO);
		// The header image holds both group titles side by side, 161 px each; group B shifts it
		// left by one title.
		if (isPlayerInGroupA)
		{
			
		gui.BeginGroup(384f,91f,161f,19f,string.Empty);
		gui.DrawTexture(0f,0f,322f,19f,IMAGE_TYPE.TEX_GROUPS);
		gui.EndGroup();
			
		// Group A names are TEAMS 4 to 7, and the y formula puts them in the same rows as group
		// B's; for example, i = 4 gives 33 - 94 + 272 = 211, while group B's first row is 302 - 94
		// = 208.
		for (int i = 4; i < 8; i++)
			{
				gui.BeginGroup(65f,groupANameY-94+groupRowHeight*i,214f,24f,string.Empty);
				gui.DrawTexture(0f,-(i*24),214f,192f,IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
				gui.EndGroup();
			}
		}
		else
		{
		gui.BeginGroup(384f,91f,161f,19f,string.Empty);
		gui.DrawTexture(-161f,0f,322f,19f,IMAGE_TYPE.TEX_GROUPS);
		gui.EndGroup();
			for (int i = 0; i < 4; i++)
			{
				gui.BeginGroup(65f,groupBNameY-94 + groupRowHeight*i,214f,24f,string.Empty);
				gui.DrawTexture(0f,-(i*24),214f,192f,IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
				gui.EndGroup();
			}
		}
		// Cell (row i, column j) is drawn at x = 374 + 155j and y = 205 + 68i, so rows follow
		// group order.
		for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					gui.Label(374+ j * 155, 205 + i * 68, 100f, 50, ""+GroupTable[i,j] , 16 ,Color.white);
				}
			}
			// Marks the player's row, using a per-team x offset from Astrix.
			gui.Label(58 + Astrix[TournamentplayerTeamIndex] , 198 +groupRowHeight * playerTeamGroupIndex , 20f, 50, "*" , 20, Color.white , TextAnchor.UpperCenter);
		
		if (Tournament_PopUp_Flag)
		{
			Tournament_PopUp();
		}
		// Both buttons are ignored while the keep-team popup is open. With no saved tournament,
		// Back returns to team selection; otherwise it reloads the MainMenu scene.
		if (gui.Button(8f,552f,227f,85f,IMAGE_TYPE.BTN_BACK_NORMAL,IMAGE_TYPE.BTN_BACK_ACTIVE) && Tournament_PopUp_Flag == false)
		{
			isPlayingTournament = false;
			if (PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen") == 0)
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
			}
			else
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
				Application.LoadLevel("MainMenu");
			}	
		}
		// Copies the tournament teams into the match indexes, builds both squads and saves the
		// batting-and-bowling mode before showing the match card.
		if (gui.Button(732f, 554f, 226f, 85f,IMAGE_TYPE.BTN_CONTINUE_NORMAL,IMAGE_TYPE.BTN_CONTINUE_ACTIVE) && Tournament_PopUp_Flag == false)
		{	
			PlayerPrefs.SetInt("isBattingOnly",0);
			PlayerPrefs.SetInt("isBowlingOnly",0);
			PlayerPrefs.SetInt("isBattingBowling",1);
			playerTeamIndex = TournamentplayerTeamIndex;
			opponentTeamIndex = TournamentOppenentTeamIndex;
			PlayerTeam=GetTeamInfo(playerTeamIndex);
			OpponentTeam=GetTeamInfo(opponentTeamIndex);
			GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
		}
		
	}
	
	/// <summary>
	/// Match card for the next tournament game, showing the round label and both teams; Continue
	/// leads on to overs and difficulty.
	/// </summary>
	void Tour_Teams_Match()
	{		
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_COMMON_BG);		
		gui.DrawTexture(60f,160f,848f,325f,IMAGE_TYPE.TEX_SELECT_TEAM_BG);	
		gui.DrawTexture(431f,540f, 96f, 100f,IMAGE_TYPE.TEX_RALLETEC_LOGO);		
		gui.DrawTexture(275f,95f,426f,44f,IMAGE_TYPE.TEX_TOURNAMENT_GROUP_INFO);
		
		// The round label strip has three 215 px cells and is shifted by (round - 2) * 215: rounds
		// 0 to 2 show cell 0, round 3 cell 1 and round 4 cell 2.
		if(playerTournamentRoundIndex > 2)
			{
				gui.BeginGroup(370f,105f,215f,21f,string.Empty);
				gui.DrawTexture(-(playerTournamentRoundIndex-2)*215,0f,645f,21f,IMAGE_TYPE.TEX_MATCH_CATEGORY);
				gui.EndGroup();
			}
			else
			{
				gui.BeginGroup(370f,105f,215f,21f,string.Empty);
				gui.DrawTexture(0f,0f,645f,21f,IMAGE_TYPE.TEX_MATCH_CATEGORY);
				gui.EndGroup();
			}
			
		gui.BeginGroup(110f,240f,214f,24f,string.Empty);
		gui.DrawTexture(0f,-24*TournamentplayerTeamIndex,214f,192f,IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER);
		gui.EndGroup();
		gui.DrawTexture(166f,310f,183f,113f,IMAGE_TYPE.TEX_FLAG_INDIA + TournamentplayerTeamIndex);
		
		gui.BeginGroup(647f,240f,214f,24f,string.Empty);
		gui.DrawTexture(0f,-24*TournamentOppenentTeamIndex,214f,192f,IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER);
		gui.EndGroup();
		
		gui.DrawTexture(620f,310f,183f,113f,IMAGE_TYPE.TEX_FLAG_INDIA + TournamentOppenentTeamIndex);
		
		if (Tournament_PopUp_Flag)
		{
			Tournament_PopUp();
		}
		// Back marks the tournament as not in play; group rounds return to the table and knockout
		// rounds reload the MainMenu scene.
		if (gui.Button(8f,552f,227f,85f,IMAGE_TYPE.BTN_BACK_NORMAL,IMAGE_TYPE.BTN_BACK_ACTIVE))
		{
			isPlayingTournament = false;
			setTournamentParameters();
			
			if(SharedInstance.playerTournamentRoundIndex < 3)
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
			}
			else
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
				Application.LoadLevel("MainMenu");
			}
		}
		// Copies the tournament teams into the match indexes and builds both squads;
		// setTournamentParameters runs again so the ground matches the fixture before overs are
		// picked.
		if (gui.Button(732f, 554f, 226f, 85f,IMAGE_TYPE.BTN_CONTINUE_NORMAL,IMAGE_TYPE.BTN_CONTINUE_ACTIVE))
		{	
			PlayerPrefs.SetInt("isBattingOnly",0);
			PlayerPrefs.SetInt("isBowlingOnly",0);
			PlayerPrefs.SetInt("isBattingBowling",1);
			playerTeamIndex = TournamentplayerTeamIndex;
			opponentTeamIndex = TournamentOppenentTeamIndex;
			PlayerTeam = GetTeamInfo(playerTeamIndex);
			OpponentTeam = GetTeamInfo(opponentTeamIndex);
			setTournamentParameters();
			GameStates.SetCurrent_State_TO(GAME_STATE.OTHER_SELECTIONTOUR);
		}
		
	}
	
	/// <summary>
	/// Like OtherSelection, but the ground is fixed by the fixture through TourGroundIndex and is
	/// shown without arrows.
	/// </summary>
	void OtherSelectionTour()
	{
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_COMMON_BG);
		
		gui.DrawTexture(134f,121f,701f,415f,IMAGE_TYPE.TEX_OTHERSELECTION_MENU_BG);
		gui.DrawTexture(431f,540f, 96f, 100f,IMAGE_TYPE.TEX_RALLETEC_LOGO);
		
		gui.BeginGroup(225f,202f,507f,70f,string.Empty);
		gui.DrawTexture(0f,-70*TourGroundIndex,507f,210f,IMAGE_TYPE.TEX_GROUND_NAMES);
		gui.EndGroup();
		
		
		
		gui.BeginGroup(575f,334f,44f,29f,string.Empty);
		gui.DrawTexture(-44*OverIndex,0f,220f,29f,IMAGE_TYPE.TEX_OVERS);
		gui.EndGroup();
		
		if (gui.Button(461f,324f,44f,39f,IMAGE_TYPE.BTN_BLUE_LEFTARROW_NORMAL,IMAGE_TYPE.BTN_BLUE_LEFTARROW_ACTIVE) )
		{
			if (OverIndex == 0)
			{
				OverIndex = 4;
			}
			else
			{
			OverIndex--;
			}
		}
		if (gui.Button(681f,323f,44f,39f,IMAGE_TYPE.BTN_BLUE_RIGHTARROW_NORMAL,IMAGE_TYPE.BTN_BLUE_RIGHTARROW_ACTIVE) )
		{
			if (OverIndex == 4)
			{
				OverIndex = 0;
			}
			else
			{
			OverIndex++;
			}
		}
		
		
		gui.BeginGroup(536f,402f,118f,26f,string.Empty);
		gui.DrawTexture(-118*DifficultyIndex,0f,354f,26f,IMAGE_TYPE.TEX_DIFFICULTY_LEVEL);
		gui.EndGroup();
		
		// Same 0 to 2 wrap as in OtherSelection, written as explicit bound checks.
		if (gui.Button(461f,390f,44f,39f,IMAGE_TYPE.BTN_BLUE_LEFTARROW_NORMAL,IMAGE_TYPE.BTN_BLUE_LEFTARROW_ACTIVE) )
		{
			if (DifficultyIndex == 0)
			{
				DifficultyIndex = 2;
			}
			else
			{
				DifficultyIndex--;
			}
		}
		if (gui.Button(681f,389f,44f,39f,IMAGE_TYPE.BTN_BLUE_RIGHTARROW_NORMAL,IMAGE_TYPE.BTN_BLUE_RIGHTARROW_ACTIVE) )
		{
			if (DifficultyIndex == 2)
			{
				DifficultyIndex = 0;
			}
			else
			{
				DifficultyIndex++;
			}
		}
		
		// Back refreshes the tournament fields and returns to the table for group rounds or to the
		// match card for knockout rounds.
		if (gui.Button(8f,552f,227f,85f,IMAGE_TYPE.BTN_BACK_NORMAL,IMAGE_TYPE.BTN_BACK_ACTIVE) )
		{
			setTournamentParameters();
			if (SharedInstance.playerTournamentRoundIndex < 3)
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
			}
			else
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
			}
		}
		// Starting the match saves overs and difficulty, marks the tournament as resumable,
		// relocks JUMP_TO_SEMIFINAL, then loads InGame with GameStates already set to INGAME.
		if (gui.Button(732f, 554f, 226f, 85f,IMAGE_TYPE.BTN_CONTINUE_NORMAL,IMAGE_TYPE.BTN_CONTINUE_ACTIVE)) 
		{	
			PlayerPrefs.SetInt("TotalOversToPlay",overs[OverIndex]);
			OverLimit = OversLimit[OverIndex];
			PlayerPrefs.SetInt("DifficultyIndex",DifficultyIndex);
			PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen",1);
			PlayerPrefs.SetInt("isBattingBowling",1);
			Store.SharedInstance.Lock(STORE.JUMP_TO_SEMIFINAL);
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			LoadLevel("InGame");
		}		
	}
	
	/// <summary>
	/// Holds timeScale at 0 on every call, so the match stays frozen while the player moves between
	/// this menu and its sub-screens.
	/// </summary>
	void PauseMenu()
	{
		Time.timeScale = 0;
		gui.DrawTexture (192f, 115f, 573f, 398f, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
		
		// Resume restores normal time, returns to the match and restarts the crowd sound on the
		// in-game controller's object.
		if (gui.Button (296f, 151f,372f,50f, IMAGE_TYPE.BTN_PAUSE_RESUME_NORMAL,IMAGE_TYPE.BTN_PAUSE_RESUME_ACTIVE)) 
		{
			if (Time.timeScale == 0)
			{
				Time.timeScale = 1;
			}
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,InGamecontroller.SharedInstance.transform,true);
		}
		if (gui.Button (296f, 205f,372f,50f, IMAGE_TYPE.BTN_PAUSE_HELP_NORMAL,IMAGE_TYPE.BTN_PAUSE_HELP_ACTIVE)) 
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.HELP);
		}				
		if (gui.Button (296f, 259f,372f,50f, IMAGE_TYPE.BTN_PAUSE_SCOREBOARD_NORMAL,IMAGE_TYPE.BTN_PAUSE_SCOREBOARD_ACTIVE)) 
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.SCORE_BOARD);
		}
		if (gui.Button (296f, 313f,372f,50f, IMAGE_TYPE.BTN_PAUSE_ACHIEVEMENTS_NORMAL,IMAGE_TYPE.BTN_PAUSE_ACHIEVEMENTS_ACTIVE)) 
		{
			// Achievements always open on the batting tab.
			Achievement_Batting_Tab = true;
			GameStates.SetCurrent_State_TO(GAME_STATE.ACHIEVEMENTS);
		}	
	
		
		if (gui.Button (296f, 367f,372f,50f, IMAGE_TYPE.BTN_PAUSE_STORE_NORMAL,IMAGE_TYPE.BTN_PAUSE_STORE_ACTIVE)) 
		{
			Store_Batting_Tab = true;
			store_popup_success = false;
			getRalletecPricingDetails();
			GameStates.SetCurrent_State_TO(GAME_STATE.STORE);
		}
		if (gui.Button (296f, 421f,372f,50f, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_NORMAL,IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_ACTIVE)) 
		{			
			// Main menu first goes through a confirm screen instead of leaving at once.
			GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_TO_MAIN_MENU);
		}
		
		MySound.SharedInstance.setSoundMode(gui.ToggleButton(885f,5f,71f,72f,IMAGE_TYPE.BTN_SOUND_OFF,IMAGE_TYPE.BTN_SOUND_ON,MySound.SharedInstance.soundON));
	}	
	
	/// <summary>
	/// Which half the scoreboard shows; the choice is kept between visits.
	/// </summary>
	public bool battingScoreBoard = true;
	/// <summary>
	/// Squads built by GetTeamInfo in squad order, so a player's list position equals its PlayerId.
	/// </summary>
	public System.Collections.Generic.List<Player_Details> PlayerTeam = new System.Collections.Generic.List<Player_Details>();
	public System.Collections.Generic.List<Player_Details> OpponentTeam = new System.Collections.Generic.List<Player_Details>();
	
	/// <summary>
	/// Scoreboard copies built on the first draw after the scoreboard opens and cleared by its Back
	/// button.
	/// </summary>
	Player_Details [] TempBattingTeam;
	Player_Details [] TempBowlingTeam;
	
	/// <summary>
	/// Shows the batting or the bowling card of the current innings; which squad bats is taken from
	/// InGamecontroller.isPlayerBatting.
	/// </summary>
	void ScoreBoard()
	{		
		if (TempBattingTeam == null)
		{
			// Fixed size of 11: CopyTo needs the list to fit into the array, and each squad string
			// holds 11 entries.
			TempBattingTeam = new Player_Details[11];
			if (InGamecontroller.SharedInstance.isPlayerBatting)
			{
				PlayerTeam.CopyTo(TempBattingTeam);
			}
			else
			{
				OpponentTeam.CopyTo(TempBattingTeam);
			}
		}
		if (TempBowlingTeam == null)
		{
			TempBowlingTeam = new Player_Details[11];
			if (InGamecontroller.SharedInstance.isPlayerBatting)
			{
				OpponentTeam.CopyTo(TempBowlingTeam);
			}
			else
			{
				PlayerTeam.CopyTo(TempBowlingTeam);
			}
		}
		int BattingTeamIndex=InGamecontroller.SharedInstance.isPlayerBatting?playerTeamIndex:opponentTeamIndex;
		int BowlingTeamIndex=InGamecontroller.SharedInstance.isPlayerBatting?opponentTeamIndex:playerTeamIndex;
		
		
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_SCOREBOARD_BG);
		if (battingScoreBoard)
		{
		gui.DrawTexture(70f,15f,70f,36f,IMAGE_TYPE.TEX_FLAG_INDIA + BattingTeamIndex);
		gui.BeginGroup(160f,22f,214f,24f,string.Empty);
		gui.DrawTexture(0f,-24*BattingTeamIndex,214f,192f,IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
		gui.EndGroup();
		gui.Label(378f, 16f, 216f, 30f, "Batting", 20, Color.white);
		gui.DrawTexture(641f,118f,171f,24f,IMAGE_TYPE.TEX_SCOREBOARD_BATTING_TEXT);
		
		gui.DrawTexture(50f,142f,856f,2f,IMAGE_TYPE.TEX_SCOREBOARD_LINES);
				
		for (int i = 0; i < 11; i++)
			{
				
				gui.DrawTexture(50f,	y+22+i * 27,856f,2f,IMAGE_TYPE.TEX_SCOREBOARD_LINES);
				gui.Label(64f, y-2 + i * 27, 200f, 75f, "" + TempBattingTeam[i].Name, 14, Color.white);
				gui.Label(420f, y-2 + i * 27, 175f, 75f, "" + TempBattingTeam[i].outStatus, 14, Color.white);
				gui.Label(672f,y-2 + i * 27, 175f, 75f, "" + TempBattingTeam[i].BatsmanRuns, 14, Color.white);
				gui.Label(777f,y-2 + i * 27, 175f, 75f, "" + TempBattingTeam[i].BallsPlayed, 14, Color.white);
			}
			
		if (gui.Button(7f, 577f, 228f, 65f,IMAGE_TYPE.BTN_SCOREBOARD_BOWLING_NORMAL,IMAGE_TYPE.BTN_SCOREBOARD_BOWLING_ACTIVE))
			{
				battingScoreBoard = false;
			}
		}
		else
		{
		gui.DrawTexture(70f,15f,70f,36f,IMAGE_TYPE.TEX_FLAG_INDIA + BowlingTeamIndex);
		gui.BeginGroup(160f,22f,214f,24f,string.Empty);
		gui.DrawTexture(0f,-24*BowlingTeamIndex,214f,192f,IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
		gui.EndGroup();
		gui.Label(378f, 16f, 216f, 30f, "Bowling", 20, Color.white);
		gui.DrawTexture(380f,120f,433f,24f,IMAGE_TYPE.TEX_SCOREBOARD_BOWLING_TEXT);
		
		gui.DrawTexture(50f,142f,856f,2f,IMAGE_TYPE.TEX_SCOREBOARD_LINES);
				
		for (int i = 0; i < 11; i++)
			{
				
				gui.DrawTexture(50f,	y+22+i * 27,856f,2f,IMAGE_TYPE.TEX_SCOREBOARD_LINES);
				gui.Label(64f, y-2 + i * 27, 200f, 75f, "" +TempBowlingTeam[i].Name, 14, Color.white);
				// Overs bowled as whole overs plus tenths for balls; for example, OverCount 3 with
				// 4 good balls shows 3.4.
				gui.Label(420f, y-2+ i * 27, 75f, 75f, "" + (TempBowlingTeam[i].OverCount+TempBowlingTeam[i].goodBallsThrown*0.1f), 14, Color.white);
				gui.Label(540f, y-2+ i * 27, 75f, 75f, "" + TempBowlingTeam[i].Maidens , 14, Color.white);
				gui.Label(655f,y-2 + i * 27, 175f, 75f, "" + TempBowlingTeam[i].BowlerRuns, 14, Color.white);
				gui.Label(765f,y-2 + i * 27, 175f, 75f, "" + TempBowlingTeam[i].Wickets, 14, Color.white);
			}
			
		if (gui.Button(7f, 577f, 228f, 65f,IMAGE_TYPE.BTN_SCOREBOARD_BATTING_NORMAL,IMAGE_TYPE.BTN_SCOREBOARD_BATTING_ACTIVE))
			{
				battingScoreBoard = true;
			}
		}
		if (gui.Button(730f, 577f, 228f, 65f,IMAGE_TYPE.BTN_SCOREBOARD_BACK_NORMAL,IMAGE_TYPE.BTN_SCOREBOARD_BACK_ACTIVE))
			{
				// Clearing the copies makes the next visit build fresh ones.
				TempBattingTeam = null;
				TempBowlingTeam = null;
				GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
			}
	
		gui.Label(135f, 525f, 400f, 100f, "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras, 20, Color.white);
		gui.Label(450f, 525f, 400f, 100f, "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt, 20, Color.white);
		gui.Label(750f, 525f, 400f, 100f, "RUNS : " + InGamecontroller.SharedInstance.CurrentMatchRuns, 20, Color.white);
	}
	
	/// <summary>
	/// Team data keyed by TEAMS name; each value is 11 '#'-separated entries in squad order.
	/// </summary>
	private Dictionary<string,string>  Team = new Dictionary<string,string>();
	private Dictionary<string,string>  BatsMan_Type = new Dictionary<string,string>();
	private Dictionary<string,string>  Run_Rate = new Dictionary<string,string>();
	private Dictionary<string,string>  Bowler_Type = new Dictionary<string,string>();
	private Dictionary<string,string>  Bowler_Average = new Dictionary<string,string>();
	private Dictionary<string,string>  Bowler_Bowling_Type = new Dictionary<string,string>();
	
	/// <summary>
	/// Team names whose positions are the team indexes used everywhere: flags, name strips,
	/// Teams_lowerCase and group membership.
	/// </summary>
	public ArrayList TEAMS = new ArrayList();
	

	// TOURNAMENT Details
	int[] overs = { 3, 5, 10, 20, 50 };
	/// <summary>
	/// Parallel to overs: OversLimit[k] is the OverLimit for a match of overs[k] overs.
	/// </summary>
	int[] OversLimit = { 1, 2, 3, 4, 10 };
	/// <summary>
	/// Points table of the player's group: each row is a position in that group's list and each
	/// column is a GROUP_TABLE value.
	/// </summary>
	public int[,] GroupTable = new int[4,4];
	
	
	/// <summary>
	/// Adds the award to the balance, saves it and tells the running match how much this award was;
	/// CurrentCoinsEarned there receives the single award, not the total.
	/// </summary>
	public void updateTotalcoinsEarned(int coinsEarned)
	{
		TotalCoinsEarned += coinsEarned;
		PlayerPrefs.SetInt("TotalCoinsEarned",TotalCoinsEarned);
		if (InGamecontroller.SharedInstance != null)
		{
			InGamecontroller.SharedInstance.CurrentCoinsEarned = coinsEarned;
		}
	} 
	#endregion " End Here "
	#region " Ground Details"
   
	/// <summary>
	/// Fixture list per team: three opponents followed by three grounds, read by
	/// GetTournamentOpponentTeam.
	/// </summary>
	Dictionary<string, string> Matches = new Dictionary<string, string>();
    public ArrayList GROUND = new ArrayList();
	#endregion
	
	#region "HelpScreens"
	void GameCenter()
	{
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_COMMON_BG);
		if (gui.Button(732f, 554f, 227f, 85f,IMAGE_TYPE.BTN_BACK_RIGHT_NORMAL,IMAGE_TYPE.BTN_BACK_RIGHT_ACTIVE)) 
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		}
	}
	/// <summary>
	/// Two tabs over one list window drawn by DoWindow, plus touch scrolling with momentum; each
	/// tab button resets the scroll to the top.
	/// </summary>
	void Achievements()
	{
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_ACHIEVEMENTS_BG);
		
		if (gui.Button(732f, 554f, 227f, 85f,IMAGE_TYPE.BTN_BACK_RIGHT_NORMAL,IMAGE_TYPE.BTN_BACK_RIGHT_ACTIVE)) 
		{
			GameStates.SetCurrent_State_TO(GameStates.previousState);
		}
		
	
		if (Achievement_Batting_Tab == false)
		{
		gui.DrawTexture (322f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_ACTIVE);
		gui.DrawTexture (501f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_NORMAL);
		gui.DrawTexture (312f, 91f, 564f, 435f, IMAGE_TYPE.TEX_ACHIEVEMENT_BOWLING_FRAME);
		}
		else
		{
		gui.DrawTexture (322f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_NORMAL);
		gui.DrawTexture (501f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_ACTIVE);
		gui.DrawTexture (312f, 91f, 564f, 435f, IMAGE_TYPE.TEX_ACHIEVEMENT_BATTING_FRAME);
		}
		
		// Invisible buttons over the tab images take the taps.
		if(gui.Button(322f, 99f, 150f, 30f, string.Empty, GUIStyle.none))
		{
			Achievement_Batting_Tab = true;
			scrollPosition.y = 0;
		}
	
		if(gui.Button(501f, 99f, 150f, 30f, string.Empty, GUIStyle.none))
		{
			Achievement_Batting_Tab = false;
			scrollPosition.y = 0;
		}
		
		windowRect=new Rect(306f, 122f, 570f, 410f);
		// Window id 0 with no style; DoWindow draws its content in window coordinates.
		GUI.Window (0, windowRect, DoWindow, string.Empty,GUIStyle.none);
		
		// Only single-finger input scrolls; any other touch count ends the row pick and lets
		// momentum run.
		if (Input.touchCount == 1)
		{
			Touch touch = Input.touches[0];
			
			if (touch.phase == TouchPhase.Began)
			{
				// A new touch stops any momentum and records the touched row.
				selected = TouchToRowIndex(touch.position);
				scrollVelocity = 0;
			}	
			else if (touch.phase == TouchPhase.Canceled)
			{
				selected = -1;			
			}
			else if (touch.phase == TouchPhase.Moved && touchZone.Contains(touch.position))
			{	
				// Dragging inside touchZone cancels the row pick and scrolls by the finger's
				// movement; touch y grows upward, so an upward drag moves the list on to later
				// rows.
				selected = -1;
				scrollPosition.y += touch.deltaPosition.y;	
			}
			else if (touch.phase == TouchPhase.Ended)
			{	
				// On release after a drag, a last-frame move of at least 10 px sets the momentum
				// speed in px per second; for example, 20 px in 0.02 s gives 1000.
				if (selected <= -1)
				{						
					if (Mathf.Abs (touch.deltaPosition.y) >= 10)
					{
						scrollVelocity = (int)(touch.deltaPosition.y / touch.deltaTime);
					}	
					timeTouchPhaseEnded = Time.time;
				}	
			}
		}						
		else
		{
			selected = -1;
			
			if (scrollVelocity != 0)
			{		
				// Momentum decays linearly from the release speed; for example, at 1000 px/s, 0.25
				// s after release t is 0.5 and this frame moves 500 * deltaTime px.
				float t = (Time.time - timeTouchPhaseEnded) / inertiaDuration;
			
				float frameVelocity = Mathf.Lerp (scrollVelocity, 0f, t);
				scrollPosition.y +=  frameVelocity * Time.deltaTime;
			
				// Momentum ends once t reaches 1, inertiaDuration after release, when the velocity
				// has eased to 0.
				if (t >= 1)
				{			
					scrollVelocity = 0;	
				}	
			}
		}
	}
	public bool Achievement_Btn_Flag = true;
	/// <summary>
	/// Row under the current touch, or -1 when there is none or the touch became a drag.
	/// </summary>
	int selected = -1;
	private float vSliderValue1 = 0.0f;
	/// <summary>
	/// Release speed in px per second; 0 means no momentum.
	/// </summary>
	private float scrollVelocity;
	private float timeTouchPhaseEnded;
	public GUISkin V_Slider_skin;

	/// <summary>
	/// Draws one tab's 13 achievements in a scroll view: batting uses entries 0 to 12 and bowling
	/// 13 to 25, each placed by its row within the tab.
	/// </summary>
	void DoWindow (int windowID)
	{
		if (Achievement_Batting_Tab)
		{
			Rect scollArea = new Rect (21f, 10f, 538f, 383f);
			// Content height is 2 + numRows * 65 px, with numRows taken from the inspector; 13
			// rows give 847 px.
			Rect contentRect = new Rect(0f, 0f, 80, 2 + numRows * 65); 

			scrollPosition = GUI.BeginScrollView (scollArea, scrollPosition, contentRect, false, false);
	
			int i = 0;
	  		while(i < 13)
			{
				// Only rows overlapping the visible band are drawn; for example, at scroll 200 row
				// 2 spans 130 to 183 and is skipped, while row 3 spans 195 to 248 and is drawn.
				Rect rect = new Rect(0f,  i*65, 514f, 53f);
				
				// Checking if the item is visible or not
				if (rect.yMax >= scrollPosition.y && rect.yMin <= scrollPosition.y + scollArea.height)
				{
					gui.DrawTexture(0f,7 + i*65, 514f, 53f,IMAGE_TYPE.TEX_ICONS_PLATE_DESIGN);
					// Splitting at '#' shows GOLDEN OVER for both golden-over entries while their
					// PlayerPrefs keys stay distinct.
					gui.Label(92f, 11 + i * 65, 514f, 53f," "+AchievementIcons[i].Split('#')[0], 16, Color.black);					
					gui.Label(92f,32 + i * 65, 514f, 53f,  " "+AchievementIconsDetail[i], 13, Color.white);			
					gui.BeginGroup(5,0 + i * 65,53f,55f);
					// The icon strip has 26 cells 53 px wide, indexed by achievement number in
					// both tabs.
					gui.DrawTexture(-(i*53),0f,1378f,55f,IMAGE_TYPE.TEX_ACHIEVEMENT_ICONS);
					gui.EndGroup();
					
					// A stored 0, or a missing key, draws the lock.
					if (PlayerPrefs.GetInt(AchievementIcons[i]) == 0)
					{
						gui.DrawTexture(463f,8 + i*65,49f,51f,IMAGE_TYPE.TEX_LOCK);
					}
				}
				
				i++;
			}
		
			GUI.EndScrollView();
		}
		
		if (Achievement_Batting_Tab == false)
		{
			Rect scollArea = new Rect (21f, 10f, 538f, 383f);
			Rect contentRect = new Rect(0f, 0f, 80, 2 + numRows * 65); 

			scrollPosition = GUI.BeginScrollView (scollArea, scrollPosition, contentRect, false, false);
	
			// i walks the achievement arrays from 13, while j counts the on-screen row from 0.
			int i = 13, j = 0;
	  		while(i < 26)
			{
				Rect rect = new Rect(0f,  j * 65, 514f, 53f);
				
				// Checking if the item is visible or not
				if (rect.yMax >= scrollPosition.y && rect.yMin <= scrollPosition.y + scollArea.height)
				{
					gui.DrawTexture(0f,7 +j*65, 514f, 53f,IMAGE_TYPE.TEX_ICONS_PLATE_DESIGN);
					gui.Label(92f, 11 + j * 65, 514f, 53f," "+AchievementIcons[i].Split('#')[0], 16, Color.black);
					gui.Label(92f,32 + j * 65, 514f, 53f  ," "+AchievementIconsDetail[i], 13, Color.white);			
					gui.BeginGroup(5f,0 + j * 65,53f,55f);
					gui.DrawTexture(-(i*53),0f,1378f,55f,IMAGE_TYPE.TEX_ACHIEVEMENT_ICONS);
					gui.EndGroup();
					
					
					if (PlayerPrefs.GetInt(AchievementIcons[i]) == 0)
					{
						gui.DrawTexture(463f,8 +j*65,49f,51f,IMAGE_TYPE.TEX_LOCK);
					}
				}
				
				i++;
				j++;
			}
		
			GUI.EndScrollView();
		}		
	}
	
	/// <summary>
	/// Turns a touch into a list row: flips the bottom-up touch y into top-down GUI y, adds the
	/// scroll, removes both margins, divides by the row height and caps the result at numRows. For
	/// example, on a 640 px screen, a touch at y 400 with scroll 100, margins 122 and 10 and row
	/// height 65 gives (240 + 100 - 132) / 65 = row 3.
	/// </summary>
	int TouchToRowIndex(Vector2 touchPos)
	{
		float touchY = Screen.height - touchPos.y;
		touchY += scrollPosition.y;
		touchY -= windowMargin.y;
		touchY -= listMargin.y;
		int row = (int)(touchY / rowSize.y);
		row = Mathf.Min(row, numRows);
		return row;
	}
	
    /// <summary>
    /// 26 names that double as PlayerPrefs keys; the first 13 are batting and the rest bowling, and
    /// AchievementIconsDetail and AchievementIds follow the same order.
    /// </summary>
    public string[] AchievementIcons =
        {
			"SERIAL HITTER","BOUNDARY BLASTER","POWER HITTER","THUNDER BLADE","BALL BLASTER","GOLDEN OVER#Bat","QUICK HITTER",
		    "RAISE TO BAT", "RUN MACHINE", "MASTER BLASTER", "LITTLE MASTER", "BLADE MASTER", "GOD OF CRICKET"
		    , "THE DESOLATOR", "BATSMEN'S DILEMMA", "BATSMEN'S NIGHTMARE", "THE WRECKING BALL", "MASTER OF THE BALL", "WICKET SLAYER", "WICKET MASTER", "THE GOLDEN HAND", "RAISE TO BALL",
			"THE BOWL-O-NATOR","DOT KING","GOLDEN OVER#Ball","NUKER" 
		};
	/// <summary>
	/// Store items, which are also PlayerPrefs keys (0 means locked). store casts a position to
	/// STORE, so this order must match that enum; positions 0 to 3 fill the batting tab and 4 to 6
	/// the bowling tab.
	/// </summary>
	public string[] StoreProducts =
		{
			"SPRING BAT","VAMPIRE BATSMAN","BAT MAD UMPIRE","JUMP TO SEMIFINAL","FIRE BALL","SPEED BALL","BALL MAD UMPIRE" 
		};
	/// <summary>
	/// Descriptions in StoreProducts order.
	/// </summary>
	private string[] StoreProductDetails =
		{
			"Batsman Must Hit a six","Batsman must Hit the ball for a Four",
				"Umpire gives decision in Batsman favour", 
			"Direct jump to Semifinal of a Tournament", "Bowler must get a wicket",
			"Bowler should bowl with maximum speed", "Umpire gives decision in Bowler favour" 
		};
	/// <summary>
	/// Coin prices in StoreProducts order.
	/// </summary>
	public int[] StoreCoinsDetails =
		{
			1500, 3500, 5000, 10000,1500, 3500, 5000
		};
	/// <summary>
	/// Coin values shown on both the item rows and the coin-pack rows; the pricing refresh run
	/// before the store opens overwrites entries from position 0 up.
	/// </summary>
	public int[] StoreCoinsBuyValue =
		{
			1500, 3500, 5000, 10000,1500, 3500, 5000
		};

	/// <summary>
	/// Price text per coin pack, shown after currencySymbol.
	/// </summary>
	public string[] StoreBuyProducts =
		{
			"0.0", "0.0","0.0","0.0"
		};
	private string currencySymbol = "$";
	string[] IN_App_Ids={"coinpack1","coinpack2","coinpack3","coinpack4"};
	
	public string[] AchievementIconsDetail =
        {
            "Score 3 boundaries in an Over", "Score 6 boundaries in an Over", "Score 3 Sixes in an Over", 
			"Score 6 Sixes in an Over", "Score more than 20 Runs in an Over", "Score more than 30 Runs in an Over",
            "Score a Half Century in 20 balls", "Score a Half Century in 10 balls", "Score a Century in 40 balls", 
			"Score a Century in 25 balls", "Score a Total of 500 Runs", "Score a Total of 2000 Runs","Collect all Gold Achievements",
            "Get 3 wickets in same over", "Get a Hat-Trick of wickets", "Get a double Hat-Trick", "Get 4 wickets in same over",
            "Get a total of 70 wickets in a Tournament", "Get a total of 100 wickets", "Get a total of 200 wickets", 
			"Get a total of 500 wickets", "Bowl a maiden", "Bowl 2 maiden overs consecutively", "Bowl 3 maiden overs consecutively","Bowled a maiden over with a Hat-Trick"
			, "Get the opponents all out in 10-20 runs"
		};
	
	public string[] AchievementIds=
	{
		"serialhitter","boundaryblaster","powerhitter","thunderblade","ballblaster","goldenover","quickhitter",
		"raisethebat","runmachine","masterblaster","littlemaster","blademaster","godofcricket",
		"thedesolator","batsmensdilemma","batsmensnightmare","thewreckingball","masteroftheball","wicketslayer","wicketmaster",
		"thegoldenhand","raisetheball","thebowlonator","dotking","bowlgoldenover","nuker"
	};
	
	bool Help_batting_Tab = true;
	bool Achievement_Batting_Tab = true;
	bool Store_Batting_Tab = true;
	bool Store_Bowling_Tab = false;
	bool Store_Buy_Coins_Tab = false;
	
	/// <summary>
	/// Item chosen for the confirm popup; InApp_CoinsPack_Index is -1 when the popup is for an item
	/// and 0 to 3 when it is for a coin pack.
	/// </summary>
	public STORE currentSelectedStore;
	public bool store_popup;
	public int InApp_CoinsPack_Index;
	public bool store_popup_success;
	
	public bool store_popup_insufficient_coins;
	public bool store_popup_Not_Succesfull;
	
	/// <summary>
	/// Two-tab help page; invisible buttons swap Help_batting_Tab, and Back returns to the previous
	/// state, so it works from both the main menu and the pause menu.
	/// </summary>
	void help()
	{
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_HELP_BG);
		gui.DrawTexture (322f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_NORMAL);
		gui.DrawTexture (501f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_ACTIVE);
		if (Help_batting_Tab)
		{
			gui.DrawTexture (302f, 91f, 581f, 436f, IMAGE_TYPE.TEX_ACHIEVEMENT_BATTING_FRAME);
			if(gui.Button(501f, 99f, 152f, 28f, string.Empty,GUIStyle.none))
			{
				Help_batting_Tab = false;
			}
				
			gui.DrawTexture(340f, 140f, 514f, 375f, IMAGE_TYPE.TEX_HELP_BATTING_DETAILS);
			
			
		}
		else
		{
			gui.DrawTexture (302f, 91f, 581f, 436f, IMAGE_TYPE.TEX_ACHIEVEMENT_BOWLING_FRAME);
			if(gui.Button(322f, 99f, 152f, 28f, string.Empty,GUIStyle.none))
			{
				Help_batting_Tab = true;
			}
			gui.DrawTexture (302f, 91f, 581f, 436f, IMAGE_TYPE.TEX_ACHIEVEMENT_BOWLING_FRAME);
			gui.DrawTexture (322f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_ACTIVE);
			gui.DrawTexture (501f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_NORMAL);
			
			gui.DrawTexture(340f, 140f, 514f, 375f, IMAGE_TYPE.TEX_HELP_BOWLING_DETAILS);
		}
		
		if (gui.Button(732f, 554f, 227f, 85f,IMAGE_TYPE.BTN_BACK_RIGHT_NORMAL,IMAGE_TYPE.BTN_BACK_RIGHT_ACTIVE)) 
		{
			GameStates.SetCurrent_State_TO(GameStates.previousState);	
		}
	}
	/// <summary>
	/// Row pitch and margins used by TouchToRowIndex; they are set in the inspector.
	/// </summary>
	public Vector2 rowSize;
	public Vector2 windowMargin;
	public Vector2 listMargin;
	public int numRows;
    public Vector2 scrollPosition;
	Rect windowRect;
	
	/// <summary>
	/// Copies the keys of the pricing dictionary into StoreCoinsBuyValue in enumeration order,
	/// starting at position 0. A null result leaves the defaults in place; any exception is printed
	/// and swallowed, keeping the values written before it.
	/// </summary>
	public void getRalletecPricingDetails()
	{
		try
		{
			Dictionary<int, float> pricingDetails = RalletecAPIIntegration.SharedInstance.getPricingDetails();
			if (pricingDetails != null)
			{
				int index = 0;
				foreach (KeyValuePair<int, float> price in pricingDetails)
				{
					StoreCoinsBuyValue[index] = price.Key;
					print(price.Value + "value");
					index++;
				}
			}
		}
		catch (Exception e)
		{
			print("Alex" + e.Data + "--" + e.Message + "--" + e.InnerException);
		}
	}
	
	/// <summary>
	/// Three tabs: items 0 to 3, items 4 to 6 and coin packs. Tapping a locked item or a pack opens
	/// the confirm popup; the popups are flags drawn on top, and only one of them shows per frame.
	/// </summary>
	void store()
	{
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_STORE_BG);
		gui.DrawTexture (328f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_NORMAL);
		gui.DrawTexture (516f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_ACTIVE);
		// The invisible button over the third tab image switches to coin packs from any tab.
		if (gui.Button(705f, 99f, 152f, 28f, string.Empty, GUIStyle.none))
		{
			Store_Batting_Tab = false;
			Store_Bowling_Tab = false;
			Store_Buy_Coins_Tab = true;
		}
		
		if (Store_Batting_Tab)
		{
			gui.DrawTexture (302f, 86f, 581f, 445f, IMAGE_TYPE.TEX_STORE_BATTING_FRAME);
			for (int i = 0; i < 4 ; i++)
				{
					if (gui.Button(501f, 99f, 152f, 28f, string.Empty,GUIStyle.none))
					{
						Store_Batting_Tab=false;
						Store_Bowling_Tab=true;
						Store_Buy_Coins_Tab=false;
					}
					gui.DrawTexture(320f, 142 + i * 95,470f,83f,IMAGE_TYPE.TEX_STORE_ICON_PLATE);
					gui.BeginGroup(326f, 146 +i * 95,77f,75f);
					gui.DrawTexture(-(i*77),0f,539f,75f,IMAGE_TYPE.TEX_STORE_ICONS);
					gui.EndGroup();			
					gui.Label(440f, 170 + i * 95, 200f, 75f, StoreProducts[i], 14, Color.white);
					gui.Label(440f, 196 + i * 95, 350f, 75f, StoreProductDetails[i], 12, Color.white);
					gui.Label(420f, 135 + i * 95, 200f, 75f, "( " + StoreCoinsBuyValue[i] + " Coins )", 14, Color.green);					
					gui.DrawTexture(805f,167 + i * 95,56f,57f,IMAGE_TYPE.TEX_STORE_UNLOCK);
					// Row taps are ignored while a popup is up, and only locked items (stored 0)
					// open the confirm popup.
					if (store_popup == false && store_popup_success == false && store_popup_insufficient_coins == false
						&& gui.Button(325f, 150f+i * 95, 466f, 85f, string.Empty, GUIStyle.none)
						)
					{
						if (PlayerPrefs.GetInt(StoreProducts[i]) == 0)
						{		
						// The cast relies on STORE values following StoreProducts order.
						currentSelectedStore = (STORE)i;
						store_popup = true;
						InApp_CoinsPack_Index = -1;
						}
					}
					// The lock image covers the unlock image drawn above it while the item is
					// still locked.
					if (PlayerPrefs.GetInt(StoreProducts[i]) == 0)
					{
						gui.DrawTexture(805f,167 + i * 95,56f,57f,IMAGE_TYPE.TEX_STORE_LOCK);
					}
				}
		}
		else if (Store_Bowling_Tab)
		{
		if(gui.Button(302f, 99f, 152f, 28f, string.Empty,GUIStyle.none))
			{
				Store_Batting_Tab=true;
				Store_Bowling_Tab=false;
				Store_Buy_Coins_Tab=false;
			}
			gui.DrawTexture (302f, 86f, 581f, 445f, IMAGE_TYPE.TEX_STORE_BOWLING_FRAME);
			gui.DrawTexture (328f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_ACTIVE);
			gui.DrawTexture (516f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_NORMAL);
			
			
			// i indexes products 4 to 6 and their icon cells, while j places them in rows 0 to 2.
			for (int i = 4,j=0; i < 7 ; i++,j++)
				{
					
					gui.DrawTexture(320f, 142 + j * 95,470f,83f,IMAGE_TYPE.TEX_STORE_ICON_PLATE);
					gui.BeginGroup(326f, 146 +j * 95,77f,75f);
					gui.DrawTexture(-(i*77),0f,539f,75f,IMAGE_TYPE.TEX_STORE_ICONS);
					gui.EndGroup();			
					gui.Label(440f, 170 + j * 95, 200f, 75f, StoreProducts[i], 14, Color.white);
					gui.Label(440f, 196 + j * 95, 350f, 75f, StoreProductDetails[i], 12, Color.white);
					gui.Label(420f, 135 + j * 95, 200f, 75f, "( " + StoreCoinsBuyValue[i] + " Coins )", 14, Color.green);					
					gui.DrawTexture(805f,167 + j * 95,56f,57f,IMAGE_TYPE.TEX_STORE_UNLOCK);
					if (store_popup == false && store_popup_success == false && store_popup_insufficient_coins == false
						&& gui.Button(325f, 150f+j * 95, 466f, 85f, string.Empty, GUIStyle.none)
						)
					{
						if (PlayerPrefs.GetInt(StoreProducts[i]) == 0)
						{						
						currentSelectedStore = (STORE)i;
						store_popup = true;
						InApp_CoinsPack_Index = -1;
						}
					}
					if (PlayerPrefs.GetInt(StoreProducts[i]) == 0)
					{
						gui.DrawTexture(805f,167 + j * 95,56f,57f,IMAGE_TYPE.TEX_STORE_LOCK);
					}
				}
		}
		else
		{//Buy Coins tab
		if(gui.Button(302f, 99f, 152f, 28f, string.Empty,GUIStyle.none))
			{
				Store_Batting_Tab=true;
				Store_Bowling_Tab=false;
				Store_Buy_Coins_Tab=false;
			}
		else if(gui.Button(501f, 99f, 152f, 28f, string.Empty,GUIStyle.none))
			{
				Store_Batting_Tab=false;
				Store_Bowling_Tab=true;
				Store_Buy_Coins_Tab=false;
			}
			gui.DrawTexture (302f, 86f, 581f, 445f, IMAGE_TYPE.TEX_STORE_BUY_COINS_FRAME);
			gui.DrawTexture (328f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_ACTIVE);
			gui.DrawTexture (516f, 99f, 152f, 28f, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_ACTIVE);
			gui.DrawTexture (705f, 99f, 152f, 28f, IMAGE_TYPE.BTN_BUY_COINS_ACTIVE);
			
			
			for (int i = 0; i < 4 ; i++)
				{
					gui.DrawTexture(365f, 160 + i * 95, 65f, 53f, IMAGE_TYPE.TEX_COINS);
					
					gui.Label(485f, 170 + i * 95, 200f, 75f, "" + StoreCoinsBuyValue[i]+" Coins ", 16, Color.green);
					gui.Label(650f, 170 + i * 95, 200f, 75f, currencySymbol + " " +StoreBuyProducts[i], 16, Color.green);
					
					// A pack opens the confirm popup only when no other popup is showing.
					if (gui.Button(759f, 163 + i * 95, 76f, 41f,IMAGE_TYPE.BTN_STORE_BUY_NORMAL,IMAGE_TYPE.BTN_STORE_BUY_ACTIVE))
					{
						if (store_popup == false && store_popup_success == false && store_popup_insufficient_coins == false)
						{
							InApp_CoinsPack_Index = i;
							store_popup = true;
						}
					}
				}
		}
		
		gui.DrawTexture (600, 45, 156f, 19f, IMAGE_TYPE.TEX_TOTAL_COINS);
		
		gui.DrawTexture (750, 28, 65, 50, IMAGE_TYPE.TEX_COINS);
		gui.Label(820, 36, 125, 75, ""+PlayerPrefs.GetInt("TotalCoinsEarned"), 20, Color.black);
		
		// Each popup flag clears the others before drawing, so the first flag set in this order
		// wins: confirm, success, insufficient coins, failure. For example, with confirm and
		// success both set, only the confirm shows.
		if (store_popup)
		{
			store_popup_success = false;
			store_popup_Not_Succesfull = false;
			store_popup_insufficient_coins=false;
			PopUp_Confirmation();
		}
		if(store_popup_success)
		{
			store_popup = false;
			store_popup_Not_Succesfull=false;
			store_popup_insufficient_coins=false;
			PopUP_Success();
		}
		if(store_popup_insufficient_coins)
		{
			store_popup = false;
			store_popup_success =false;
			store_popup_Not_Succesfull=false;
			PopUp_Insufficient_Coins();
		}
		if(store_popup_Not_Succesfull)
		{
			store_popup = false;
			store_popup_success =false;
			store_popup_insufficient_coins=false;
			PopUP_Not_SuccessFull();
		}
		
		// Back is blocked while the confirm or the success popup is up.
		if (gui.Button(732f, 554f, 227f, 85f,IMAGE_TYPE.BTN_BACK_RIGHT_NORMAL,IMAGE_TYPE.BTN_BACK_RIGHT_ACTIVE)
		&& store_popup == false && store_popup_success == false
		)
		{
			GameStates.SetCurrent_State_TO(GameStates.previousState);
		}
	}
	
	void PopUp_Insufficient_Coins()
	{		
		gui.DrawTexture (192f, 120f, 568f, 386f, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
		gui.Label(375, 225, 250, 150f,"Insufficient Coins" , 16, Color.white);
		if (gui.Button(425f, 350f, 121f, 67f,IMAGE_TYPE.BTN_OK_NORMAL,IMAGE_TYPE.BTN_OK_ACTIVE)) 
		{
			store_popup_insufficient_coins=false;
		}
	}
	
	/// <summary>
	/// Yes closes the popup and, for an item (pack index -1), unlocks it through Store; No closes
	/// it and clears the pack index.
	/// </summary>
	void PopUp_Confirmation()
	{		
		gui.DrawTexture (192f, 120f, 568f, 386f, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
		gui.Label(350, 225, 250, 150f,"Are You Sure You Want To Purchase ? " , 16, Color.white , TextAnchor.UpperCenter);
		if (gui.Button(525f, 350f, 121f, 67f,IMAGE_TYPE.BTN_YES_NORMAL,IMAGE_TYPE.BTN_YES_ACTIVE)) 
		{
			store_popup = false;
			if (InApp_CoinsPack_Index == -1)
			{
				Store.SharedInstance.UnLock(currentSelectedStore);
			}
		}
		if (gui.Button(300f, 350f, 121f, 67f,IMAGE_TYPE.BTN_NO_NORMAL,IMAGE_TYPE.BTN_NO_ACTIVE)) 
		{
			store_popup = false;
			InApp_CoinsPack_Index = -1; 
		}
	}
	
	void PopUP_Success()
	{		
		gui.DrawTexture (192f, 120f, 568f, 386f, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
		gui.Label(375, 225, 250, 150f,"Purchase Successful." , 16, Color.white);
		if (gui.Button(425f, 350f, 121f, 67f,IMAGE_TYPE.BTN_OK_NORMAL,IMAGE_TYPE.BTN_OK_ACTIVE)) 
		{
			store_popup_success = false;
		}
	}
	
	void PopUP_Not_SuccessFull()
	{		
		gui.DrawTexture (192f, 120f, 568f, 386f, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
		gui.Label(375, 225, 250, 150f,"Purchase Not Success." , 16, Color.white);
		if (gui.Button(425f, 350f, 121f, 67f,IMAGE_TYPE.BTN_OK_NORMAL,IMAGE_TYPE.BTN_OK_ACTIVE)) 
		{
			store_popup_Not_Succesfull = false;
		}
	}
	
	
	/// <summary>
	/// Static credits page; Back always goes to MAIN_MENU.
	/// </summary>
	void AboutUs()
	{		
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture (72f, 95f, 821f, 459f, IMAGE_TYPE.TEX_ABOUTUS_TUTORIAL_COMMON_BG);
		gui.Label(300f,130f,400f,75f,"SYTAREX Champions Trophy 2013",20,Color.white);
		gui.Label (103f ,103f, 750f, 250f," The game and all its assets are the property of SYTAREX Development (International) Limited. No part of the game may be copied, reproduced or distributed without the prior written permission of SYTAREX Development (International) Limited.    SYTAREX Development (International) Limited. All rights reserved.",15,Color.white,TextAnchor.MiddleCenter);
		gui.DrawTexture (338f, 242f,15f, 15f, IMAGE_TYPE.TEX_COPYRIGHT_SYMBOL);
		gui.Label(292f,278, 400f, 75f,"Developed and distributed by:",15,Color.white,TextAnchor.MiddleCenter);
		gui.Label(293, 311, 400f, 75f,"Bluefield Studio",15,Color.white,TextAnchor.MiddleCenter);
		gui.Label(294, 345, 400f, 75f,"URL: www.bluefield.example",15,Color.white,TextAnchor.MiddleCenter);
		gui.Label(290,380, 400f, 75f,"Support: support@bluefield.example",15,Color.white,TextAnchor.MiddleCenter);
		
		gui.DrawTexture(431f,540f, 96f, 100f,IMAGE_TYPE.TEX_RALLETEC_LOGO);
		gui.BeginGroup(102f,50f,275.5f,49f,string.Empty);
		gui.DrawTexture(0f,0f,551f,49f,IMAGE_TYPE.TEX_ABOUT_US_TUTORIAL_COMMON_PLATE);
		gui.EndGroup();
		if (gui.Button(732f, 554f, 227f, 85f,IMAGE_TYPE.BTN_BACK_RIGHT_NORMAL,IMAGE_TYPE.BTN_BACK_RIGHT_ACTIVE)) 
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		}			
	}
	#endregion
	
	/// <summary>
	/// Scratch list of candidates for the automatic picks; it is set to null after each use and
	/// recreated when next needed.
	/// </summary>
	public ArrayList Player_Available = new ArrayList();
	private Player_Details playerObject;
	/// <summary>
	/// GUI y of the highlighted rows on the select screens.
	/// </summary>
	public int BatsMan_Selected_plate_y = 147;
	public int Bowler_Selected_plate_y = 147;
	public int Runner_Selected_plate_y;
	
	public int RunnerIndex;
	/// <summary>
	/// PlayerId of the chosen striker; 2 until a select screen runs.
	/// </summary>
	public int BatsManIndex = 2;
	/// <summary>
	/// True arms a one-time automatic pick on the next draw of a select screen; the pick clears it,
	/// and Continue or StateDelay set it again.
	/// </summary>
	public bool selectBatsman = true;
	/// <summary>
	/// On the opening screen, true makes row taps set the opener and false the runner.
	/// </summary>
	public bool selectOpener = true;
	public bool selectBowler = true;
	/// <summary>
	/// When true, the batsman screen hands over to the bowler screen instead of returning to the
	/// match.
	/// </summary>
	public bool OverChange;
	/// <summary>
	/// Set from OversLimit by the overs pickers.
	/// </summary>
	public int OverLimit = 2;
	
	/// <summary>
	/// Chooses the next batsman. If the computer bats, a random available opponent is picked and
	/// the screen moves on by itself after 4 seconds; if the player bats, the first available
	/// player is preselected and rows can be tapped.
	/// </summary>
	void BatsmanSelectScreen()
	{
		gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_SCOREBOARD_BG);
		gui.DrawTexture(863f, 4f, 96f, 100f, IMAGE_TYPE.TEX_RALLETEC_LOGO);
		gui.Label(400f, 15f, 125f, 50f, "BATTING", 20, Color.white);
		if (PlayerPrefs.GetInt("isPlayerBatting") == 0)
		{
			gui.DrawTexture(70f, 15f, 70f, 36f, IMAGE_TYPE.TEX_FLAG_INDIA + opponentTeamIndex);
			gui.BeginGroup(160, 20, 214f, 24f);
			gui.DrawTexture(0f, -24 * opponentTeamIndex, 214f, 192f, IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
			gui.EndGroup();
			gui.DrawTexture(641f, 118f,171f, 24f, IMAGE_TYPE.TEX_SCOREBOARD_BATTING_TEXT);
			
			// Blinks the highlight: timer counts draws from 0 to 14 and the highlight is skipped
			// on the draw that wraps it, one in every 15.
			timer++;
			if (timer >= 15)
				timer = 0;
			else
				gui.DrawTexture(50f, BatsMan_Selected_plate_y, 857f, 20f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
				
			if (selectBatsman)	
			{
				if (Player_Available == null)
				{
					Player_Available = new ArrayList();
				}
				for (int i = 0; i < OpponentTeam.Count; i++)
				{
					if (OpponentTeam[i].isAvailable)
					{
						Player_Available.Add(OpponentTeam[i]);
					}
				}
				// Random.Range with int arguments excludes the upper bound, so any available
				// batsman can be drawn; the list position is then turned into a squad PlayerId.
				// For example, available ids 4, 6 and 9 with a draw of 1 give BatsManIndex 6.
				BatsManIndex = UnityEngine.Random.Range(0, Player_Available.Count);
				BatsManIndex = (Player_Available[BatsManIndex] as Player_Details).PlayerId; 
				BatsmanScript.SharedInstance.setBatsManDetailsObject();
				// Highlight y from the squad id is 147 + 27 * id + 2; for example, id 6 gives 311.
				BatsMan_Selected_plate_y = y + BatsManIndex * 27 + 2;				
				// Moves on automatically after 4 seconds; a quicker Continue cancels this with
				// StopAllCoroutines.
				setGameStateAfter(OverChange ? GAME_STATE.BOWLER_SELECT_SCREEN : GAME_STATE.INGAME, 4);
				selectBatsman = false;		
				Player_Available.Clear();
				Player_Available = null;		
			}
			
			gui.DrawTexture(50f,142f,856f,2f,IMAGE_TYPE.TEX_SCOREBOARD_LINES);
			for (int i = 0; i < OpponentTeam.Count; i++)
			{
				gui.DrawTexture(50f,	 y+22+i * 27,856f,2f,IMAGE_TYPE.TEX_SCOREBOARD_LINES);
				gui.Label(64f, y + i * 27, 200f, 75f, OpponentTeam[i].Name + " (" + OpponentTeam[i].BatsmanTypeLabel + ")", 14, Color.white);
				
				if (OpponentTeam[i].isOut)
				{
					gui.DrawTexture(50f,  y + i * 27,857f,20f,IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
					gui.Label(420f, y-2 + i * 27, 175f, 75f, "" + OpponentTeam[i].outStatus, 14, Color.white);
				}
				else if (OpponentTeam[i].isAvailable == false)
				{
					gui.DrawTexture(50f,  y + i *27,857f,20f,IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
					gui.Label(420f, y-2 + i * 27, 175f, 75f, "" + OpponentTeam[i].outStatus, 14, Color.white);
				}
				
				gui.Label(672f, y - 2 + i * 27, 175f, 75f, "" + OpponentTeam[i].BatsmanRuns, 14, Color.white);
				gui.Label(777f, y - 2 + i * 27, 175f, 75f, "" + OpponentTeam[i].BallsPlayed, 14, Color.white);
			}
		}
		else
		{
			if (selectBatsman)	
			{
				if (Player_Available == null)
				{
					Player_Available = new ArrayList();
				}
				for (int i = 0; i < PlayerTeam.Count; i++)
				{
					if (PlayerTeam[i].isAvailable)
					{
						Player_Available.Add(PlayerTeam[i]);
					}
				}
				// Player batting: preselects the first available squad member.
				BatsManIndex = (Player_Available[0] as Player_Details).PlayerId; 
		
				BatsMan_Selected_plate_y = y + BatsManIndex * 27 + 2;
				selectBatsman = false;				
				Player_Available.Clear();
				Player_Available = null;
			}
			
			gui.DrawTexture(70f, 15f, 70f, 36f, IMAGE_TYPE.TEX_FLAG_INDIA + playerTeamIndex);
			gui.BeginGroup(160, 20, 214f, 24f);
			gui.DrawTexture(0f, -24 * playerTeamIndex, 214f, 192f, IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
			gui.EndGroup();
			gui.DrawTexture(641f, 118f,171f, 24f, IMAGE_TYPE.TEX_SCOREBOARD_BATTING_TEXT);
			gui.DrawTexture(50f, BatsMan_Selected_plate_y, 857f, 20f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
			
			gui.DrawTexture(50f,142f,856f,2f,IMAGE_TYPE.TEX_SCOREBOARD_LINES);
			for (int i = 0; i < PlayerTeam.Count; i++)
			{
				gui.DrawTexture(50f,	y+22+i * 27,856f,2f,IMAGE_TYPE.TEX_SCOREBOARD_LINES);
				gui.Label(64f, y + i * 27, 200f, 75f, PlayerTeam[i].Name + " (" + PlayerTeam[i].BatsmanTypeLabel + ")", 14, Color.white);
				if (PlayerTeam[i].isOut)
				{
					gui.DrawTexture(50f,  y + i * 27,857f,20f,IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
					gui.Label(420f, y-2 + i * 27, 175f, 75f, "" + PlayerTeam[i].outStatus, 14, Color.white);
				}
				else if (PlayerTeam[i].isAvailable == false)
				{
					gui.DrawTexture(50f,  y + i *27,857f,20f,IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
					gui.Label(420f, y-2 + i * 27, 175f, 75f, "Not out", 14, Color.white);
				}
				
				gui.Label(672f, y - 2 + i * 27, 175f, 75f, "" + PlayerTeam[i].BatsmanRuns, 14, Color.white);
				gui.Label(777f, y - 2 + i * 27, 175f, 75f, "" + PlayerTeam[i].BallsPlayed, 14, Color.white);
				// Only available rows accept taps; a tap moves the highlight and sets BatsManIndex
				// to the squad position, which equals PlayerId.
				if(PlayerTeam[i].isAvailable && gui.Button(50f,   y-2 + i * 27,857f,20f,string.Empty,GUIStyle.none))
				{
					BatsMan_Selected_plate_y = y + i * 27;
					BatsManIndex = i;
				}
			}
		}
		if (InGamecontroller.SharedInstance != null)
		{
		gui.Label(135f, 525f, 400f, 100f, "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras, 20, Color.white);
		gui.Label(450f, 525f, 400f, 100f, "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt, 20, Color.white);
		gui.Label(750f, 525f, 400f, 100f, "RUNS : " + InGamecontroller.SharedInstance.CurrentMatchRuns, 20, Color.white);
		}
		else
		{
		gui.Label(135f, 525f, 400f, 100f, "EXTRAS : ", 20, Color.white);
		gui.Label(450f, 525f, 400f, 100f, "OVERS : ", 20, Color.white);
		gui.Label(750f, 525f, 400f, 100f, "RUNS : ", 20, Color.white);
		}
		gui.Label(75f, 91f, 228f, 65f, "SELECT BATSMAN", 20, Color.white);
		// Continue re-arms the automatic pick, tells BatsmanScript when the player chose, cancels
		// any pending automatic switch and returns to the pitch step, or to the bowler screen when
		// the over has also changed.
		if (gui.Button(730f, 577f, 228f, 65f,IMAGE_TYPE.BTN_SCOREBOARD_CONTINUE_NORMAL,IMAGE_TYPE.BTN_SCOREBOARD_CONTINUE_ACTIVE))
		{
			selectBatsman = true;
			if (PlayerPrefs.GetInt("isPlayerBatting") == 1)
			{
			BatsmanScript.SharedInstance.setBatsManDetailsObject();
			}
			stopAllCoroutine = false;
			StopAllCoroutines();
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
			GameStates.SetCurrent_State_TO(OverChange ? GAME_STATE.BOWLER_SELECT_SCREEN : GAME_STATE.INGAME);
		}
	}
	
	/// <summary>
	/// Picks the two openers at the start of an innings. The defaults are players 0 (striker) and 1
	/// (runner); the computer keeps them and moves on after 1.2 seconds, while the player can retap
	/// either role.
	/// </summary>
	void StartBatsmanSelectScreen()
	{
		gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_SCOREBOARD_BG);
		gui.DrawTexture(863f, 4f, 96f, 100f, IMAGE_TYPE.TEX_RALLETEC_LOGO);
		gui.Label(400f, 15f, 125f, 50f, "BATTING", 20, Color.white);
		if (PlayerPrefs.GetInt("isPlayerBatting") == 0)
		{
			gui.DrawTexture(70f, 15f, 70f, 36f, IMAGE_TYPE.TEX_FLAG_INDIA + opponentTeamIndex);
			gui.BeginGroup(160, 20, 214f, 24f);
			gui.DrawTexture(0f, -24 * opponentTeamIndex, 214f, 192f, IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
			gui.EndGroup();
			gui.DrawTexture(641f, 118f,171f, 24f, IMAGE_TYPE.TEX_SCOREBOARD_BATTING_TEXT);
			if (selectBatsman)
			{
				BatsManIndex = 0;
				RunnerIndex = 1;
				BatsmanScript.SharedInstance.setBatsManDetailsObject();
				BatsMan_Selected_plate_y = y + BatsManIndex * 27 + 2;
				Runner_Selected_plate_y = y + RunnerIndex * 27 + 2;
					setGameStateAfter(GAME_STATE.INGAME, 1.2f);
				selectBatsman = false;
			}
			
			gui.DrawTexture(50f,142f,856f,2f,IMAGE_TYPE.TEX_SCOREBOARD_LINES);
			gui.DrawTexture(50f, BatsMan_Selected_plate_y, 857f, 20f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
			gui.DrawTexture(50f, Runner_Selected_plate_y, 857f, 20f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
			
			for (int i = 0; i < OpponentTeam.Count; i++)
			{
				gui.DrawTexture(50f,	y+22+i * 27,856f,2f,IMAGE_TYPE.TEX_SCOREBOARD_LINES);
				gui.Label(64f, y + i * 27, 200f, 75f, OpponentTeam[i].Name + " (" + OpponentTeam[i].BatsmanTypeLabel + ")", 14, Color.white);
				gui.Label(672f, y - 2 + i * 27, 175f, 75f, "0", 14, Color.white);
				gui.Label(777f, y - 2 + i * 27, 175f, 75f, "0", 14, Color.white);
			}
		}
		else
		{
			// The toggle chooses which role the next row tap sets.
			selectOpener = gui.ToggleButton(730f, 9, 211f, 40f, IMAGE_TYPE.BTN_SELECT_OPENER, IMAGE_TYPE.BTN_SELECT_RUNNER_UP,	selectOpener);
			if (selectBatsman)	
			{
				BatsManIndex = 0;
				RunnerIndex = 1;
				
				BatsMan_Selected_plate_y = y + BatsManIndex * 27 + 2;
				Runner_Selected_plate_y = y + RunnerIndex * 27 + 2;
				selectBatsman = false;
			}
			
			gui.DrawTexture(70f, 15f, 70f, 36f, IMAGE_TYPE.TEX_FLAG_INDIA + playerTeamIndex);
			gui.BeginGroup(160, 20, 214f, 24f);
			gui.DrawTexture(0f, -24 * playerTeamIndex, 214f, 192f, IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
			gui.EndGroup();
			gui.DrawTexture(641f, 118f,171f, 24f, IMAGE_TYPE.TEX_SCOREBOARD_BATTING_TEXT);
			gui.DrawTexture(50f, BatsMan_Selected_plate_y, 857f, 20f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
			gui.DrawTexture(50f, Runner_Selected_plate_y, 857f, 20f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
			gui.DrawTexture(50f,142f,856f,2f,IMAGE_TYPE.TEX_SCOREBOARD_LINES);
			for (int i = 0; i < PlayerTeam.Count; i++)
			{
				gui.DrawTexture(50f,	y+22+i * 27,856f,2f,IMAGE_TYPE.TEX_SCOREBOARD_LINES);
				gui.Label(64f, y + i * 27, 200f, 75f, PlayerTeam[i].Name + " (" + PlayerTeam[i].BatsmanTypeLabel + ")", 14, Color.white);
				
				// The striker cannot be set to the runner's row, nor the runner to the striker's.
				// With selectOpener false the first test short-circuits, so taps go to the runner
				// branch.
				if(selectOpener && PlayerTeam[i].isAvailable && i != RunnerIndex && gui.Button(50f,   y-2 +i * 27,857f,20f,string.Empty,GUIStyle.none))
				{
					BatsMan_Selected_plate_y = y + i * 27;
					BatsManIndex = i;
				}
				else if(PlayerTeam[i].isAvailable && BatsManIndex != i && gui.Button(50f,   y-2 +i * 27,857f,20f,string.Empty,GUIStyle.none))
				{
						Runner_Selected_plate_y = y + i * 27;
						RunnerIndex = i;
				}
				// Scores show a fixed 0 because no ball has been bowled yet.
				gui.Label(672f, y - 2 + i * 27, 175f, 75f, "0", 14, Color.white);
				gui.Label(777f, y - 2 + i * 27, 175f, 75f, "0", 14, Color.white);
			}
		}
		
		gui.Label(135f, 525f, 400f, 100f, "EXTRAS : 0", 20, Color.white);
		gui.Label(450f, 525f, 400f, 100f, "OVERS : 0.0", 20, Color.white);
		gui.Label(750f, 525f, 400f, 100f, "RUNS : 0", 20, Color.white);
		
		gui.Label(75f, 91f, 228f, 65f, "SELECT BATSMAN", 20, Color.white);
		if (gui.Button(730f, 577f, 228f, 65f,IMAGE_TYPE.BTN_SCOREBOARD_CONTINUE_NORMAL,IMAGE_TYPE.BTN_SCOREBOARD_CONTINUE_ACTIVE)) 
		{
			selectBatsman = true;
			if (PlayerPrefs.GetInt("isPlayerBatting") == 1)
			{
			BatsmanScript.SharedInstance.setBatsManDetailsObject();
			}
			stopAllCoroutine = false;
			StopAllCoroutines();
			// The innings start continues with the batsmen walking in rather than with the pitch
			// view.
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_ENTERING_GROUND);
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
		}
	}
	
	/// <summary>
	/// Draw counter for the blinking highlight, shared by the batsman and bowler screens.
	/// </summary>
	int timer ;	
	/// <summary>
	/// Chooses the bowler for the next over. Only players with a bowling type are listed, compacted
	/// into consecutive rows. The player picks when bowling, with the first available bowler
	/// preselected; otherwise a random available bowler is chosen and the screen moves on after 4
	/// seconds.
	/// </summary>
	void BowlerSelectScreen()
	{
		gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_SCOREBOARD_BG);
		gui.DrawTexture(863f, 4f, 96f, 100f, IMAGE_TYPE.TEX_RALLETEC_LOGO);
		
		
		if (PlayerPrefs.GetInt("isPlayerBatting") == 0)
		{
				if (selectBowler)
			{
				// bowlers holds every listed bowler in squad order, so a position in it is an
				// on-screen row.
				System.Collections.ArrayList bowlers = new ArrayList();
				if (Player_Available == null)
				{
					Player_Available = new ArrayList();
				}
				for (int i = 0; i < PlayerTeam.Count; i++)
				{
					if (PlayerTeam[i].isBowlerAvailable && PlayerTeam[i].BowlerBowlingType!= BOWLER_TYPE.NONE)
					{
						Player_Available.Add(PlayerTeam[i]);
					}
					if (PlayerTeam[i].BowlerBowlingType!= BOWLER_TYPE.NONE)
					{
						bowlers.Add(PlayerTeam[i]);
					}
				}
				// Finds the row of the first available bowler, places the highlight, then converts
				// the row to its PlayerId. For example, INDIA's listed bowlers are ids 3, 4, 5, 6,
				// 8, 9 and 10; if 3 and 4 are unavailable, row 2 is chosen, y = 147 + 54 = 201 and
				// BowlerIndex becomes 5.
				BowlerIndex = bowlers.IndexOf(Player_Available[0]);
				Bowler_Selected_plate_y = y + BowlerIndex * 27;
				BowlerIndex = (bowlers[BowlerIndex] as Player_Details).PlayerId;
				Player_Available.Clear();
				Player_Available = null;
				bowlers =null;
				selectBowler = false;		
			}
			
			gui.DrawTexture(70f, 15f, 70f, 36f, IMAGE_TYPE.TEX_FLAG_INDIA + playerTeamIndex);
			gui.BeginGroup(160, 20, 214f, 24f);
			gui.DrawTexture(0f, -24 * playerTeamIndex, 214f, 192f, IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
			gui.EndGroup();
			gui.DrawTexture(50f, Bowler_Selected_plate_y, 857f, 20f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
			
			gui.DrawTexture(50f,142f,856f,2f,IMAGE_TYPE.TEX_SCOREBOARD_LINES);
			int j=0;
			for (int i = 0; i < PlayerTeam.Count; i++)
			{
				// Divider lines are drawn for all squad rows, while labels use only the compacted
				// j rows.
				gui.DrawTexture(50f,y+22+i * 27,856f,2f,IMAGE_TYPE.TEX_SCOREBOARD_LINES);	
				if (PlayerTeam[i].BowlerBowlingType!= BOWLER_TYPE.NONE)
				{
					gui.Label(64f, y -2+ j * 27, 250f, 75f, PlayerTeam[i].Name+ "  ("+ PlayerTeam[i].BowlerBowlingTypeLabel+")", 14, Color.white);
					gui.Label(420f, y-2 + j * 27, 75f, 75f, "" + PlayerTeam[i].OverCount, 14, Color.white);
					gui.Label(540f, y-2 + j * 27, 75f, 75f, "" + PlayerTeam[i].Maidens , 14, Color.white);
					gui.Label(655f, y-2 + j * 27, 175f, 75f, "" + PlayerTeam[i].BowlerRuns, 14, Color.white);
					gui.Label(765f, y-2 + j * 27, 175f, 75f, "" + PlayerTeam[i].Wickets, 14, Color.white);
					// A tap selects only an available bowler; unavailable ones are shaded whether
					// they are tapped or not.
					if (gui.Button(50f, y-2 + j * 27, 857f, 20f, string.Empty, GUIStyle.none) && PlayerTeam[i].isBowlerAvailable &&  PlayerTeam[i].BowlerBowlingType!= BOWLER_TYPE.NONE)
					{
						Bowler_Selected_plate_y = y + j * 27 ;
						BowlerIndex = PlayerTeam[i].PlayerId;
					}
					else if ((PlayerTeam[i].isBowlerAvailable == false || PlayerTeam[i].BowlerBowlingType == BOWLER_TYPE.NONE))
					{
						gui.DrawTexture(50f, y + j * 27, 857f, 20f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
					}
					j++;
				}
			}
			gui.Label(75f, 91f, 228f, 65f, "SELECT BOWLER", 20, Color.white);
		}
		else
		{
		if (selectBowler)
			{
				System.Collections.ArrayList bowlers = new ArrayList();
				if (Player_Available == null)
				{
					Player_Available = new ArrayList();
				}
				for (int i = 0; i < OpponentTeam.Count; i++)
				{
					if (OpponentTeam[i].isBowlerAvailable && OpponentTeam[i].BowlerBowlingType!= BOWLER_TYPE.NONE)
					{
						Player_Available.Add(OpponentTeam[i]);
					}
					if (OpponentTeam[i].BowlerBowlingType!= BOWLER_TYPE.NONE)
					{
						bowlers.Add(OpponentTeam[i]);
					}
				}
				// Same row-then-id conversion as above, but from a random available bowler, whose
				// details are pushed to BowlerScript at once.
				BowlerIndex = bowlers.IndexOf(Player_Available[UnityEngine.Random.Range(0,Player_Available.Count)]);
				Bowler_Selected_plate_y = y + BowlerIndex * 27;
				BowlerIndex = (bowlers[BowlerIndex] as Player_Details).PlayerId;
				BowlerScript.SharedInstance.SetBowlerDetailsObject();
				Player_Available.Clear();
				Player_Available = null;
				setGameStateAfter(GAME_STATE.INGAME, 4);
				selectBowler = false;		
			}
			
			gui.DrawTexture(70f, 15f, 70f, 36f, IMAGE_TYPE.TEX_FLAG_INDIA + opponentTeamIndex);
			gui.BeginGroup(160, 20, 214f, 24f);
			gui.DrawTexture(0f, -24 * opponentTeamIndex, 214f, 192f, IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
			gui.EndGroup();
			
			timer++;
			if (timer >= 15)
				timer = 0;
			else
				gui.DrawTexture(50f, Bowler_Selected_plate_y, 857f, 20f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
				
			
			gui.DrawTexture(50f,142f,856f,2f,IMAGE_TYPE.TEX_SCOREBOARD_LINES);
			int j=0;
			for (int i = 0; i < OpponentTeam.Count ; i++)
			{
				gui.DrawTexture(50f,	y+22+i * 27,856f,2f,IMAGE_TYPE.TEX_SCOREBOARD_LINES);
				if (OpponentTeam[i].BowlerBowlingType!= BOWLER_TYPE.NONE)
				{
					gui.Label(64f, y -2+ j * 27, 250f, 75f, OpponentTeam[i].Name+ "  ("+ OpponentTeam[i].BowlerBowlingTypeLabel+")", 14, Color.white);					
					gui.Label(420f, y-2 + j * 27, 75f, 75f, "" + OpponentTeam[i].OverCount, 14, Color.white);
					gui.Label(540f, y-2 + j * 27, 75f, 75f, "" + OpponentTeam[i].Maidens , 14, Color.white);
					gui.Label(655f, y-2 + j * 27, 175f, 75f, "" + OpponentTeam[i].BowlerRuns, 14, Color.white);
					gui.Label(765f, y-2 + j * 27, 175f, 75f, "" + OpponentTeam[i].Wickets, 14, Color.white);
					if (OpponentTeam[i].isBowlerAvailable == false || OpponentTeam[i].BowlerBowlingType == BOWLER_TYPE.NONE)
					{
						gui.DrawTexture(50f, y + j * 27, 857f, 20f, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
					}
					j++;
				}
				
		
			}
		}
		if (InGamecontroller.SharedInstance != null)
		{
		gui.Label(135f, 525f, 400f, 100f, "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras, 20, Color.white);
		gui.Label(450f, 525f, 400f, 100f, "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt, 20, Color.white);
		gui.Label(750f, 525f, 400f, 100f, "RUNS : " + InGamecontroller.SharedInstance.CurrentMatchRuns, 20, Color.white);
		}
		else
		{
		gui.Label(135f, 525f, 400f, 100f, "EXTRAS : ", 20, Color.white);
		gui.Label(450f, 525f, 400f, 100f, "OVERS : ", 20, Color.white);
		gui.Label(750f, 525f, 400f, 100f, "RUNS : ", 20, Color.white);
		}
		gui.Label(400f, 15f, 125f, 50f, "BOWLING", 20, Color.white);
		
		gui.DrawTexture(380f,120f,433f,24f,IMAGE_TYPE.TEX_SCOREBOARD_BOWLING_TEXT);
		// Continue pushes the player's chosen bowler to BowlerScript, re-arms the automatic pick,
		// cancels any pending automatic switch and resumes at the pitch step.
		if (gui.Button(730f, 577f, 228f, 65f,IMAGE_TYPE.BTN_SCOREBOARD_CONTINUE_NORMAL,IMAGE_TYPE.BTN_SCOREBOARD_CONTINUE_ACTIVE)) 
		{	
			if (PlayerPrefs.GetInt("isPlayerBatting") == 0)
			{
			BowlerScript.SharedInstance.SetBowlerDetailsObject();
			}
			selectBowler = true;
			stopAllCoroutine = false;
			StopAllCoroutines();
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);	
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
		}
	}
	
	/// <summary>
	/// Shown when a tournament run ends without moving on; OK wipes the tournament and reloads the
	/// MainMenu scene.
	/// </summary>
	void Tournament_Lose_PopUp()
	{
		gui.DrawTexture (192f, 120f, 568f, 386f, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
		gui.Label(300f, 210f, 350f, 150f,"You Are Not Qualified For Next Round" , 20, Color.white , TextAnchor.UpperCenter);
		
		if (gui.Button(425f, 350f, 121f, 67f,IMAGE_TYPE.BTN_OK_NORMAL,IMAGE_TYPE.BTN_OK_ACTIVE)) 
		{
			TournamentLoseFlag = false;
			resetTournament();
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			Application.LoadLevel("MainMenu");
		}
	}
	
	bool TournamentLoseFlag;

    /// <summary>
    /// Summary between innings: score, run rate, the top three batsmen and bowlers of the finished
    /// innings, and a chase target of runs + 1.
    /// </summary>
    void InningsEnd()
    {
		gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_COMMON_WIN_SCREEN);
        gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_SCORE_COMMON_BG);		
		gui.DrawTexture(137f,8f,70f,36f,IMAGE_TYPE.TEX_FLAG_INDIA + playerTeamIndex);
		gui.BeginGroup(218f,15f,214f,24f,string.Empty);
		gui.DrawTexture(0f,-24*playerTeamIndex,214f,192f,IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
		gui.EndGroup();
		
		gui.Label(459f, 18f, 50f, 35f, "vs", 16, Color.white);
		
		gui.DrawTexture(523f,8f,70f,36f,IMAGE_TYPE.TEX_FLAG_INDIA + opponentTeamIndex);
		gui.BeginGroup(599f,15f,214f,24f,string.Empty);
		gui.DrawTexture(0f,-24*opponentTeamIndex,214f,192f,IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
		gui.EndGroup();
		
		gui.DrawTexture(42f,67f,870f,501f,IMAGE_TYPE.TEX_END_INNINGS_SCREEN);
		gui.Label(350f, 80f, 235f, 32f, "END OF INNINGS", 24, Color.white);
		// GROUND is indexed by the saved GroundIndex, which the menus write before each match.
		gui.Label(65f, 145f, 400f, 30f," "+InGamecontroller.SharedInstance.TotalOversToPlay +" Overs Match At "+ GROUND[PlayerPrefs.GetInt("GroundIndex")] , 18, Color.white);
		gui.Label(65f, 205f, 650f, 35f, "  " + TEAMS[((PlayerPrefs.GetInt("isPlayerBatting") == 1) ? playerTeamIndex : opponentTeamIndex)] + "  "+ InGamecontroller.SharedInstance.CurrentMatchRuns + "/" + ((InGamecontroller.SharedInstance.WicketCount)) + " of  " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt + "  overs", 22, Color.white);
		// Run rate divides by the scheduled overs, not the overs bowled; for example, 87 runs in a
		// 10 over match shows 8.7.
		gui.Label(83f, 245f, 400f, 35f, "R/R :  "+((float)InGamecontroller.SharedInstance.CurrentMatchRuns/(float)InGamecontroller.SharedInstance.TotalOversToPlay).ToString("f1"), 18, Color.white);
		
		gui.Label(380f, 265f, 100f, 35f, "R(B)", 16, Color.white);
		gui.Label(795f, 265f, 100f, 35f, "W", 16, Color.white);
		
		
		gui.BeginGroup(132f,302f,750f,220f," ");
		
		// The sorted copies are built once and reused on each draw until Continue discards them;
		// the bowling copy leaves out players with no bowling type.
		if (playerSortedBattingTeamList == null && playerSortedBowlingTeamList == null)
		{
			playerSortedBattingTeamList = new System.Collections.Generic.List<Player_Details>();
			playerSortedBowlingTeamList = new System.Collections.Generic.List<Player_Details>();
			
			// The batting side follows the saved isPlayerBatting key; the bowling side is the
			// other squad.
			System.Collections.Generic.List<Player_Details> team = PlayerPrefs.GetInt("isPlayerBatting") == 0 ? OpponentTeam : PlayerTeam;
			
			
			foreach (Player_Details player in team)
			{
				playerSortedBattingTeamList.Add(player);
			}
			team = PlayerPrefs.GetInt("isPlayerBatting") == 1 ? OpponentTeam : PlayerTeam;
			foreach (Player_Details player in team)
			{
				if (player.BowlerBowlingType != BOWLER_TYPE.NONE)
				{
					playerSortedBowlingTeamList.Add(player);
				}
			}
			// Sorting uses Player_Details' comparers, and the loops below show the first three
			// entries of each list.
			playerSortedBattingTeamList.Sort(Player_Details.CompareByRuns);
			playerSortedBowlingTeamList.Sort(Player_Details.CompareByWickets);
		}
		for (int i = 0; i < 3 && i < playerSortedBattingTeamList.Count; i++)
		{
			gui.Label(0f, 32*i, 200f, 25f,playerSortedBattingTeamList[i].Name, 16, Color.white);	
			gui.Label(250f, 32*i, 150f, 25f,""+playerSortedBattingTeamList[i].BatsmanRuns+"("+playerSortedBattingTeamList[i].BallsPlayed+")", 16, Color.white);
		}
		
		for (int i = 0; i < 3 && i < playerSortedBowlingTeamList.Count; i++)
		{
			gui.Label(415f,32*i,200f, 25f,playerSortedBowlingTeamList[i].Name, 16, Color.white);
			gui.Label(665f,32*i,150f, 25f,""+playerSortedBowlingTeamList[i].Wickets, 16, Color.white);
		}
		
		gui.EndGroup();
		
		// The second team's line always shows 0/0 because its innings has not started.
		gui.Label(85f, 420f, 400f, 35f, "" +TEAMS[((PlayerPrefs.GetInt("isPlayerBatting") == 0) ? playerTeamIndex : opponentTeamIndex)] + "  0" + "/0 of " + overs[OverIndex] + " overs", 20, Color.white);
		// The required rate uses the target of runs + 1; for example, 87 runs in 10 overs needs 88
		// / 10 = 8.8.
		gui.Label(84f, 455f, 400f, 35f, "Required R/R : "+((float)(InGamecontroller.SharedInstance.CurrentMatchRuns+1)/(float)InGamecontroller.SharedInstance.TotalOversToPlay).ToString("f1"), 18, Color.white);
		gui.Label(85f, 512f, 600f, 35f, " " + ((TEAMS[PlayerPrefs.GetInt("isPlayerBatting") == 0 ? playerTeamIndex : opponentTeamIndex])) + " Need " + (InGamecontroller.SharedInstance.CurrentMatchRuns + 1) + " Runs to Win", 20, Color.white);
		
		// Continue frees both lists, so the next innings end sorts afresh, and lets
		// InGamecontroller set up the next innings.
		if (gui.Button(632f, 583f, 261f, 58f,IMAGE_TYPE.BTN_INNINGS_CONTINUE_NORMAL,IMAGE_TYPE.BTN_INNINGS_CONTINUE_ACTIVE))
		{
			playerSortedBattingTeamList.Clear();
			playerSortedBowlingTeamList.Clear();
			playerSortedBattingTeamList = null;
			playerSortedBowlingTeamList = null;
			InGamecontroller.SharedInstance.SetInningEndVariables();
		}
	}

	/// <summary>
	/// Yes restores normal time before the scene reload, since PauseMenu left it at 0; No returns
	/// to the state that opened this screen.
	/// </summary>
	void Pause_Main_Menu()
	{
        gui.DrawTexture(192f, 120f, 553f, 357f,IMAGE_TYPE.TEX_QUIT_GAME_BG);
		gui.Label(385f, 175f, 300f, 75f, "QUIT GAME", 24, Color.white);
		gui.Label(295f, 245f, 350f, 250f, "DO YOU WANT TO RETURN TO MAIN MENU ?", 20, Color.white, TextAnchor.UpperCenter);
		if (gui.Button(525f, 350f, 121f, 67f,IMAGE_TYPE.BTN_YES_NORMAL,IMAGE_TYPE.BTN_YES_ACTIVE)) 
		{
			if (Time.timeScale == 0)
			{
				Time.timeScale = 1;
			}
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			Application.LoadLevel("MainMenu");			
		}
		if (gui.Button(300f, 350f, 121f, 67f,IMAGE_TYPE.BTN_NO_NORMAL,IMAGE_TYPE.BTN_NO_ACTIVE)) 
		{
			GameStates.SetCurrent_State_TO(GameStates.previousState);
		}
	}
	
	#region " Game Over Methods"
	/// <summary>
	/// Result fields filled before GAME_DECISION shows; GameDecision reads them to pick images,
	/// margin text and the next tournament step.
	/// </summary>
	public bool isMatchDraw;
	public bool isPlayerTeamWin;
	public bool isPlayerBatting;
	public bool isBattingOnly;
	public bool isBowlingOnly;
	public bool isBattingBowling;
	public int CurrentMatchRuns;
	public int TargetRuns;
	public int WicketCount;
	public int CurrentCoinsEarned;
	
	/// <summary>
	/// Display names in TEAMS order.
	/// </summary>
	private string[] Teams_lowerCase = { "India", "Pakistan", "South Africa", "West Indies", "Australia", "England", "New Zealand", "Sri Lanka" };
	
	/// <summary>
	/// Result screen: a tie, loss or win image, a margin line, coin totals and a Skip button that
	/// decides where play goes next.
	/// </summary>
	void GameDecision()
	{
        gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_COMMON_WIN_SCREEN);
		if (isMatchDraw)
		{
			gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_MATCH_TIE);
		}
		else if (isPlayerTeamWin == false)
		{
			// Round 4 or later in a tournament is the final, which uses full-screen tournament
			// images.
			if (isPlayingTournament && playerTournamentRoundIndex >= 4)
			{
				gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_TOURNAMENT_YOU_LOSE)  ;
			}
			else{
	      		gui.DrawTexture(94f, 130f, 744f, 404f, IMAGE_TYPE.TEX_LOSE);	
			}
		}	
		else
		{
			if (isPlayingTournament && playerTournamentRoundIndex >= 4)
			{
				
				gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_TOURNAMENT_YOU_WIN);
			}
			else
			{
	      		gui.DrawTexture(94f, 130f, 744f, 404f, IMAGE_TYPE.TEX_WIN);	
			}
		}
		
		// The margin shows for quick matches and for tournament rounds before 4. Winning while
		// batting counts wickets left from 10; winning in the field counts TargetRuns minus the
		// chasing score. For example, chasing with 3 wickets down gives By 7 Wickets, and holding
		// the opponent to 120 against a target of 150 gives By 30 Runs.
		if (isMatchDraw == false && isPlayingTournament == false)
		{
			if (isPlayerTeamWin)
			{
				if (isPlayerBatting)
				{
					gui.Label(325f, 555f, 300f, 75f,"... By "+(10-WicketCount)+" Wickets" , 20, Color.white , TextAnchor.LowerCenter);
				}
				else
				{
					gui.Label(325f, 555f, 300f, 75f,"... By "+(TargetRuns-CurrentMatchRuns)+" Runs" , 20, Color.white , TextAnchor.LowerCenter);
				}
			}
			else
			{
				if (isPlayerBatting == false)
				{
					gui.Label(325f, 555f, 300f, 75f,"... By "+(10-WicketCount)+" Wickets" , 20, Color.white , TextAnchor.LowerCenter);
				}
				else
				{
					gui.Label(325f, 555f, 300f, 75f,"... BY "+(TargetRuns-CurrentMatchRuns)+" Runs" , 20, Color.white , TextAnchor.LowerCenter);
				}
			}
		}
		else if (isPlayingTournament && playerTournamentRoundIndex < 4 && isMatchDraw == false)
		{
			if (isPlayerTeamWin)
			{
				if (isPlayerBatting)
				{
					gui.Label(325f, 555f, 300f, 75f,"... By "+(10-WicketCount)+" Wickets" , 20, Color.white , TextAnchor.LowerCenter);
				}
				else
				{
					gui.Label(325f, 555f, 300f, 75f,"... By "+(TargetRuns-CurrentMatchRuns)+" Runs" , 20, Color.white , TextAnchor.LowerCenter);
				}
			}
			else
			{
				if (isPlayerBatting == false)
				{
					gui.Label(325f, 555f, 300f, 75f,"... By "+(10-WicketCount)+" Wickets" , 20, Color.white , TextAnchor.LowerCenter);
				}
				else
				{
					gui.Label(325f, 555f, 300f, 75f,"... BY "+(TargetRuns-CurrentMatchRuns)+" Runs" , 20, Color.white , TextAnchor.LowerCenter);
				}
			}
		}
		
		string TweetText = "";
		if (isMatchDraw == false && isPlayingTournament == false)
		{
			if (isPlayerTeamWin)
			{
				if (isPlayerBatting)
				{
					TweetText = "I won by playing "+Teams_lowerCase[playerTeamIndex]+" team and defeated "+Teams_lowerCase[opponentTeamIndex]
					+" by "+(10-WicketCount)+" wickets.";
				}
				else
				{
					TweetText = "I won by playing "+Teams_lowerCase[playerTeamIndex]+" team and defeated "+Teams_lowerCase[opponentTeamIndex]
					+" by "+(TargetRuns-CurrentMatchRuns)+" runs.";
				}
			}
			else
			{
				if (isPlayerBatting == false)
				{
					TweetText = "I lost by playing "+Teams_lowerCase[playerTeamIndex]+" team and  "+Teams_lowerCase[opponentTeamIndex]+" Won by "
					+(10-WicketCount)+" wickets.";
				}
				else
				{
					TweetText = "I lost by playing "+Teams_lowerCase[playerTeamIndex]+" team and  "+Teams_lowerCase[opponentTeamIndex]+" Won by "
					+(TargetRuns-CurrentMatchRuns)+" runs.";
				}
			}
		}
		else if (isPlayingTournament && isMatchDraw == false)
		{
			if (isPlayerTeamWin)
			{
				if (isPlayerBatting)
				{
					TweetText = "I won by playing "+Teams_lowerCase[TournamentplayerTeamIndex]+" team and defeated "+Teams_lowerCase[TournamentOppenentTeamIndex]
					+" by "+(10-WicketCount)+" wickets.";
				}
				else
				{
					TweetText = "I won by playing "+Teams_lowerCase[TournamentplayerTeamIndex]+" team and defeated "+Teams_lowerCase[TournamentOppenentTeamIndex]
					+" by "+(TargetRuns-CurrentMatchRuns)+" runs.";
				}
			}
			else
			{
				if (isPlayerBatting == false)
				{
					TweetText = "I lost by playing "+Teams_lowerCase[TournamentplayerTeamIndex]+" team and  "+Teams_lowerCase[TournamentOppenentTeamIndex]+" Won by "
					+(10-WicketCount)+" wickets.";
				}
				else
				{
					TweetText = "I lost by playing "+Teams_lowerCase[TournamentplayerTeamIndex]+" team and  "+Teams_lowerCase[TournamentOppenentTeamIndex]+" Won by "
					+(TargetRuns-CurrentMatchRuns)+" runs.";
				}
			}
		}
		if (isPlayerTeamWin)
		{
			FlurryIntegration.SharedInstance.LogEventsFlurry("" + FLURRY_EVENTS.YOUWIN);
		}
		else
		{
			FlurryIntegration.SharedInstance.LogEventsFlurry("" + FLURRY_EVENTS.YOULOSE);
		}
		// Balance and this match's award, both taken from fields rather than PlayerPrefs.
		gui.DrawTexture (30, 30, 156f, 19f, IMAGE_TYPE.TEX_TOTAL_COINS);
		
		gui.DrawTexture (182, 15, 65, 53, IMAGE_TYPE.TEX_COINS);
		gui.Label(255, 22, 100, 75, ""+TotalCoinsEarned, 20, Color.white);
		
		gui.DrawTexture (445, 30, 156f, 19f, IMAGE_TYPE.TEX_COINS_EARNED);
		
		gui.DrawTexture (610, 15, 65, 53, IMAGE_TYPE.TEX_COINS);
		gui.Label(695, 22, 150, 75, ""+CurrentCoinsEarned, 20, Color.white);
		
		// The lose popup draws over this screen once Skip has set TournamentLoseFlag.
		if (TournamentLoseFlag)
		{
			Tournament_Lose_PopUp();
		}
		
		// Skip drives the tournament forward in batting-and-bowling mode; quick matches and
		// single-discipline modes return to the main menu.
		if (gui.Button(8f, 580f, 116f, 53f, IMAGE_TYPE.BTN_SKIP_NORMAL, IMAGE_TYPE.BTN_SKIP_ACTIVE))
		{
			if (isBattingBowling)
			{
				if (isPlayingTournament)
				{
					// A bought jump used during the group stage saves round 2 and 3 wins, so the
					// checks below send the player to the semi-final; otherwise a win adds 1 to
					// the saved win count.
					if ( Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL) && playerTournamentRoundIndex <= 2)
					{
						setJumpToSemiFinal_from_MatchEnd();
					}
					else if (isPlayerTeamWin)
					{
						updateTournamentWinCount();
					}
					
					
					
				// Points are added to the table only while the finished round is 0 or 1; the round
				// then advances and the table shows again.
				if(playerTournamentRoundIndex < 2)
					{
						setGroupTablePoints();
						updateTournamentRoundIndex();
				
						setTournamentParameters();
						GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
					}
					else if (playerTournamentWinCount >= 2 && playerTournamentRoundIndex == 2)
					{
						// After round 2, 2 or more wins qualify: the round moves to 3 and the
						// semi-final card opens. For example, 1 win after three matches falls
						// through to the lose popup.
						updateTournamentRoundIndex();
						setTournamentParameters();
						GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);	
						FlurryIntegration.SharedInstance.LogEventsFlurry("" + FLURRY_EVENTS.SEMIFINAL);
					}
					else if (isPlayerTeamWin && playerTournamentRoundIndex == 3)
					{
						// A semi-final win moves to round 4, the final.
						updateTournamentRoundIndex();
						setTournamentParameters();
						GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);	
						FlurryIntegration.SharedInstance.LogEventsFlurry("" + FLURRY_EVENTS.FINAL_MATCH);
					}
					else if (playerTournamentRoundIndex >= 4)
					{
						// After the final, win or lose, the tournament is wiped and the MainMenu
						// scene reloads.
						TournamentLoseFlag = false;
						resetTournament();
						GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
						Application.LoadLevel("MainMenu");
						
					}
					else
					{
						// Reached after a semi-final loss or an unqualified group stage; the lose
						// popup takes over.
						TournamentLoseFlag=true;
					}
				}
				else
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
					Application.LoadLevel("MainMenu");
				}
			}
			else if (isBattingOnly || isBowlingOnly)
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
				Application.LoadLevel("MainMenu");
			} 
		}
	}
	/// <summary>
	/// Sorted copies for InningsEnd; null means they still need building.
	/// </summary>
	public System.Collections.Generic.List<Player_Details> playerSortedBattingTeamList;
	public System.Collections.Generic.List<Player_Details> playerSortedBowlingTeamList;
	
	/// <summary>
	/// Reads the saved round, adds 1 and saves it, so the field and PlayerPrefs agree afterwards.
	/// </summary>
	private void updateTournamentRoundIndex()
	{
		playerTournamentRoundIndex=PlayerPrefs.GetInt("playerTournamentRoundIndex");
		playerTournamentRoundIndex++;
		PlayerPrefs.SetInt("playerTournamentRoundIndex", playerTournamentRoundIndex);
	}
	/// <summary>
	/// Same read, add and save pattern for the win count.
	/// </summary>
	private void updateTournamentWinCount()
	{
		playerTournamentWinCount=PlayerPrefs.GetInt("playerTournamentWinCount");
		playerTournamentWinCount++;
		PlayerPrefs.SetInt("playerTournamentWinCount", playerTournamentWinCount);
	}
	
	/// <summary>
	/// Saves round 2 and 3 wins, which GameDecision then reads as a qualified end of the group
	/// stage, marks the tournament as resumable and relocks the bought jump.
	/// </summary>
	private void setJumpToSemiFinal_from_MatchEnd()
	{
		PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen",1);
		playerTournamentWinCount = 3;
		PlayerPrefs.SetInt("playerTournamentWinCount", playerTournamentWinCount);
		playerTournamentRoundIndex = 2;
		PlayerPrefs.SetInt("playerTournamentRoundIndex", playerTournamentRoundIndex);
		Store.SharedInstance.Lock(STORE.JUMP_TO_SEMIFINAL);
	}
	
	/// <summary>
	/// Saves round 3 and 3 wins so the next setTournamentParameters draws a semi-final opponent;
	/// JUMP_TO_SEMIFINAL is relocked later, when OtherSelectionTour starts a match.
	/// </summary>
	private void setJumpToSemiFinal_From_Menu()
	{
		playerTournamentWinCount = 3;
		PlayerPrefs.SetInt("playerTournamentWinCount", playerTournamentWinCount);
		playerTournamentRoundIndex = 3;
		PlayerPrefs.SetInt("playerTournamentRoundIndex", playerTournamentRoundIndex);
	}
	
	/// <summary>
	/// Records the finished group match for the player and the opponent, then gives each of the two
	/// teams not in this match a result of their own, and saves the table.
	/// </summary>
	void setGroupTablePoints()
	{
		// A win earns 2 points, a draw 1 point each, a loss nothing.
		if (isPlayerTeamWin)
		{
			//team win
			GroupTable[playerTeamGroupIndex , (int)GROUP_TABLE.WIN]++;
			//team win 2 points
			GroupTable[playerTeamGroupIndex , (int)GROUP_TABLE.POINTS]+= 2;
			//team lost
			GroupTable[opponentTeamGroupindex , (int)GROUP_TABLE.LOST]++;
		}
		else if (isMatchDraw)
		{
			// A tie adds a TIED mark and 1 point to both sides.
			GroupTable[playerTeamGroupIndex , (int)GROUP_TABLE.TIED]++;
			GroupTable[opponentTeamGroupindex , (int)GROUP_TABLE.TIED]++;
			
			GroupTable[playerTeamGroupIndex , (int)GROUP_TABLE.POINTS]++;
			GroupTable[opponentTeamGroupindex , (int)GROUP_TABLE.POINTS]++;
		}
		else if (isPlayerTeamWin == false)
		{
			GroupTable[playerTeamGroupIndex , (int)GROUP_TABLE.LOST]++;
			GroupTable[opponentTeamGroupindex , (int)GROUP_TABLE.WIN]++;
			
			GroupTable[opponentTeamGroupindex , (int)GROUP_TABLE.POINTS]+= 2;	
		}
		
		// Each of the other teams wins with a 60 percent chance, but only if it would then stay at
		// or below the player's points. For example, with the player on 4, a team on 2 may win and
		// reach 4, while a team already on 4 always gets a loss.
		if(UnityEngine.Random.Range(0,100) < 60 && GroupTable[otherGroupTeam_1,(int)GROUP_TABLE.POINTS] + 2 <= GroupTable[playerTeamGroupIndex,(int)GROUP_TABLE.POINTS])
		{
			GroupTable[otherGroupTeam_1, (int)GROUP_TABLE.WIN]++;
			GroupTable[otherGroupTeam_1 , (int)GROUP_TABLE.POINTS]+= 2;
		}
		else
		{
			GroupTable[otherGroupTeam_1, (int)GROUP_TABLE.LOST]++;			
		}
		
		if(UnityEngine.Random.Range(0,100) < 60 && GroupTable[otherGroupTeam_2,(int)GROUP_TABLE.POINTS] + 2 <= GroupTable[playerTeamGroupIndex,(int)GROUP_TABLE.POINTS])
		{
			GroupTable[otherGroupTeam_2, (int)GROUP_TABLE.WIN]++;
			GroupTable[otherGroupTeam_2 , (int)GROUP_TABLE.POINTS]+= 2;
		}
		else
		{
			GroupTable[otherGroupTeam_2, (int)GROUP_TABLE.LOST]++;			
		}
		
		saveGroupTable();
		
	}
	
	/// <summary>
	/// GroupTable rows of the two group teams not facing the player this round;
	/// GetTournamentOpponentTeam sets them.
	/// </summary>
	public int otherGroupTeam_1=0;
	public int otherGroupTeam_2=0;
	
	/// <summary>
	/// Builds a fresh squad for a TEAMS index from the '#'-separated strings, one player per name,
	/// with PlayerId equal to the list position.
	/// </summary>
	System.Collections.Generic.List<Player_Details> GetTeamInfo(int TeamIndex)
	{
		System.Collections.Generic.List<Player_Details> tempPlayerTeam = new System.Collections.Generic.List<Player_Details>();
		
		char[] delimiterChars = { '#' };
		
		string[] playerNames;
		string[] batman_Type;
		string[] bowler_Bowling_Type;
		// Dictionary lookup by the team's name; a name missing from Team throws
		// KeyNotFoundException.
		string TeamDetails = Team[TEAMS[TeamIndex] as string];
		
		playerNames = TeamDetails.Split(delimiterChars);
		TeamDetails = BatsMan_Type[TEAMS[TeamIndex] as string];
		batman_Type = TeamDetails.Split(delimiterChars);
		TeamDetails = Bowler_Bowling_Type[TEAMS[TeamIndex] as string];
		bowler_Bowling_Type = TeamDetails.Split(delimiterChars);
		

		for(int i = 0; i < playerNames.Length; i++)
		{
			Player_Details tempPlayer = new Player_Details();
			
			tempPlayer.PlayerId = i;
			tempPlayer.Name = playerNames[i];
			tempPlayer.BatsmanTypeLabel = batman_Type[i];
			// Any label other than RH becomes a left-hand batsman.
			tempPlayer.batsManType = (tempPlayer.BatsmanTypeLabel.Equals("RH")) ? BATSMAN_TYPE.RH_BATSMAN : BATSMAN_TYPE.LH_BATSMAN;
			tempPlayer.BowlerBowlingTypeLabel = bowler_Bowling_Type[i];
			// Labels other than the three cases below, such as No, leave BowlerBowlingType at the
			// value Player_Details starts with.
			switch (bowler_Bowling_Type[i])
			{
				case "Fast":
					tempPlayer.BowlerBowlingType = BOWLER_TYPE.FAST_BOWLER;
					break;
				
				case "Medium Fast":
					tempPlayer.BowlerBowlingType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
					break;
				
				case "Spin":
					tempPlayer.BowlerBowlingType = BOWLER_TYPE.SPIN_BOWLER;
					break;
			}
			
			tempPlayerTeam.Add(tempPlayer);
		}
		return tempPlayerTeam;
	}
	
	#endregion
	
	#region " Tournament Methods "
    public System.Collections.ArrayList Group_A = new System.Collections.ArrayList();
    public System.Collections.ArrayList Group_B = new System.Collections.ArrayList();
	/// <summary>
	/// Refreshes tournament fields from PlayerPrefs and recomputes the group, opponent and ground;
	/// tournament screens call it before showing data, so it must run after any change to the saved
	/// round or team.
	/// </summary>
	public void setTournamentParameters()
	{
		playerTournamentRoundIndex = PlayerPrefs.GetInt("playerTournamentRoundIndex");
		playerTournamentWinCount = PlayerPrefs.GetInt("playerTournamentWinCount");
		PlayerPrefs.SetInt("TournamentplayerTeamIndex", TournamentplayerTeamIndex);
		if (Group_A.Contains(TEAMS[TournamentplayerTeamIndex]))
		{
		    isPlayerInGroupA = true;
			// Inverted storage: 0 means group A, matching the read in setGameData.
			PlayerPrefs.SetInt("isPlayerInGroupA", 0);
			playerTeamGroupIndex = Group_A.IndexOf(TEAMS[TournamentplayerTeamIndex]);
		}
		else
		{
			isPlayerInGroupA = false;
			PlayerPrefs.SetInt("isPlayerInGroupA", 1);
			playerTeamGroupIndex = Group_B.IndexOf(TEAMS[TournamentplayerTeamIndex]);
		}
		// Also sets TourGroundIndex, opponentTeamGroupindex and the two other group rows as side
		// effects, which is why GroundIndex is written after this call.
		TournamentOppenentTeamIndex = GetTournamentOpponentTeam(TEAMS[TournamentplayerTeamIndex] as string);
		PlayerPrefs.SetInt("GroundIndex",TourGroundIndex);
		PlayerPrefs.SetInt("TournamentOppenentTeamIndex", TournamentOppenentTeamIndex);
	}
	
	private bool updatePlayerTournamentRoundIndex=true;
	
	/// <summary>
	/// Returns the opponent's TEAMS index for the current round and sets the ground. Group rounds
	/// read the fixture list; the semi-final and final draw an opponent from the other group once
	/// and save it, so later calls return the same team.
	/// </summary>
	private int GetTournamentOpponentTeam(string playerTeam)
	{	
		updatePlayerTournamentRoundIndex=true;
		
		System.Collections.ArrayList otherGroup;
		
		otherGroup = isPlayerInGroupA ? Group_B : Group_A;
		
		if (playerTournamentRoundIndex <= 2)
		{
			string[] Details = Matches[playerTeam].Split( new char[] {'#'});
			// The ground name sits 3 entries after the round's opponent in the fixture string.
			TourGroundIndex = GROUND.IndexOf(Details[playerTournamentRoundIndex+3]);
			System.Collections.ArrayList ownGroup;
			
			ownGroup = isPlayerInGroupA ? Group_A : Group_B;
			
			opponentTeamGroupindex = ownGroup.IndexOf(Details[playerTournamentRoundIndex]);
			// The two teams not in this match are the other two fixture entries; for example, in
			// round 1 the opponent is Details[1], so the others are Details[2] and Details[0].
			switch(playerTournamentRoundIndex)
			{
				case 0:
					otherGroupTeam_1 =ownGroup.IndexOf(Details[1]);
					otherGroupTeam_2 =ownGroup.IndexOf(Details[2]);
				break;
				
				case 1:
					otherGroupTeam_1 =ownGroup.IndexOf(Details[2]);
					otherGroupTeam_2 =ownGroup.IndexOf(Details[0]);
				break;
				
				case 2:
					otherGroupTeam_1 =ownGroup.IndexOf(Details[0]);
					otherGroupTeam_2 =ownGroup.IndexOf(Details[1]);
				break;
			}
			
			
			// During the group stage both knockout picks are reset to -1, meaning not chosen.
			PlayerPrefs.SetInt("SemiFinalTeamIndex", -1);
			PlayerPrefs.SetInt("FinalTeamIndex", -1);
			return TEAMS.IndexOf(Details[playerTournamentRoundIndex]);
		}
		else if (playerTournamentRoundIndex == 3)
		{
			//Semi Final
			if (PlayerPrefs.GetInt("SemiFinalTeamIndex") == -1)
			{
				FlurryIntegration.SharedInstance.LogEventsFlurry("" + FLURRY_EVENTS.SEMIFINAL);
				// Chooses the top half (positions 0 or 1) or the bottom half (2 or 3) of the other
				// group; Range(0, 100) <= 50 holds for 51 of its 100 values.
				if (UnityEngine.Random.Range(0,100)<=50)
				{
					selectFromPart1(otherGroup);
				}
				else
				{
					selectFromPart2(otherGroup);
				}
				// The ground follows the half: positions 0 and 1 play at ground 0, positions 2 and
				// 3 at ground 2.
				if(PlayerPrefs.GetInt("SemiFinalTeamIndex") <= 1)
				{
					TourGroundIndex = 0;
					
				}
				else
				{
					TourGroundIndex = 2 ;
				}
				// The semi-final opponent always comes from the other group, indexed by the saved
				// position 0 to 3.
				return TEAMS.IndexOf(otherGroup[PlayerPrefs.GetInt("SemiFinalTeamIndex")]);
			}
			else
			{
				if(PlayerPrefs.GetInt("SemiFinalTeamIndex") <= 1)
				{
					TourGroundIndex = 0;
				}
				else
				{
					TourGroundIndex = 2 ;
				}
				return TEAMS.IndexOf(otherGroup[PlayerPrefs.GetInt("SemiFinalTeamIndex")]);
			}
		}
		else if (playerTournamentRoundIndex == 4)
		{
			//final
			TourGroundIndex = 1;
			// The final always uses ground 1, and its opponent is drawn only once.
			if (PlayerPrefs.GetInt("FinalTeamIndex") == -1)
			{
      			// The final opponent comes from the other half of the other group than the
      			// semi-final opponent; for example, a semi-final against position 1 leads to a
      			// final against position 2 or 3.
      			if (PlayerPrefs.GetInt("SemiFinalTeamIndex") <= 1)
      			{
          			selectFromFinalPart2();
      			}
      			else
      			{
       		    	SelectFromFinalPart1();
      			}
				return TEAMS.IndexOf(otherGroup[PlayerPrefs.GetInt("FinalTeamIndex")]);
			}
			else
			{
			    return TEAMS.IndexOf(otherGroup[PlayerPrefs.GetInt("FinalTeamIndex")]);
			}
		}
		
		// Rounds outside 0 to 4 wipe the tournament and return team 0.
		resetTournament();
		return 0;
	}
	
	/// <summary>
	/// Clears every saved tournament key and the in-memory round and win counters, and zeroes and
	/// saves the points table.
	/// </summary>
	private void resetTournament()
	{
		PlayerPrefs.SetInt("TournamentplayerTeamIndex",0);
		PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen",0);
		PlayerPrefs.SetInt("playerTournamentRoundIndex",0);
		// -1 marks that no knockout opponent has been drawn yet.
		PlayerPrefs.SetInt("SemiFinalTeamIndex", -1);
		PlayerPrefs.SetInt("FinalTeamIndex", -1);
		PlayerPrefs.SetInt("playerTournamentRoundIndex",0);
		PlayerPrefs.SetInt("playerTournamentWinCount",0);
		playerTournamentWinCount=0;
		playerTournamentRoundIndex=0;
		ResetGroupsPointTable();
		saveGroupTable();
	}
	/// <summary>
	/// Saves semi-final position 0 or 1; 51 of the 100 draws pick 0.
	/// </summary>
	private void selectFromPart1(System.Collections.ArrayList Group)
	{
		if (UnityEngine.Random.Range(0,100)<=50)
		{
			PlayerPrefs.SetInt("SemiFinalTeamIndex", 0);
		}
		else
		{
			PlayerPrefs.SetInt("SemiFinalTeamIndex", 1);
		}	
	}
	
	/// <summary>
	/// Saves semi-final position 2 or 3; 51 of the 100 draws pick 2.
	/// </summary>
	private void selectFromPart2(System.Collections.ArrayList Group)
	{
		if (UnityEngine.Random.Range(0,100)<=50)
		{
			PlayerPrefs.SetInt("SemiFinalTeamIndex", 2);
		}
		else
		{
			PlayerPrefs.SetInt("SemiFinalTeamIndex", 3);
		}
	}
	
	/// <summary>
	/// Final position from the top half, used when the semi-final opponent came from the bottom
	/// half.
	/// </summary>
	private void SelectFromFinalPart1()
	{
		if (UnityEngine.Random.Range(0,100)<=50)
		{
			PlayerPrefs.SetInt("FinalTeamIndex", 0);
		}
		else
		{
			PlayerPrefs.SetInt("FinalTeamIndex", 1);
		}
	}
	
	/// <summary>
	/// Final position from the bottom half, used when the semi-final opponent came from the top
	/// half.
	/// </summary>
	private void selectFromFinalPart2()
	{
		if (UnityEngine.Random.Range(0,100)<=50)
		{
			PlayerPrefs.SetInt("FinalTeamIndex", 2);
		}
		else
		{
			PlayerPrefs.SetInt("FinalTeamIndex", 3);
		}
	}
	#endregion
}
