// Whole matches, results and the tournament, played from the start.
using System.Linq;
using UnityEngine;
using Xunit;

public class WholeMatchTests : Play
{
	[Fact]
	public void BowlingOnlyMatchOfThreeOversEndsOnTheResultAndSkipReturnsToTheMenu()
	{
		ToFirstBall();
		int coins = GameManager.SharedInstance.TotalCoinsEarned;
		Player_Details firstBowler = BowlerScript.SharedInstance.BowlerObject;
		// The first stop is either the bowler selection after an over or the result. The test
		// requires the over to end first.
		PlayOn(() => GameStates.currentState == GAME_STATE.BOWLER_SELECT_SCREEN || GameStates.currentState == GAME_STATE.GAME_DECISION);
		Assert.Equal(GAME_STATE.BOWLER_SELECT_SCREEN, GameStates.currentState);
		Assert.Equal(1, InGamecontroller.SharedInstance.NoOfOversDone);
		Assert.Equal(1, firstBowler.OverCount);
		// After one over the first bowler is marked unavailable and drawn greyed on the selection
		// screen.
		Assert.False(firstBowler.isBowlerAvailable);
		Engine.Frame();
		Assert.Single(Drawn("TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE"));
		PlayOn(() => GameStates.currentState == GAME_STATE.GAME_DECISION);
		Engine.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(ShowsText("... By ") || ShowsText("... BY ") || Shows("TEX_MATCH_TIE"));
		// The saved coin total must equal the coins held before the match plus the coins earned in
		// it.
		Assert.Equal(coins + GameManager.SharedInstance.CurrentCoinsEarned, PlayerPrefs.GetInt("TotalCoinsEarned"));
		Tap("BTN_SKIP_NORMAL");
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
	}

