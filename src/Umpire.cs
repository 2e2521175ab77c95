// The umpire at the bowler's end: gives each decision, signals it, scores it and moves the match on.
using UnityEngine;
using System.Collections;

/// <summary>
/// The umpire: gives each decision, signals it and scores it. The object's Animation holds one clip
/// per UMPIRE_DECISION, named after it; the match goes on when the signal's clip ends.
/// </summary>
public class Umpire : MonoBehaviour
{
	public bool ShoulderNoBall;
	public bool showSixDecision;
	public bool showFourDecision;
	public bool stopCoroutine;
	public UMPIRE_DECISION currentDecision;
	public CurrentState _currentState;

	public delegate void CurrentState();

	/// <summary>
	/// Seconds the cheer girls dance, as long as SHOW_CHEERS_GIRLS lets their music play.
	/// </summary>
	private float cheerGirlsTime = 8f;
	/// <summary>
	/// Set by the first decision on a ball, so a second caller on the same ball scores nothing.
	/// </summary>
	private bool isDecided;

	void Update()
	{
		if(_currentState != null && GameStates.currentState == GAME_STATE.INGAME)
		{
			_currentState();
		}
	}

	public void UmpireStart()
	{
		isDecided = false;
		ShoulderNoBall = false;
		showSixDecision = false;
		showFourDecision = false;
		setUmpireDecisionTo(UMPIRE_DECISION.IDLE);
	}

	public void setUmpireDecisionAfter(UMPIRE_DECISION decision, float delay)
	{
		stopCoroutine = false;
		StartCoroutine(setUmpireDecisionAfterDelay(decision, delay));
	}

	IEnumerator setUmpireDecisionAfterDelay(UMPIRE_DECISION decision, float delay)
	{
		yield return new WaitForSeconds(delay);
		if(stopCoroutine == false)
			setUmpireDecisionTo(decision);
	}

