// Test helper: starts the game through the start's levels on its own saved-data file and plays it as the phone
// would, tapping what the last frame drew.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "cricket-test-" + Guid.NewGuid() + ".prefs");
	protected readonly StringWriter log = new StringWriter();
	readonly TextWriter standardError = Console.Error;

	protected Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefsFile);
		Console.SetError(log);
	}

	public void Dispose()
	{
		Console.SetError(standardError);
		File.Delete(prefsFile);
	}

	/// <summary>
	/// Saved data the next start finds, as if an earlier session had left it.
	/// </summary>
	protected readonly Dictionary<string, int> saved = new Dictionary<string, int>();

	protected void Start(int width = 960, int height = 640)
	{
		gui.backkeypressflag = false;
		Levels.Start(width, height);
		foreach (KeyValuePair<string, int> entry in saved)
		{
			PlayerPrefs.SetInt(entry.Key, entry.Value);
		}
		saved.Clear();
		Engine.Frame();
	}

	protected void ToMainMenu()
	{
		Start();
		Engine.Wait(6.1f);
		Engine.Frame();
	}

	protected IEnumerable<GUIDraw> Drawn(string texture)
	{
		return Engine.Drawn.Where(draw => draw.Texture == texture);
	}

	protected bool Shows(string texture)
	{
		return Drawn(texture).Any();
	}

	protected bool ShowsText(string text)
	{
		return Engine.Drawn.Any(draw => draw.Text != null && draw.Text.Contains(text));
	}

	/// <summary>
	/// Taps the middle of the last-drawn item with that texture (or, with index, the index-th one).
	/// </summary>
	protected void Tap(string texture, int index = 0)
	{
		GUIDraw draw = Drawn(texture).ElementAt(index);
		Engine.Tap(draw.Rect.x + draw.Rect.width / 2, draw.Rect.y + draw.Rect.height / 2);
		Engine.Frame();
	}

	protected void Tap(float x, float y)
	{
		Engine.Tap(x, y);
		Engine.Frame();
	}

	/// <summary>
	/// Lets frames pass until the condition holds; fails after the given game seconds.
	/// </summary>
	protected void Until(Func<bool> condition, float seconds = 30f)
	{
		for (int frame = 0; !condition(); frame++)
		{
			Assert.True(frame * 0.02f < seconds, "timed out at " + GameStates.currentState + " / " + (InGamecontroller.SharedInstance != null ? InGamecontroller.SharedInstance.currentState.ToString() : "no match"));
			Engine.Frame();
		}
	}

	protected INGAME_STATES MatchState
	{
		get { return InGamecontroller.SharedInstance.currentState; }
	}

	/// <summary>
	/// From the main menu: Quick Match with the first teams, 3 overs, and the given play-mode button; the match level loads.
	/// </summary>
	protected void StartMatch(string playModeButton, int seed = 1)
	{
		ToMainMenu();
		UnityEngine.Random.seed = seed;
		Tap("BTN_QUICK_MATCH_NORMAL");
		Tap("BTN_CONTINUE_NORMAL");
		Tap("BTN_CONTINUE_NORMAL");
		Tap(playModeButton);
		Until(() => InGamecontroller.SharedInstance != null && MatchState == INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW);
	}

	/// <summary>
	/// A bowling-only match from the start to the pitch view: the target, the computer's openers walking in and the
	/// player's bowler (the first turn goes to the bowling tutorial).
	/// </summary>
	protected void ToBowlerChosen(int seed = 1)
	{
		StartMatch("BTN_BOWLING_ONLY_NORMAL", seed);
		Tap("BTN_SKIP_NORMAL");
		Tap("BTN_SKIP_NORMAL");
		Until(() => MatchState == INGAME_STATES.BATSMAN_ENTERING_GROUND);
		Tap("BTN_SKIP_NORMAL");
		Until(() => GameStates.currentState == GAME_STATE.BOWLER_SELECT_SCREEN);
		Engine.Frame();
		Tap("BTN_SCOREBOARD_CONTINUE_NORMAL");
	}

	/// <summary>
	/// As ToBowlerChosen, and past the bowling tutorial to the player's first ball.
	/// </summary>
	protected void ToFirstBall(int seed = 1)
	{
		ToBowlerChosen(seed);
		if (MatchState == INGAME_STATES.TUTORIAL_BOWLING)
		{
			Tap("BTN_SKIP_NORMAL");
		}
		Until(() => MatchState == INGAME_STATES.SHOW_PITCH);
	}

	/// <summary>
	/// The player bowls one ball: taps the pitch view, places and confirms the cursor at (x, y), stops the speed
	/// gauge (in its no-ball slice when asked) and the spin arrows (at the given spin, -2 to 2, when asked); returns when the delivery has been bowled.
	/// </summary>
	protected void Bowl(float x = 480, float y = 360, bool noBall = false, int? spin = null)
	{
		Until(() => MatchState == INGAME_STATES.SHOW_PITCH);
		Tap(480, 200);
		Until(() => MatchState == INGAME_STATES.SET_BALL_CURSOR);
		Tap(x, y);
		Until(() => MatchState == INGAME_STATES.SET_BOWLING_SPEED);
		Until(() => noBall ? Mathf.PingPong(Time.time + 0.04f, 1) < 0.1f : Mathf.PingPong(Time.time + 0.04f, 1) > 0.2f);
		Tap(480, 200);
		Until(() => MatchState == INGAME_STATES.SET_SPIN_DIR);
		Until(() => spin == null || (int)Mathf.PingPong((Time.time + 0.04f) * 2, 5) - 2 == spin);
		Tap(480, 200);
		Until(() => MatchState == INGAME_STATES.START_BOWLING);
	}

	/// <summary>
	/// A batting-only match from the start to the player's first ball: the target, his openers, the computer's
	/// bowler, and past the batting tutorial.
	/// </summary>
	protected void ToFirstBallBatting(int seed = 1)
	{
		StartMatch("BTN_BATTING_ONLY_NORMAL", seed);
		Tap("BTN_SKIP_NORMAL");
		Tap("BTN_SKIP_NORMAL");
		Engine.Frame();
		Tap("BTN_SCOREBOARD_CONTINUE_NORMAL");
		Until(() => MatchState == INGAME_STATES.BATSMAN_ENTERING_GROUND);
		Tap("BTN_SKIP_NORMAL");
		Until(() => GameStates.currentState == GAME_STATE.INGAME && (MatchState == INGAME_STATES.TUTORIAL_BATTING || MatchState == INGAME_STATES.SHOW_PITCH));
		if (MatchState == INGAME_STATES.TUTORIAL_BATTING)
		{
			Tap("BTN_SKIP_NORMAL");
		}
	}

	/// <summary>
	/// The player faces one ball: taps the pitch view to have it bowled and swipes from the first point to the
	/// second so that the swing comes as the ball reaches swingAtZ (PERFECT timing at 22.3; no swipe when null).
	/// </summary>
	protected void Face(Vector2? from = null, Vector2? to = null, float swingAtZ = 22.3f)
	{
		Until(() => MatchState == INGAME_STATES.SHOW_PITCH);
		Tap(480, 360);
		Swing(from, to, swingAtZ);
	}

	protected void Swing(Vector2? from, Vector2? to, float swingAtZ = 22.3f)
	{
		Until(() => BatsmanScript.SharedInstance.isEnableSwipeHandler);
		Rigidbody ball = BallScript.SharedInstance.rigidbody;
		Until(() => ball.velocity.z > 0 && (swingAtZ - ball.transform.position.z) / ball.velocity.z <= 0.06f);
		if (from.HasValue)
		{
			Engine.Drag(from.Value.x, from.Value.y, to.Value.x, to.Value.y, 1);
		}
	}

	/// <summary>
	/// Taps the power-up's button while the bowler runs up; it is then set for this delivery and used up.
	/// </summary>
	protected void UsePowerUp(STORE product)
	{
		Until(() => InGamecontroller.SharedInstance.isSelectPowerUp, 5f);
		Engine.Frame();
		Tap("BTN_POWER_" + product + "_NORMAL");
		Assert.False(Store.SharedInstance.isUnLock(product));
		Assert.False(Shows("BTN_POWER_" + product + "_NORMAL"));
	}

	/// <summary>
	/// Plays on as the player would until the condition holds: bowls each ball, leaves each ball he faces, takes
	/// the first choice on every select screen and skips every cut-scene.
	/// </summary>
	protected void PlayOn(Func<bool> condition, float seconds = 2000f)
	{
		float end = Time.time + seconds;
		while (!condition())
		{
			Assert.True(Time.time < end, "played on too long at " + GameStates.currentState + " / " + MatchState);
			Engine.Frame();
			if (condition())
			{
				break;
			}
			if (Shows("BTN_SCOREBOARD_CONTINUE_NORMAL") && (GameStates.currentState != GAME_STATE.BATSMAN_SELECT_SCREEN || InGamecontroller.SharedInstance.isPlayerBatting) && (GameStates.currentState != GAME_STATE.BOWLER_SELECT_SCREEN || !InGamecontroller.SharedInstance.isPlayerBatting))
			{
				Tap("BTN_SCOREBOARD_CONTINUE_NORMAL");
			}
			else if (Shows("BTN_INNINGS_CONTINUE_NORMAL"))
			{
				Tap("BTN_INNINGS_CONTINUE_NORMAL");
			}
			else if (Shows("BTN_TOSS_BOWLING_NORMAL"))
			{
				Tap("BTN_TOSS_BOWLING_NORMAL");
			}
			else if (GameStates.currentState == GAME_STATE.INGAME && MatchState == INGAME_STATES.SHOW_PITCH)
			{
				Tap(480, 360);
			}
			else if (GameStates.currentState == GAME_STATE.INGAME && (MatchState == INGAME_STATES.SET_BALL_CURSOR || MatchState == INGAME_STATES.SET_BOWLING_SPEED || MatchState == INGAME_STATES.SET_SPIN_DIR) && !InGamecontroller.SharedInstance.isPlayerBatting)
			{
				Tap(480, 360);
			}
			else if (Shows("BTN_SKIP_NORMAL") && GameStates.currentState != GAME_STATE.GAME_DECISION)
			{
				Tap("BTN_SKIP_NORMAL");
			}
		}
	}
}
