// A match with the player bowling to the computer's batsman: the opening, the selection screens, the
// outcomes, the in-match extras, and the back key and host messages in a match.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests : Play
{
	[Fact]
	public void OpeningFliesOverTheGroundThenShowsTheTarget()
	{
		StartMatch("BTN_BOWLING_ONLY_NORMAL");
		Engine.Frame();
		// Just after start, the match shows the whole-ground opening through
		// EntireGroundViewCamera, with a skip button.
		Assert.Contains(Engine.EnabledCameras(), camera => camera.name == "EntireGroundViewCamera");
		Assert.True(Shows("BTN_SKIP_NORMAL"));
		Until(() => MatchState == INGAME_STATES.TARGET_SCREEN, 10f);
		Engine.Frame();
		int target = InGamecontroller.SharedInstance.TargetRuns;
		// A bowling-only match must set a target between 17 and 23 runs and print it in the
		// need-to-win line.
		Assert.InRange(target, 17, 23);
		Assert.True(ShowsText("NEED " + target + " RUNS TO WIN"));
	}

	[Fact]
	public void BatAndBowlTossIsWonOrChosenByTheOpponent()
	{
		StartMatch("BTN_BAT_BOWL_NORMAL");
		// Each skip is expected to advance exactly one screen: the opening goes to the toss, then
		// the toss goes to its result.
		Tap("BTN_SKIP_NORMAL");
		Assert.Equal(INGAME_STATES.TOSS_SCREEN, MatchState);
		Tap("BTN_SKIP_NORMAL");
		Assert.Equal(INGAME_STATES.TOSS_RESULT, MatchState);
		// The toss outcome is random, so each branch checks its own path. Both must end on the
		// batsman selection screen.
		if (ShowsText("YOU HAVE WON THE TOSS"))
		{
			Tap("BTN_TOSS_BOWLING_NORMAL");
			// Choosing to bowl stores 0 under isPlayerBatting.
			Assert.Equal(0, PlayerPrefs.GetInt("isPlayerBatting"));
		}
		else
		{
			Assert.True(ShowsText("OPPONENT WON AND SELECTED"));
			Until(() => MatchState == INGAME_STATES.START_BATSMAN_SELECT_SCREEN, 5f);
		}
		Assert.Equal(GAME_STATE.START_BATSMAN_SELECT_SCREEN, GameStates.currentState);
	}

	[Fact]
	public void SelectionScreensPickOpenersBowlerAndGreyTheBowlerAtHisLimit()
	{
		StartMatch("BTN_BOWLING_ONLY_NORMAL");
		Tap("BTN_SKIP_NORMAL");
		Tap("BTN_SKIP_NORMAL");
		Engine.Frame();
		Assert.True(ShowsText("SELECT BATSMAN"));
		// The two openers are preselected on the batsman screen, and the match moves on by itself
		// within three seconds.
		Assert.Equal(2, Drawn("TEX_SCOREBOARD_PLAYER_SELECTED").Count());
		Until(() => MatchState == INGAME_STATES.BATSMAN_ENTERING_GROUND, 3f);
		Engine.Frame();
		Assert.Equal(GameManager.SharedInstance.OpponentTeam[0], BatsmanScript.SharedInstance.BatsmanObject);
		Assert.Equal(GameManager.SharedInstance.OpponentTeam[1], BatsmanScript.SharedInstance.RunnerObject);
		Assert.Contains(Engine.EnabledCameras(), camera => camera.name == "BatsmanEnteringCamera");
		Assert.True(ShowsText(GameManager.SharedInstance.OpponentTeam[0].Name));
		Tap("BTN_SKIP_NORMAL");
		Until(() => GameStates.currentState == GAME_STATE.BOWLER_SELECT_SCREEN);
		Engine.Frame();
		Assert.True(ShowsText("SELECT BOWLER"));
		// Only players with a bowling type count as bowlers. Marking the second one unavailable
		// must draw exactly one greyed row.
		Player_Details[] bowlers = GameManager.SharedInstance.PlayerTeam.Where(player => player.BowlerBowlingType != BOWLER_TYPE.NONE).ToArray();
		bowlers[1].isBowlerAvailable = false;
		Engine.Frame();
		Assert.Single(Drawn("TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE"));
		// The greyed row is tapped first. The test then expects the later row tap, not this one,
		// to decide the bowler.
		Tap("TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE");
		// With rows 27 apart this taps y = 209, the row the test expects to pick bowlers[2].
		Tap(480, 147 + 2 * 27 + 8);
		Tap("BTN_SCOREBOARD_CONTINUE_NORMAL");
		Assert.Equal(bowlers[2], BowlerScript.SharedInstance.BowlerObject);
	}

	[Fact]
	public void PlayerBowlsABallThatTheComputerFacesAndTheUmpireDecides()
	{
		ToFirstBall();
		// A bowling tutorial is not expected at this point, because ToFirstBall is expected to
		// have passed the first turn.
		Assert.False(Shows("TEX_TUTORIAL_BOWLING"));
		Bowl();
		// After one ball the next is offered within 40 seconds. Only then is the ball counted and
		// the overs line shown.
		Until(() => MatchState == INGAME_STATES.SHOW_PITCH, 40f);
		Assert.Equal(1, InGamecontroller.SharedInstance.NoOfBallsThrown);
		Engine.Frame();
		Assert.True(ShowsText("Overs"));
	}

	[Fact]
	public void FieldingArrowsMoveTheFieldersToTheNextLayoutAndWrap()
	{
		ToFirstBall();
		Engine.Frame();
		// Null slots and the fielder with a Bowler set are skipped, so the tracked fielder is one
		// of the placed ones.
		Fielder fielder = InGamecontroller.SharedInstance.Fielders.First(each => each != null && each.Bowler == null);
		Vector3 spot = fielder.IdlePosition;
		Assert.True(ShowsText("Normal 1"));
		Tap("BTN_INGAME_RIGHT_ARROW_NORMAL");
		Assert.Equal(1, InGamecontroller.SharedInstance.FieldingIndex);
		Assert.True(ShowsText("Normal 2"));
		Assert.NotEqual(spot, fielder.IdlePosition);
		// Going right and then left must put the fielder back on his exact first spot.
		Tap("BTN_INGAME_LEFT_ARROW_NORMAL");
		Assert.Equal(0, InGamecontroller.SharedInstance.FieldingIndex);
		Assert.Equal(spot, fielder.IdlePosition);
		Tap("BTN_INGAME_LEFT_ARROW_NORMAL");
		// A left arrow from layout 0 wraps to 9, the last of ten layouts.
		Assert.Equal(9, InGamecontroller.SharedInstance.FieldingIndex);
	}

	[Fact]
	public void BallCursorFollowsAHeldTouchAnimatesAndATapConfirmsIt()
	{
		ToFirstBall();
		Tap(480, 200);
		Until(() => MatchState == INGAME_STATES.SET_BALL_CURSOR);
		Transform cursor = GameObject.FindGameObjectWithTag("Ball_Cursor").transform;
		// The texture offset is saved now so a later change can prove the cursor's texture is
		// animating.
		Vector2 offset = cursor.GetChild(0).renderer.material.GetTextureOffset("_MainTex");
		// Dragging moves the cursor but keeps the match in SET_BALL_CURSOR. Only the later tap
		// confirms it and moves on to SET_BOWLING_SPEED.
		Engine.Drag(470, 340, 490, 380);
		Assert.Equal(INGAME_STATES.SET_BALL_CURSOR, MatchState);
		Assert.NotEqual(Vector3.zero, cursor.position);
		Engine.Wait(0.3f);
		Assert.NotEqual(offset, cursor.GetChild(0).renderer.material.GetTextureOffset("_MainTex"));
		Tap(480, 360);
		Assert.Equal(INGAME_STATES.SET_BOWLING_SPEED, MatchState);
	}

	[Fact]
	public void BowlingTutorialShowsOnTheFirstTurnOnly()
	{
		ToBowlerChosen();
		Assert.Equal(INGAME_STATES.TUTORIAL_BOWLING, MatchState);
		Assert.True(Shows("TEX_TUTORIAL_BOWLING"));
		Tap("BTN_SKIP_NORMAL");
		Assert.Equal(INGAME_STATES.SHOW_PITCH, MatchState);
		// Skipping the tutorial saves -1 under showBowlingTutorial. The frame-rate label must also
		// be drawn, ending in " FPS".
		Assert.Equal(-1, PlayerPrefs.GetInt("showBowlingTutorial"));
		Assert.Contains(Engine.Drawn, draw => draw.Kind == "label" && draw.Text.EndsWith(" FPS"));
	}

	[Fact]
	public void BackKeyFocusAndBackgroundPauseTheMatchButNotTheToss()
	{
		StartMatch("BTN_BAT_BOWL_NORMAL");
		Tap("BTN_SKIP_NORMAL");
		// A background message during the toss must not pause the game. The state stays INGAME on
		// the toss result.
		Engine.Send("GameManager", "applicationDidEnterBackground", null);
		Tap("BTN_SKIP_NORMAL");
		Engine.Send("GameManager", "applicationDidEnterBackground", null);
		Assert.Equal(INGAME_STATES.TOSS_RESULT, MatchState);
		Assert.Equal(GAME_STATE.INGAME, GameStates.currentState);
		Engine.Key(KeyCode.Escape);
		Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);
		Engine.Frame();
		// The pause takes effect after one frame. timeScale is 0, and Time.time does not move over
		// a one-second wait.
		Assert.Equal(0f, Time.timeScale);
		float time = Time.time;
		Engine.Wait(1f);
		Assert.Equal(time, Time.time);
		Engine.Key(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(GAME_STATE.INGAME, GameStates.currentState);
		Assert.Equal(1f, Time.timeScale);
		// Losing focus pauses the match the same way the back key does.
		Engine.Focus(false);
		Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);
		Engine.Frame();
		Tap("BTN_PAUSE_RESUME_NORMAL");
		// The toss result may be a win, which needs a batting or bowling choice before the
		// selection screen.
		if (ShowsText("YOU HAVE WON THE TOSS"))
		{
			Tap("BTN_TOSS_BATTING_NORMAL");
		}
		Until(() => GameStates.currentState == GAME_STATE.START_BATSMAN_SELECT_SCREEN, 5f);
		Engine.Key(KeyCode.Escape);
		Engine.Frame();
		// On the batsman selection screen the back key leaves a continue step only when the player
		// is batting.
		if (InGamecontroller.SharedInstance.isPlayerBatting)
		{
			Tap("BTN_SCOREBOARD_CONTINUE_NORMAL");
		}
		Until(() => MatchState == INGAME_STATES.BATSMAN_ENTERING_GROUND && GameStates.currentState == GAME_STATE.INGAME, 5f);
		Engine.Key(KeyCode.Escape);
		Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);
		// The second Escape resumes play. The background message that follows must pause the match
		// again.
		Engine.Key(KeyCode.Escape);
		Engine.Send("GameManager", "applicationDidEnterBackground", null);
		Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);
	}

	[Fact]
	public void BowlingPowerUpsBowlAtTheStumpsNeverANoBallAndAreUsedUp()
	{
		// One of each bowling power-up is owned, and all three get used.
		saved["FIRE BALL"] = 1;
		saved["SPEED BALL"] = 1;
		saved["BALL MAD UMPIRE"] = 1;
		ToFirstBall();
		Bowl();
		// The fire ball is used right after bowling. The test expects it to hit the stumps, giving
		// "Bowled out".
		UsePowerUp(STORE.FIRE_BALL);
		Until(() => BatsmanScript.SharedInstance.isBatsManOut, 30f);
		Assert.Equal("Bowled out", BatsmanScript.SharedInstance.BatsmanObject.outStatus);

		Until(() => MatchState == INGAME_STATES.SHOW_PITCH && GameStates.currentState == GAME_STATE.INGAME, 60f);
		// The ball is first set up as a no-ball. The speed ball must clear that flag by the time
		// the ball is released.
		Bowl(noBall: true);
		Assert.True(BallIndicatorScript.SharedInstance.isNoBall);
		UsePowerUp(STORE.SPEED_BALL);
		Until(() => BowlerScript.SharedInstance.releaseBall, 5f);
		Assert.False(BallIndicatorScript.SharedInstance.isNoBall);

		Until(() => MatchState == INGAME_STATES.SHOW_PITCH && GameStates.currentState == GAME_STATE.INGAME, 60f);
		Bowl();
		UsePowerUp(STORE.BALL_MAD_UMPIRE);
		Assert.True(InGamecontroller.SharedInstance.use_Power_BallMadUmpire);
		Assert.Empty(Store.SharedInstance.StoreBowlingUnLockList);
	}

	/// <summary>
	/// One ball bowled by the player with the random sequence seeded, then played out until the next ball (or a
	/// wicket); returns the umpire's decision on it and keeps the banners it showed.
	/// </summary>
	UMPIRE_DECISION Delivery(int seed, float x, float y, bool noBall = false, int? spin = null)
	{
		// Each delivery waits for the next ball and then sets the seed, so the same seed and aim
		// give a repeatable ball.
		Until(() => GameStates.currentState == GAME_STATE.INGAME && MatchState == INGAME_STATES.SHOW_PITCH, 60f);
		UnityEngine.Random.seed = seed;
		Bowl(x, y, noBall, spin);
		UMPIRE_DECISION decision = UMPIRE_DECISION.IDLE;
		// Banners are cleared per delivery, so a Contains check only sees banners from this ball.
		banners.Clear();
		Until(() =>
		{
			if (MatchState == INGAME_STATES.UMPIRE_DECISION)
			{
				decision = Umpire.SharedInstance.currentDecision;
			}
			// The effect banner is sampled every polled step while it is enabled with a texture,
			// and its texture name is recorded.
			Renderer banner = EffectHandler.SharedInstance.EffectType.renderer;
			if (banner.enabled && banner.material.mainTexture != null)
			{
				banners.Add(banner.material.mainTexture.name);
			}
			return MatchState == INGAME_STATES.SHOW_PITCH || MatchState == INGAME_STATES.BATSMAN_DISSAPOINTMENT_STATE;
		}, 60f);
		return decision;
	}

	/// <summary>
	/// A set, so a banner seen over several steps is recorded once.
	/// </summary>
	readonly HashSet<string> banners = new HashSet<string>();

	[Fact]
	public void ComputersBallsGoToTheKeeperWideNoBallFreeHitRunAndBowled()
	{
		ToFirstBall(1);
		InGamecontroller match = InGamecontroller.SharedInstance;
		Player_Details opener = BatsmanScript.SharedInstance.BatsmanObject;

		// Seed 7 aimed at (480, 335) with spin -2 reaches the keeper with no decision. It scores
		// nothing and counts as good ball 1.
		Assert.Equal(UMPIRE_DECISION.IDLE, Delivery(7, 480, 335, spin: -2));
		Assert.Equal(0, match.CurrentMatchRuns);
		Assert.Equal(1, match.goodBallCnt);

		// The same ball aimed at x 445 is a wide. It adds one extra run, and goodBallCnt stays at
		// 1.
		Assert.Equal(UMPIRE_DECISION.WIDE, Delivery(7, 445, 335, spin: -2));
		Assert.Contains("TEX_GAME_EFFECT_WIDE", banners);
		Assert.Equal(1, match.CurrentMatchRuns);
		Assert.Equal(1, match.TotalGameExtras);
		Assert.Equal(1, match.goodBallCnt);

		// The no-ball is a second extra and turns on the free hit. goodBallCnt is still 1.
		Assert.Equal(UMPIRE_DECISION.NO_BALL, Delivery(56, 480, 360, noBall: true));
		Assert.Equal(2, match.TotalGameExtras);
		Assert.True(match.isFreeHit);
		Assert.Contains("TEX_GAME_EFFECT_FREE_HITS", banners);
		Assert.Equal(1, match.goodBallCnt);

		// Aimed at x 515, the ball would bowl the batsman, but on the free hit the umpire only
		// nods. No wicket falls and the free hit ends.
		Assert.Equal(UMPIRE_DECISION.NODDING, Delivery(7, 515, 335, spin: -2));
		Assert.Equal(0, match.WicketCount);
		Assert.False(match.isFreeHit);

		// Seed 35 gives the opener one run. The total is wide 1 + no-ball 1 + run 1 = 3.
		Assert.Equal(UMPIRE_DECISION.NODDING, Delivery(35, 480, 360));
		Assert.Equal(1, opener.BatsmanRuns);
		Assert.Equal(3, match.CurrentMatchRuns);

		// The ball that was spared on the free hit now gives OUT. The wicket is credited to the
		// bowler.
		Assert.Equal(UMPIRE_DECISION.OUT, Delivery(7, 515, 335, spin: -2));
		Assert.Contains("TEX_GAME_EFFECT_OUT", banners);
		Assert.Equal(1, match.WicketCount);
		Assert.Equal(1, BowlerScript.SharedInstance.BowlerObject.Wickets);
	}
}
