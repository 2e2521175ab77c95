// The player's batting and the fielding of his shots.
using System.Linq;
using UnityEngine;
using Xunit;

public class BattingTests : Play
{
	[Fact]
	public void SwipePlaysAShotInItsDirectionWithItsTimingAndTakeRunScores()
	{
		ToFirstBallBatting(2);
		// The swipe runs from (480, 300) down to (480, 500), and the test expects it to play a
		// STRAIGHT_DRIVE.
		Face(new Vector2(480, 300), new Vector2(480, 500));
		// The wait is capped at one second, so a swing that misses the ball fails the test here.
		Until(() => BallScript.SharedInstance.isHitToBat, 1f);
		Assert.Equal(BATSMAN_STATES.STRAIGHT_DRIVE, BatsmanScript.SharedInstance.currentState);
		// The frame lets physics apply the shot before the velocity is read. A negative z velocity
		// is the straight direction this swipe should give.
		Engine.Frame();
		Assert.True(BallScript.SharedInstance.rigidbody.velocity.z < 0);
		// The shot timing label is read from the ball and must appear on screen as text.
		string timing = BallScript.SharedInstance.shotAccuracyLabel;
		Assert.True(ShowsText(timing));
		Tap("BTN_TAKE_RUN_NORMAL");
		// Up to four seconds are allowed for the run. The batsman's own tally must be exactly one,
		// but the team total is only checked as at least one.
		Until(() => BatsmanScript.SharedInstance.RunningRuns == 1, 4f);
		Assert.Equal(1, BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns);
		Assert.True(InGamecontroller.SharedInstance.CurrentMatchRuns >= 1);

		// The second shot starts only once the next ball is offered, up to a minute later.
		Until(() => MatchState == INGAME_STATES.SHOW_PITCH, 60f);
		// This swipe ends left of where it starts (x 300 against 480), and after one frame the
		// ball must travel with negative x.
		Face(new Vector2(480, 300), new Vector2(300, 420));
		Until(() => BallScript.SharedInstance.isHitToBat, 1f);
		Engine.Frame();
		Assert.True(BallScript.SharedInstance.rigidbody.velocity.x < 0);
	}

	[Fact]
	public void OutBatsmanIsDisappointedWalksOffWithTheDuckAndTheNextIsChosen()
	{
		ToFirstBallBatting(3);
		Player_Details opener = BatsmanScript.SharedInstance.BatsmanObject;
		// The batsman faces ball after ball until he is out. Each pass waits for either the next
		// ball or the dismissal, so the loop cannot spin on a ball still in play.
		while (!BatsmanScript.SharedInstance.isBatsManOut)
		{
			Face();
			Until(() => MatchState == INGAME_STATES.SHOW_PITCH || BatsmanScript.SharedInstance.isBatsManOut, 60f);
		}
		// The out batsman is read after the dismissal, while BatsmanObject still refers to him,
		// because the next batsman replaces it later.
		Player_Details outBatsman = BatsmanScript.SharedInstance.BatsmanObject;
		Until(() => MatchState == INGAME_STATES.BATSMAN_DISSAPOINTMENT_STATE, 30f);
		Engine.Frame();
		Assert.Contains(Engine.EnabledCameras(), camera => camera.name == "DissapointCamera");
		Until(() => MatchState == INGAME_STATES.BATSMAN_EXIT_GROUND, 30f);
		Engine.Frame();
		// This is an equality of two booleans: the duck sprite must show exactly when the out
		// batsman made 0 runs, and must be hidden otherwise.
		Assert.Equal(outBatsman.BatsmanRuns == 0, Shows("TEX_DUCK_SPRITE"));
		Until(() => GameStates.currentState == GAME_STATE.BATSMAN_SELECT_SCREEN, 30f);
		Engine.Frame();
		Assert.True(outBatsman.isOut);
		// Exactly one player row is drawn as selected on the batsman selection screen.
		Assert.Single(Drawn("TEX_SCOREBOARD_PLAYER_SELECTED"));
		// With rows 27 apart, this tap lands at y = 147 + 135 + 8 = 290. The factor 5 picks the
		// row whose player is later asserted as PlayerTeam[5].
		Tap(480, 147 + 5 * 27 + 8);
		Tap("BTN_SCOREBOARD_CONTINUE_NORMAL");
		Until(() => GameStates.currentState == GAME_STATE.INGAME && MatchState == INGAME_STATES.SHOW_PITCH, 30f);
		Assert.Equal(GameManager.SharedInstance.PlayerTeam[5], BatsmanScript.SharedInstance.BatsmanObject);
		// The new batsman's partner must not be the player who was just dismissed.
		Assert.NotEqual(outBatsman, BatsmanScript.SharedInstance.RunnerObject);
	}