	public void setUmpireDecisionTo(UMPIRE_DECISION decision)
	{
		if(decision != UMPIRE_DECISION.IDLE)
		{
			if(isDecided)
			{
				return;
			}
			isDecided = true;
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.UMPIRE_DECISION);
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_UMPIRE_DECISION);
			Banners.SharedInstance.DisplayBanner(BANNERS.BANNER_UMPIRE_DETAILS);
		}
		currentDecision = decision;
		animation.Play(decision.ToString());

		switch(currentDecision)
		{
		case UMPIRE_DECISION.IDLE:
			_currentState = null;
			break;
		case UMPIRE_DECISION.OUT:
			_currentState = new CurrentState(showCheerGirls);
			scoreWicket();
			break;
		case UMPIRE_DECISION.NODDING:
			_currentState = new CurrentState(returnBowler);
			break;
		case UMPIRE_DECISION.NO_BALL:
			_currentState = new CurrentState(returnBowler);
			scoreExtra(BALL_TYPE.NO_BALL);
			// A shoulder-high no ball (WicketKeeper's jump catch) shows EFFECT_NO_BALL instead of
			// the free hit the other no balls show, so it gives no free hit.
			if(!ShoulderNoBall)
			{
				InGamecontroller.SharedInstance.isFreeHit = true;
				InGamecontroller.SharedInstance.isResetFreeHitFlag = false;
			}
			if(showFourDecision)
				scoreBoundary(4);
			if(showSixDecision)
				scoreBoundary(6);
			break;
		case UMPIRE_DECISION.WIDE:
			_currentState = new CurrentState(returnBowler);
			scoreExtra(BALL_TYPE.WIDE_BALL);
			Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_WIDE);
			break;
		case UMPIRE_DECISION.FOUR:
			_currentState = new CurrentState(showCheerGirls);
			scoreBoundary(4);
			break;
		case UMPIRE_DECISION.SIX:
			_currentState = new CurrentState(showCheerGirls);
			scoreBoundary(6);
			break;
		}
	}

	/// <summary>
	/// Runs and bowler's runs follow from CurrentMatchRuns at the over's end (setOverDetails), and
	/// the batsman's callers have already set outStatus (and taken back runs where they apply).
	/// </summary>
	void scoreWicket()
	{
		Player_Details batsman = BatsmanScript.SharedInstance.BatsmanObject;
		InGamecontroller.SharedInstance.WicketCount++;
		if(batsman.outStatus != "Run out")
		{
			BowlerScript.SharedInstance.BowlerObject.Wickets++;
		}
		batsman.isOut = true;
		batsman.isAvailable = false;
		BatsmanScript.SharedInstance.isBatsManOut = true;
		InGamecontroller.SharedInstance.WicketSequenceList[InGamecontroller.SharedInstance.WicketSequenceList.Count - 1] = 1;
		InGamecontroller.SharedInstance.THE_DESOLATOR_overWicketCount++;
		InGamecontroller.SharedInstance.THE_WRECKING_BALL_overWicketCount++;
		InGamecontroller.SharedInstance.updateTournamentWicketCount();
		InGamecontroller.SharedInstance.updateTotalWicketCount();
		// Catches and stumpings have shown EFFECT_OUT already; a bowled batsman has not.
		if(batsman.outStatus == "Bowled out")
		{
			Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_OUT);
		}
		MySound.playSound(SOUND_CLIP.CROWD_MEDIUM, transform, false);
	}

	/// <summary>
	/// OverExtras and the over's good balls are counted from BallsTypeList in setOverDetails.
	/// </summary>
	void scoreExtra(BALL_TYPE ballType)
	{
		InGamecontroller.SharedInstance.CurrentMatchRuns++;
		InGamecontroller.SharedInstance.TotalGameExtras++;
		BowlerScript.SharedInstance.BowlerObject.BowlerExtras++;
		InGamecontroller.SharedInstance.BallsTypeList[InGamecontroller.SharedInstance.BallsTypeList.Count - 1] = ballType;
	}

	/// <summary>
	/// The boundary replaces the runs run on the ball, as a catch takes them back (Fielder.appeal),
	/// so the batsmen keep their ends. BallScript has shown the boundary's effect already.
	/// </summary>
	void scoreBoundary(int runs)
	{
		Player_Details batsman = BatsmanScript.SharedInstance.BatsmanObject;
		InGamecontroller.SharedInstance.CurrentMatchRuns += runs - BatsmanScript.SharedInstance.RunningRuns;
		batsman.BatsmanRuns += runs - BatsmanScript.SharedInstance.RunningRuns;
		BatsmanScript.SharedInstance.RunningRuns = 0;
		if(runs == 4)
		{
			batsman.Fours++;
			InGamecontroller.SharedInstance.fourHitCount_serialHitter++;
			InGamecontroller.SharedInstance.fourHitCount_BoundaryBlaster++;
		}
		else
		{
			batsman.Sixes++;
			InGamecontroller.SharedInstance.sixHitCount_POWER_HITTER++;
			InGamecontroller.SharedInstance.sixHitCount_ThunderBlade++;
		}
		MySound.playSound(SOUND_CLIP.CROWD_MEDIUM, transform, false);
	}

	void returnBowler()
	{
		if(!animation.isPlaying)
		{
			_currentState = null;
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BOWLER_RETURN_BACK);
		}
	}

	/// <summary>
	/// The cheer girls then end on their own, to the state their Skip button leads to.
	/// </summary>
	void showCheerGirls()
	{
		if(!animation.isPlaying)
		{
			_currentState = null;
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_CHEERS_GIRLS);
			if(BatsmanScript.SharedInstance.isBatsManOut)
			{
				InGamecontroller.SharedInstance.setCurrentInGameStateAfter((BatsmanScript.SharedInstance.BatsmanObject.outStatus == "Bowled out" ? INGAME_STATES.BATSMAN_BOWLED : INGAME_STATES.BATSMAN_CATCHED), cheerGirlsTime);
			}
			else
			{
				InGamecontroller.SharedInstance.setCurrentInGameStateAfter(INGAME_STATES.BOWLER_RETURN_BACK, cheerGirlsTime);
			}
		}
	}

	private static Umpire _instance = null;

	public static Umpire SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(Umpire)) as Umpire;
			}
			return _instance;
		}
	}
}
