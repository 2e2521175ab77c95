// Whole matches, results and the tournament, played from the start (J17, J19, J20, J21).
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
		PlayOn(() => GameStates.currentState == GAME_STATE.GAME_DECISION);
		GameManager result = GameManager.SharedInstance;
		Engine.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(ShowsText("... By ") || ShowsText("... BY ") || Shows("TEX_MATCH_TIE"));
		Assert.Equal(coins + GameManager.SharedInstance.CurrentCoinsEarned, PlayerPrefs.GetInt("TotalCoinsEarned"));
		Tap("BTN_SKIP_NORMAL");
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
	}
}