	[Fact]
	public void PauseMenuLeadsToHelpScoreBoardAchievementsStoreAndMainMenu()
	{
		ToFirstBall();
		Engine.Frame();
		Tap("BTN_PAUSE_NORMAL");
		Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);
		Tap("BTN_PAUSE_HELP_NORMAL");
		Assert.True(Shows("TEX_HELP_BATTING_DETAILS"));
		Tap("BTN_BACK_RIGHT_NORMAL");
		Tap("BTN_PAUSE_SCOREBOARD_NORMAL");
		Assert.True(ShowsText("Batting"));
		Assert.True(ShowsText(BatsmanScript.SharedInstance.BatsmanObject.Name));
		Tap("BTN_SCOREBOARD_BOWLING_NORMAL");
		Assert.True(ShowsText("Bowling"));
		Assert.True(ShowsText(BowlerScript.SharedInstance.BowlerObject.Name));
		Tap("BTN_SCOREBOARD_BACK_NORMAL");
		Tap("BTN_PAUSE_ACHIEVEMENTS_NORMAL");
		Assert.True(ShowsText("SERIAL HITTER"));
		Tap("BTN_BACK_RIGHT_NORMAL");
		Tap("BTN_PAUSE_STORE_NORMAL");
		Assert.True(ShowsText("SPRING BAT"));
		Tap("BTN_BACK_RIGHT_NORMAL");
		Tap("BTN_PAUSE_MAIN_MENU_NORMAL");
		Assert.True(ShowsText("DO YOU WANT TO RETURN TO MAIN MENU ?"));
		Tap("BTN_NO_NORMAL");
		Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);
		Tap("BTN_PAUSE_RESUME_NORMAL");
		Assert.Equal(GAME_STATE.INGAME, GameStates.currentState);
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);
		Tap("BTN_PAUSE_NORMAL");
		Tap("BTN_PAUSE_MAIN_MENU_NORMAL");
		Tap("BTN_YES_NORMAL");
		Engine.Frame();
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void HatTrickOfWicketsUnlocksAchievementsThatStayAfterARestart()
	{
		ToFirstBall();
		for (int ball = 0; ball < 3; ball++)
		{
			// Each of the three balls waits for the next one, seeds 7 and bowls at (455, 335) with
			// spin 2. Each must bowl the batsman out within 30 seconds.
			PlayOn(() => GameStates.currentState == GAME_STATE.INGAME && MatchState == INGAME_STATES.SHOW_PITCH, 120f);
			UnityEngine.Random.seed = 7;
			Bowl(455, 335, spin: 2);
			Until(() => BatsmanScript.SharedInstance.isBatsManOut, 30f);
		}
		Until(() => Achievement.SharedInstance.showAchievement, 60f);
		Engine.Wait(0.5f);
		// Two unlocks may queue, so either popup can be the one on screen.
		Assert.True(ShowsText("BATSMEN'S DILEMMA") || ShowsText("THE DESOLATOR"));
		Assert.True(Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.BATSMEN_DILEMMA));
		Assert.Contains("Analytics event: BATSMEN_DILEMMA", log.ToString());

		ToMainMenu();
		GameStates.SetCurrent_State_TO(GAME_STATE.ACHIEVEMENTS);
		Engine.Frame();
		Tap(577, 113);
		int locks = Drawn("TEX_LOCK").Count();
		// After a restart, the second tab must show fewer locks than plates, because the unlocks
		// were saved.
		Assert.True(locks < Drawn("TEX_ICONS_PLATE_DESIGN").Count());
	}

	[Fact]
	public void BattingOnlyMatchEndsAtTheOversOrTenWicketsWithTheLoss()
	{
		ToFirstBallBatting();
		PlayOn(() => GameStates.currentState == GAME_STATE.GAME_DECISION);
		GameManager manager = GameManager.SharedInstance;
		Assert.True(manager.CurrentMatchRuns < manager.TargetRuns);
		Engine.Frame();
		Assert.True(Shows("TEX_LOSE"));
		// The margin shown is target minus runs scored. For example, a target of 20 against 12
		// runs prints "... BY 8 Runs".
		Assert.True(ShowsText("... BY " + (manager.TargetRuns - manager.CurrentMatchRuns) + " Runs"));
		Tap("BTN_SKIP_NORMAL");
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
	}

	[Fact]
	public void BatAndBowlMatchShowsTheInningsEndThenTheChaseToTheResult()
	{
		StartMatch("BTN_BAT_BOWL_NORMAL", 3);
		PlayOn(() => GameStates.currentState == GAME_STATE.INNINGS_END);
		Engine.Frame();
		int firstInnings = InGamecontroller.SharedInstance.CurrentMatchRuns;
		Assert.True(ShowsText("END OF INNINGS"));
		// The chase target is the first innings total plus one. For example, 18 runs means "Need
		// 19 Runs to Win".
		Assert.True(ShowsText("Need " + (firstInnings + 1) + " Runs to Win"));
		// The innings ends after all 3 overs or all 10 wickets.
		Assert.True(InGamecontroller.SharedInstance.NoOfOversDone == 3 || InGamecontroller.SharedInstance.WicketCount == 10);
		Player_Details top = GameManager.SharedInstance.playerSortedBattingTeamList[0];
		Assert.True(ShowsText(top.Name));
		bool bowledFirst = !InGamecontroller.SharedInstance.isPlayerBatting;
		Tap("BTN_INNINGS_CONTINUE_NORMAL");
		// After continuing, the sides swap: the player bats now if he bowled first.
		Assert.Equal(bowledFirst, InGamecontroller.SharedInstance.isPlayerBatting);
		Assert.Equal(firstInnings + 1, InGamecontroller.SharedInstance.TargetRuns);
		PlayOn(() => GameStates.currentState == GAME_STATE.GAME_DECISION);
		Engine.Frame();
		Assert.True(Shows("TEX_WIN") || Shows("TEX_LOSE") || Shows("TEX_MATCH_TIE"));
	}

	/// <summary>
	/// From the tournament's group table (or fixture) through the fixture and the overs screen into the match, played
	/// to its result and skipped.
	/// </summary>
	void PlayTournamentMatch()
	{
		// The group table appears before group matches only. Later rounds open straight on the
		// fixture.
		if (GameStates.currentState == GAME_STATE.GROUP_POINTS_TABLE)
		{
			Tap("BTN_CONTINUE_NORMAL");
		}
		Assert.Equal(GAME_STATE.TOUR_TEAMS_MATCH, GameStates.currentState);
		Tap("BTN_CONTINUE_NORMAL");
		Assert.Equal(GAME_STATE.OTHER_SELECTIONTOUR, GameStates.currentState);
		Tap("BTN_CONTINUE_NORMAL");
		PlayOn(() => GameStates.currentState == GAME_STATE.GAME_DECISION);
		Engine.Frame();
		Tap("BTN_SKIP_NORMAL");
	}

	[Fact]
	public void TournamentGroupMatchUpdatesTheSavedTableAndTheTeamIsKept()
	{
		ToMainMenu();
		// The seed is set before the tournament starts, so the draw is repeatable.
		UnityEngine.Random.seed = 5;
		Tap("BTN_TOURNAMENT_NORMAL");
		Assert.Equal(GAME_STATE.SELECT_TEAM_TOUR, GameStates.currentState);
		Tap("BTN_BLACK_RIGHTARROW_NORMAL");
		Tap("BTN_CONTINUE_NORMAL");
		Assert.Equal(GAME_STATE.GROUP_POINTS_TABLE, GameStates.currentState);
		PlayTournamentMatch();
		GameManager manager = GameManager.SharedInstance;
		Assert.Equal(GAME_STATE.GROUP_POINTS_TABLE, GameStates.currentState);
		Assert.Equal(1, manager.playerTournamentRoundIndex);
		int played = 0;
		for (int team = 0; team < 4; team++)
		{
			// Each settled match adds one result to each of its two teams. A sum of 4 over the
			// four teams means two matches were settled in this round.
			played += manager.GroupTable[team, (int)GROUP_TABLE.WIN] + manager.GroupTable[team, (int)GROUP_TABLE.LOST] + manager.GroupTable[team, (int)GROUP_TABLE.TIED];
		}
		Assert.Equal(4, played);
		int playerWins = manager.GroupTable[manager.playerTeamGroupIndex, (int)GROUP_TABLE.WIN];

		ToMainMenu();
		Tap("BTN_TOURNAMENT_NORMAL");
		// A saved tournament asks whether to keep the same team. Yes must bring back the team and
		// its win count.
		Assert.True(ShowsText("Do You Want To Continue With Same TEAM ?"));
		Tap("BTN_YES_NORMAL");
		Engine.Frame();
		Assert.Equal(GAME_STATE.GROUP_POINTS_TABLE, GameStates.currentState);
		Assert.Equal("PAKISTAN", GameManager.SharedInstance.TEAMS[PlayerPrefs.GetInt("TournamentplayerTeamIndex")]);
		Assert.Equal(playerWins, GameManager.SharedInstance.GroupTable[GameManager.SharedInstance.playerTeamGroupIndex, (int)GROUP_TABLE.WIN]);
	}

	[Fact]
	public void TwoGroupWinsQualifyForTheSemiFinalAndTheJumpItemSkipsTheGroups()
	{
		saved["ShowTournamentTeamSelectScreen"] = 1;
		// The stored round and win count put the player at the last group match with two wins.
		saved["playerTournamentRoundIndex"] = 2;
		saved["playerTournamentWinCount"] = 2;
		ToMainMenu();
		Tap("BTN_TOURNAMENT_NORMAL");
		Tap("BTN_YES_NORMAL");
		PlayTournamentMatch();
		Assert.Equal(GAME_STATE.TOUR_TEAMS_MATCH, GameStates.currentState);
		// After that match the round index moves to 3, and a SEMIFINAL event is logged.
		Assert.Equal(3, PlayerPrefs.GetInt("playerTournamentRoundIndex"));
		Assert.Contains("Analytics event: SEMIFINAL", log.ToString());

		// With the jump item and a fresh tournament, the team screen goes straight to round 3.
		saved["JUMP TO SEMIFINAL"] = 1;
		saved["ShowTournamentTeamSelectScreen"] = 0;
		saved["playerTournamentRoundIndex"] = 0;
		saved["playerTournamentWinCount"] = 0;
		ToMainMenu();
		Tap("BTN_TOURNAMENT_NORMAL");
		Tap("BTN_CONTINUE_NORMAL");
		Assert.Equal(GAME_STATE.TOUR_TEAMS_MATCH, GameStates.currentState);
		Assert.Equal(3, GameManager.SharedInstance.playerTournamentRoundIndex);
	}

	[Fact]
	public void TooFewGroupWinsAreNotQualified()
	{
		saved["ShowTournamentTeamSelectScreen"] = 1;
		// Round 2 with no saved wins is not enough to qualify. The round index is reset to 0.
		saved["playerTournamentRoundIndex"] = 2;
		ToMainMenu();
		Tap("BTN_TOURNAMENT_NORMAL");
		Tap("BTN_YES_NORMAL");
		PlayTournamentMatch();
		Engine.Frame();
		Assert.True(ShowsText("You Are Not Qualified For Next Round"));
		Tap("BTN_OK_NORMAL");
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		Assert.Equal(0, PlayerPrefs.GetInt("playerTournamentRoundIndex"));
	}

	[Fact]
	public void TheFinalEndsOnTheTournamentWinOrLossScreenAndStartsOver()
	{
		saved["ShowTournamentTeamSelectScreen"] = 1;
		saved["playerTournamentRoundIndex"] = 4;
		saved["playerTournamentWinCount"] = 4;
		saved["SemiFinalTeamIndex"] = 0;
		// FinalTeamIndex -1 is stored. After Yes, an opponent from index 2 or 3 is chosen and
		// saved.
		saved["FinalTeamIndex"] = -1;
		ToMainMenu();
		Tap("BTN_TOURNAMENT_NORMAL");
		Assert.Equal(GAME_STATE.TOUR_TEAMS_MATCH, GameStates.currentState);
		Tap("BTN_YES_NORMAL");
		Assert.InRange(PlayerPrefs.GetInt("FinalTeamIndex"), 2, 3);
		Tap("BTN_CONTINUE_NORMAL");
		Tap("BTN_CONTINUE_NORMAL");
		PlayOn(() => GameStates.currentState == GAME_STATE.GAME_DECISION);
		Engine.Frame();
		Assert.True(Shows(GameManager.SharedInstance.isPlayerTeamWin ? "TEX_TOURNAMENT_YOU_WIN" : "TEX_TOURNAMENT_YOU_LOSE"));
		Tap("BTN_SKIP_NORMAL");
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		// The end of the final resets ShowTournamentTeamSelectScreen to 0, so the next tournament
		// starts at team selection.
		Assert.Equal(0, PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen"));
	}
}
