using UnityEngine;

/// <summary>
/// One player of a squad, built by GameManager.GetTeamInfo, with his batting and bowling figures for the match.
/// </summary>
public class Player_Details
{
	public int PlayerId;
	public string Name;
	public string BatsmanTypeLabel;
	public BATSMAN_TYPE batsManType;
	public string BowlerBowlingTypeLabel;
	public BOWLER_TYPE BowlerBowlingType = BOWLER_TYPE.NONE;
	public bool isAvailable = true;
	public bool isBowlerAvailable = true;
	public bool isOut;
	public string outStatus;
	public int BatsmanRuns;
	public int BallsPlayed;
	public int Fours;
	public int Sixes;
	public int BowlerExtras;
	public int OverCount;
	public int goodBallsThrown;
	public int BowlerRuns;
	public int Maidens;
	public int Wickets;

	public static int CompareByRuns(Player_Details first, Player_Details second)
	{
		return second.BatsmanRuns.CompareTo(first.BatsmanRuns);
	}

	public static int CompareByWickets(Player_Details first, Player_Details second)
	{
		return second.Wickets.CompareTo(first.Wickets);
	}
}
