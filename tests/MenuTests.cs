// The menus outside a match, played from the start.
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void StartUpShowsPublisherThenTrophyThenMainMenuWithMusic()
	{
		// Two splash screens come before the menu, each held about three seconds, so 3.05-second
		// waits move past each one.
		Start();
		Assert.True(Shows("TEX_RELIANCE_GAMES"));
		Engine.Wait(3.05f);
		Assert.True(Shows("TEX_SYTAREX_TROPHY"));
		Engine.Wait(3.05f);
		Engine.Frame();
		Assert.True(Shows("TEX_MENU_BG"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Only one GameManager may exist after the menu loads, and the menu music must be playing
		// on loop.
		Assert.Single(Object.FindObjectsOfType(typeof(GameManager)));
		Assert.Contains(Engine.PlayingSounds(), source => source.clip.name == "MAIN_MENU" && source.loop);
	}

	[Fact]
	public void SpeakerToggleTurnsSoundOffAndOn()
	{
		ToMainMenu();
		Tap("BTN_SOUND_ON");
		Assert.True(Shows("BTN_SOUND_OFF"));
		// Switching the sound off must stop every playing source.
		Assert.Empty(Engine.PlayingSounds());
		Tap("BTN_SOUND_OFF");
		// One frame is needed before the menu music plays again.
		Engine.Frame();
		Assert.Contains(Engine.PlayingSounds(), source => source.clip.name == "MAIN_MENU");
	}

	[Fact]
	public void QuickMatchSetUpSkipsTheOtherTeamAndAsksForTheMatchLevel()
	{
		ToMainMenu();
		Tap("BTN_QUICK_MATCH_NORMAL");
		Assert.True(Shows("TEX_FLAG_INDIA"));
		Tap("BTN_BLACK_RIGHTARROW_NORMAL");
		Assert.True(Shows("TEX_FLAG_SOUTH_AFRICA"));
		Tap("BTN_BLACK_LEFTARROW_NORMAL");
		Tap("BTN_BLACK_LEFTARROW_NORMAL");
		// One right arrow and two left arrows leave playerTeamIndex at 7. The final check expects
		// that index to be SRI LANKA.
		Assert.Equal(7, GameManager.SharedInstance.playerTeamIndex);
		Tap("BTN_CONTINUE_NORMAL");
		Tap("BTN_BLUE_RIGHTARROW_NORMAL");
		Tap("BTN_CONTINUE_NORMAL");
		// One blue right arrow on the overs screen stores 5 under TotalOversToPlay.
		Assert.Equal(5, PlayerPrefs.GetInt("TotalOversToPlay"));
		Assert.True(Shows("BTN_BOWLING_ONLY_NORMAL"));
		// The back button from the match-type screen returns to the other-team selection. Continue
		// leads back to it.
		Tap("BTN_BACK_NORMAL");
		Assert.Equal(GAME_STATE.OTHER_SELECTION, GameStates.currentState);
		Tap("BTN_CONTINUE_NORMAL");
		Tap("BTN_BOWLING_ONLY_NORMAL");
		Assert.Equal(GAME_STATE.INGAME, GameStates.currentState);
		Assert.Equal(1, PlayerPrefs.GetInt("isBowlingOnly"));
		Assert.Equal(0, PlayerPrefs.GetInt("isPlayerBatting"));
		// Starting a bowling-only quick match writes QUICK_PLAY_BOWLING to the captured log.
		Assert.Contains("QUICK_PLAY_BOWLING", log.ToString());
		Assert.Equal("SRI LANKA", GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.playerTeamIndex]);
	}

	[Fact]
	public void StoreBuysWithCoinsOrSaysInsufficientAndTheItemSurvivesARestart()
	{
		// With 2000 coins, the 1500-coin item can be bought once, leaving 500. The second purchase
		// then falls short.
		saved["TotalCoinsEarned"] = 2000;
		ToMainMenu();
		Tap("BTN_STORE_NORMAL");
		Assert.True(ShowsText("( 1500 Coins )"));
		Assert.Equal(4, Drawn("TEX_STORE_LOCK").Count());
		Tap("TEX_STORE_ICON_PLATE", 0);
		Assert.True(ShowsText("Are You Sure You Want To Purchase ?"));
		Tap("BTN_YES_NORMAL");
		Assert.True(ShowsText("Purchase Successful."));
		Assert.Equal(500, PlayerPrefs.GetInt("TotalCoinsEarned"));
		// A purchase removes one lock icon (4 to 3) and adds the item to the batting unlock list.
		Assert.Equal(3, Drawn("TEX_STORE_LOCK").Count());
		Assert.Contains(STORE.SPRING_BAT, Store.SharedInstance.StoreBattingUnLockList);
		Tap("BTN_OK_NORMAL");
		Tap("TEX_STORE_ICON_PLATE", 1);
		Tap("BTN_YES_NORMAL");
		Assert.True(ShowsText("Insufficient Coins"));
		// A refused purchase leaves the coin total unchanged at 500.
		Assert.Equal(500, PlayerPrefs.GetInt("TotalCoinsEarned"));
		Tap("BTN_OK_NORMAL");
		Tap("BTN_BACK_RIGHT_NORMAL");
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);

		// Reaching the menu again must load the 500 coins and the bought item from storage. The
		// list holds only that one item.
		ToMainMenu();
		Assert.Equal(500, GameManager.SharedInstance.TotalCoinsEarned);
		Assert.True(Store.SharedInstance.isUnLock(STORE.SPRING_BAT));
		Assert.Equal(new[] { STORE.SPRING_BAT }, Store.SharedInstance.StoreBattingUnLockList);
	}

	[Fact]
	public void StoreBowlingTabAndCoinPacksBuyNothingWithMoney()
	{
		ToMainMenu();
		// Without saved coins the player starts with 1000.
		Assert.Equal(1000, GameManager.SharedInstance.TotalCoinsEarned);
		Tap("BTN_STORE_NORMAL");
		Tap(577, 113);
		Assert.True(ShowsText("FIRE BALL"));
		// The third tab shows four buy buttons. Buying the third one asks for no confirmation and
		// spends no coins.
		Tap(781, 113);
		Assert.Equal(4, Drawn("BTN_STORE_BUY_NORMAL").Count());
		Tap("BTN_STORE_BUY_NORMAL", 2);
		Tap("BTN_YES_NORMAL");
		Assert.False(ShowsText("Are You Sure"));
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoinsEarned"));
	}

	[Fact]
	public void AchievementsShowLocksOnBothTabsAndScroll()
	{
		saved["SERIAL HITTER"] = 1;
		ToMainMenu();
		GameStates.SetCurrent_State_TO(GAME_STATE.ACHIEVEMENTS);
		Engine.Frame();
		Assert.True(ShowsText("SERIAL HITTER"));
		// With SERIAL HITTER unlocked, exactly one plate on this tab is drawn without a lock.
		Assert.Equal(Drawn("TEX_ICONS_PLATE_DESIGN").Count() - 1, Drawn("TEX_LOCK").Count());
		Engine.Drag(600, 450, 600, 400);
		float firstDrag = GameManager.SharedInstance.scrollPosition.y;
		// Each 50-pixel drag must scroll by the same amount, even after a 60-second pause. The
		// second drag must double the first.
		Engine.Wait(60f);
		Engine.Drag(600, 450, 600, 400);
		Assert.Equal(2 * firstDrag, GameManager.SharedInstance.scrollPosition.y);
		ScrollToTheLastPlate("GOD OF CRICKET");
		Tap(577, 113);
		Assert.True(ShowsText("THE DESOLATOR"));
		// Every plate on the second tab is locked.
		Assert.Equal(Drawn("TEX_ICONS_PLATE_DESIGN").Count(), Drawn("TEX_LOCK").Count());
		ScrollToTheLastPlate("NUKER");
		Tap("BTN_BACK_RIGHT_NORMAL");
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
	}

	void ScrollToTheLastPlate(string name)
	{
		float before;
		// The loop drags up until the scroll position stops changing, which means the end of the
		// list is reached.
		do
		{
			before = GameManager.SharedInstance.scrollPosition.y;
			Engine.Drag(600, 450, 600, 250);
		}
		while (GameManager.SharedInstance.scrollPosition.y != before);
		Assert.True(ShowsText(name));
		// The last plate must be drawn at its full height of 53.
		Assert.Equal(53f, Drawn("TEX_ICONS_PLATE_DESIGN").Last().Rect.height);
	}

	[Fact]
	public void HelpTabsAndAboutUs()
	{
		ToMainMenu();
		Tap("BTN_HELP_NORMAL");
		Assert.True(Shows("TEX_HELP_BATTING_DETAILS"));
		Tap(577, 113);
		Assert.True(Shows("TEX_HELP_BOWLING_DETAILS"));
		// Escape from help goes straight back to the main menu after one frame.
		Engine.Key(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		Tap("BTN_ABOUT_US_NORMAL");
		Assert.True(ShowsText("Developed and distributed by:"));
		Tap("BTN_BACK_RIGHT_NORMAL");
		Assert.True(Shows("TEX_MENU_BG"));
	}

	[Fact]
	public void BackKeyAsksBeforeExitAndClosesStorePopups()
	{
		ToMainMenu();
		Engine.Key(KeyCode.Escape);
		Assert.True(ShowsText("Do you want to Exit From the Game ?"));
		Tap("BTN_NO_NORMAL");
		Assert.False(ShowsText("Exit From the Game"));
		Tap("BTN_STORE_NORMAL");
		Tap("TEX_STORE_ICON_PLATE", 0);
		// Escape on a store popup closes only the popup. The game stays in the store.
		Engine.Key(KeyCode.Escape);
		Assert.False(ShowsText("Are You Sure"));
		Assert.Equal(GAME_STATE.STORE, GameStates.currentState);

		ToMainMenu();
		Engine.Key(KeyCode.Escape);
		// Confirming the exit dialog must ask the engine to quit.
		Tap("BTN_YES_NORMAL");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void HostMessagesEmptyTheTextureCacheAndKeepTheVendorIdTrimmed()
	{
		ToMainMenu();
		int unloads = Engine.UnloadCount;
		// A memory warning is handled and triggers exactly one unload of unused assets.
		Assert.True(Engine.Send("GameManager", "applicationDidReceiveMemoryWarning", null));
		Assert.Equal(unloads + 1, Engine.UnloadCount);
		// Spaces and hyphens are removed from the vendor id, so " 12ab-34cd-56 " becomes
		// "12ab34cd56".
		Engine.Send("GameManager", "setVendorId", " 12ab-34cd-56 ");
		Assert.Equal("12ab34cd56", ApplicationManager.VendorId);
		Engine.Send("GameManager", "applicationDidEnterBackground", null);
		Engine.Focus(false);
		// Going to the background or losing focus on the main menu must not open a pause.
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
	}

	[Fact]
	public void UnlockedAchievementIsSavedAndLoggedUnderItsOwnName()
	{
		ToMainMenu();
		Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_DESOLATOR);
		// The unlock is logged under its enum name at once. Its popup text shows about 0.3 seconds
		// later.
		Assert.Contains("Analytics event: THE_DESOLATOR", log.ToString());
		Engine.Wait(0.3f);
		Assert.True(ShowsText("THE DESOLATOR"));
		ToMainMenu();
		// The unlock must be loaded back from storage on the next start.
		Assert.True(Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.THE_DESOLATOR));
	}

	[Fact]
	public void WideScreenMenuLogsTheTournament()
	{
		// The start runs at 1136 × 640. The 6.1-second wait covers both splash screens.
		Start(1136, 640);
		Engine.Wait(6.1f);
		Engine.Frame();
		Tap("BTN_TOURNAMENT_NORMAL");
		Assert.Contains("TOURNAMENT", log.ToString());
		Assert.Equal(GAME_STATE.SELECT_TEAM_TOUR, GameStates.currentState);
	}
}