	[Fact]
	public void BattingPowerUpsHitHarderAndAreUsedUp()
	{
		// Each batting power-up is owned once before the match starts, so the store list holds all
		// three.
		saved["SPRING BAT"] = 1;
		saved["VAMPIRE BATSMAN"] = 1;
		saved["BAT MAD UMPIRE"] = 1;
		ToFirstBallBatting(2);
		Assert.Equal(3, Store.SharedInstance.StoreBattingUnLockList.Count);
		// Expected hit strength per power-up, paired by index with products: SPRING_BAT near 45
		// and VAMPIRE_BATSMAN near 65.
		float[] percent = { 45f, 65f };
		STORE[] products = { STORE.SPRING_BAT, STORE.VAMPIRE_BATSMAN };
		for (int i = 0; i < 2; i++)
		{
			Until(() => MatchState == INGAME_STATES.SHOW_PITCH, 60f);
			Tap(480, 360);
			UsePowerUp(products[i]);
			Swing(new Vector2(480, 300), new Vector2(480, 500));
			Until(() => BallScript.SharedInstance.isHitToBat, 1f);
			// Speed is divided by shot direction length × bowling speed × fixed step, leaving the
			// power-up's hit factor. For SPRING_BAT it must land within 43–47.
			float force = BallScript.SharedInstance.rigidbody.velocity.magnitude / (BatsmanScript.SharedInstance.shotDirection.magnitude * BallScript.SharedInstance.bowlingSpeed * Time.fixedDeltaTime);
			Assert.InRange(force, percent[i] - 2f, percent[i] + 2f);
		}
		Until(() => MatchState == INGAME_STATES.SHOW_PITCH, 60f);
		Tap(480, 360);
		UsePowerUp(STORE.BAT_MAD_UMPIRE);
		Assert.True(InGamecontroller.SharedInstance.use_Power_BatMadUmpire);
		// After all three power-ups are used, none remain in the batting unlock list.
		Assert.Empty(Store.SharedInstance.StoreBattingUnLockList);
	}

	/// <summary>
	/// The player plays one shot (lofted when asked, running when asked) with the random sequence seeded, and the
	/// ball is played out to the next ball or the batsman's dismissal; returns the umpire's decision and whether
	/// the cheer girls danced.
	/// </summary>
	UMPIRE_DECISION Shot(Vector2 to, bool loft, bool run, out bool cheerGirls)
	{
		// PlayOn is allowed up to 200 seconds to reach the next ball. Only then is the seed set,
		// so every shot starts from the same random state.
		PlayOn(() => GameStates.currentState == GAME_STATE.INGAME && MatchState == INGAME_STATES.SHOW_PITCH, 200f);
		UnityEngine.Random.seed = 11;
		Tap(480, 360);
		if (loft)
		{
			// One frame is run first so the loft button is on screen when it is tapped by name.
			Engine.Frame();
			Tap("BTN_LOFT_NORMAL");
		}
		Swing(new Vector2(480, 300), to);
		// The decision stays IDLE unless the UMPIRE_DECISION state is seen during the wait.
		UMPIRE_DECISION decision = UMPIRE_DECISION.IDLE;
		bool cheer = false;
		// The check runs each polled step, so passing states are sampled as they happen. The
		// decision is copied while the umpire state lasts, and the cheer flag is OR-ed so a brief
		// cheer is not lost. When running is asked, the run button is tapped every time it shows.
		Until(() =>
		{
			if (MatchState == INGAME_STATES.UMPIRE_DECISION)
			{
				decision = Umpire.SharedInstance.currentDecision;
			}
			cheer |= MatchState == INGAME_STATES.SHOW_CHEERS_GIRLS;
			if (run && Shows("BTN_TAKE_RUN_NORMAL"))
			{
				Tap("BTN_TAKE_RUN_NORMAL");
			}
			// The ball is over when the next ball is offered, or when a dismissed batsman starts
			// his disappointment scene.
			return MatchState == INGAME_STATES.SHOW_PITCH || MatchState == INGAME_STATES.BATSMAN_DISSAPOINTMENT_STATE;
		}, 60f);
		cheerGirls = cheer;
		return decision;
	}

	[Fact]
	public void PlayersShotsAreCaughtGoForSixOrEndInARunOut()
	{
		ToFirstBallBatting(2);
		InGamecontroller match = InGamecontroller.SharedInstance;
		bool cheerGirls;

		// The striker is captured before each shot, because a dismissal replaces BatsmanObject.
		Player_Details striker = BatsmanScript.SharedInstance.BatsmanObject;
		// With seed 11, a lofted swipe ending at (660, 420) goes for six. It must bring the cheer
		// girls, put 6 on the total and add one six to the striker.
		Assert.Equal(UMPIRE_DECISION.SIX, Shot(new Vector2(660, 420), true, false, out cheerGirls));
		Assert.True(cheerGirls);
		Assert.Equal(6, match.CurrentMatchRuns);
		Assert.Equal(1, striker.Sixes);

		striker = BatsmanScript.SharedInstance.BatsmanObject;
		// The same seed with a lofted straight swipe gives a catch. The total stays at 6 and the
		// wicket count goes to 1.
		Assert.Equal(UMPIRE_DECISION.OUT, Shot(new Vector2(480, 500), true, false, out cheerGirls));
		Assert.Equal("Caught out", striker.outStatus);
		Assert.Equal(6, match.CurrentMatchRuns);
		Assert.Equal(1, match.WicketCount);

		// The same swipe along the ground, with runs taken, ends in a run out, which is the second
		// wicket.
		Assert.Equal(UMPIRE_DECISION.OUT, Shot(new Vector2(480, 500), false, true, out cheerGirls));
		Assert.Equal("Run out", BatsmanScript.SharedInstance.BatsmanObject.outStatus);
		Assert.Equal(2, match.WicketCount);
	}
}
