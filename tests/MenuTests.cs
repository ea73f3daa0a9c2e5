/*
 * Drives the menu scenes through Play: the main menu with its mode, bike and level selection
 * panels, the exit prompt, store links and purchase handling. Each test starts a scene from
 * cleared preferences and may seed preferences or GameConstants fields in the setup action. It
 * then clicks, drags, presses keys or sends messages and checks active objects, texts, sprites,
 * preferences and console output. Several tests call Start twice to compare two cases. Each Start
 * clears preferences and captured output, so the second half never sees the first half's results.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void StartShowsTheMainMenuPlaysMusicAndLoadsTheAds()
	{
		// Loading the main menu shows only the main panel and starts its music. It also writes the
		// banner init and two interstitial loads to the console, which is how ad calls are
		// observed.
		Start("Main Menu");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("BikeSelection") || Shown("LevelSelection") || Shown("ModeSelection"));
		Assert.True(Get<AudioSource>("MainMenu").isPlaying);
		Assert.Contains("initBanner banner", Output);
		Assert.Contains("loadAd interstitialOnStart", Output);
		Assert.Contains("loadAd interstitialOnGpEnd", Output);
	}

	[Fact]
	public void PlayOpensModeSelection()
	{
		Start("Main Menu");
		Do("click PlayButton");
		Assert.True(Shown("ModeSelection"));
		Assert.False(Shown("MainMenu"));
	}

	[Fact]
	public void ModeSelectionCareerFreeAndBack()
	{
		// Level is seeded to 3, but clicking Play clears it to 0 before a mode is chosen.
		Start("Main Menu", () => PlayerPrefs.SetInt("level", 3));
		Do("click PlayButton");
		Assert.Equal(0, Pref("level"));
		Do("click CareerButton");
		Assert.True(Shown("BikeSelection"));
		Assert.Equal(GameMode.CareerMode, GameConstants.CurrentGameMode);
		// Reloading the main menu lets the back button be tested from a fresh mode selection.
		Do("load Main Menu", "click PlayButton", "click ModeSelection/BackButton");
		Assert.True(Shown("MainMenu"));
		// Free mode reaches the Game scene within the 2-second wait. It shows no clock text, Level
		// 0 and a level time of 33:17.
		Do("click PlayButton", "click FreeButton", "wait 2");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(GameMode.FreeMode, GameConstants.CurrentGameMode);
		Assert.Equal("", Text("text_gametime"));
		Assert.Equal("Level 0", Text("LevelNo"));
		Assert.Equal("33:17", Text("LevelTime"));
	}

	[Fact]
	public void MoreAppsAndFeedbackOpenLinksUnlessTheExitPromptIsOpen()
	{
		Start("Main Menu");
		// Links open by writing OpenURL lines to the console.
		Do("click MoreAppsButton", "click FeedbackButton");
		Assert.Contains("OpenURL market://search", Output);
		Assert.Contains("OpenURL mailto:", Output);
		// The second Start replaces the captured output, so the check covers only clicks made
		// while the exit prompt is open, including Play.
		Start("Main Menu");
		Do("key Escape", "click MoreAppsButton", "click FeedbackButton", "click PlayButton");
		Assert.DoesNotContain("OpenURL", Output);
		Assert.False(Shown("ModeSelection"));
	}

	[Fact]
	public void RemoveAdsAndRestoreAreRefusedUnpaid()
	{
		// Start leaves PurchaseHandler.paid false, so both store buttons report refusal and
		// removeads stays 0.
		Start("Main Menu");
		Do("click RemoveAdsButton", "click RestoreButton", "wait 0.1");
		Assert.Contains("removeAds not paid", Output);
		Assert.Contains("nothing to restore", Output);
		Assert.Equal(0, Pref("removeads"));
		Assert.True(Shown("RemoveAdsButton"));
	}

	[Fact]
	public void RemovedAdsHideTheButtonAndTheInterstitials()
	{
		// Seeding removeads before load hides the remove-ads button. No showAd line appears,
		// either on the exit prompt or on the game-over dialog in Game.
		Start("Main Menu", () => PlayerPrefs.SetInt("removeads", 1));
		Do("key Escape");
		Assert.False(Shown("RemoveAdsButton"));
		Assert.True(Shown("ExitDialog"));
		Assert.DoesNotContain("showAd", Output);
		Start("Game", () => { PlayerPrefs.SetInt("removeads", 1); PlayerPrefs.SetInt("level", 1); });
		Do("move Bike0 110 0 10");
		Assert.False(Shown("RemoveAdsButton"));
		Assert.True(Shown("GameOverDialog"));
		Assert.DoesNotContain("showAd", Output);
	}

	[Fact]
	public void EscapeOpensTheExitPromptNoClosesYesQuits()
	{
		// Escape shows the exit prompt together with an interstitial. No closes it, and Yes asks
		// the host to quit.
		Start("Main Menu");
		Do("key Escape");
		Assert.True(Shown("ExitDialog"));
		Assert.Contains("showAd interstitialOnStart", Output);
		Do("click NoButton");
		Assert.False(Shown("ExitDialog"));
		Do("key Escape", "click YesButton");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void BrowsingBikesShowsOneWithSpecsPriceAndLock()
	{
		// Start resets lastLevelIndex to 0, so bike-selection tests seed 1 in the setup action
		// before the scene loads.
		Start("Bike Selection", () => GameConstants.lastLevelIndex = 1);
		// One bike and its specs show at a time. The previous button is hidden on bike 0 and the
		// next button on bike 3, which is locked and priced at 50.
		Assert.True(Shown("Bike0") && Shown("Specs0"));
		Assert.False(Shown("PrevButton") || Shown("LockSprite") || Shown("CarBuyButton"));
		Do("click NextButton");
		Assert.True(Shown("Bike1") && Shown("Specs1") && Shown("PrevButton"));
		Assert.False(Shown("Bike0") || Shown("Specs0") || Shown("LockSprite"));
		Do("click NextButton", "click NextButton");
		Assert.True(Shown("Bike3") && Shown("LockSprite") && Shown("CarBuyButton"));
		Assert.False(Shown("NextButton"));
		Assert.Equal("50", Text("text_price"));
		Do("click PrevButton", "click PrevButton", "click PrevButton");
		Assert.True(Shown("Bike0"));
		Assert.False(Shown("PrevButton"));
	}

	[Fact]
	public void BuyingALockedBikeTakesThePriceOrShowsTheNotice()
	{
		// Buying bike 3 for 50 with 60 cash saves car3 as 1, leaves 10 and shows the price as 0.
		Start("Bike Selection", () => { GameConstants.lastLevelIndex = 1; PlayerPrefs.SetInt("totalcash", 60); });
		Do("click NextButton", "click NextButton", "click NextButton", "click CarBuyButton");
		Assert.Equal(1, Pref("car3"));
		Assert.Equal("10", Text("text_totalcash"));
		Assert.Equal("0", Text("text_price"));
		Assert.False(Shown("LockSprite") || Shown("CarBuyButton"));

		// With 49 cash, one short of the price, nothing is bought or spent and the locked notice
		// appears instead.
		Start("Bike Selection", () => { GameConstants.lastLevelIndex = 1; PlayerPrefs.SetInt("totalcash", 49); });
		Do("click NextButton", "click NextButton", "click NextButton", "click CarBuyButton");
		Assert.Equal(0, Pref("car3"));
		Assert.Equal(49, Pref("totalcash"));
		Assert.True(Shown("LockedDialog"));
		Do("click LockedDialogOkButton");
		Assert.False(Shown("LockedDialog"));
	}

	[Fact]
	public void SelectTakesAnUnlockedBikeToLevelSelectionAndRefusesALockedOne()
	{
		Start("Bike Selection", () => GameConstants.lastLevelIndex = 1);
		// Select on unlocked bike 1 stores the index, shows an interstitial and moves to level
		// selection.
		Do("click NextButton", "click SelectButton");
		Assert.Equal(1, GameConstants.selectedCarIndex);
		Assert.Contains("showAd interstitialOnStart", Output);
		Assert.True(Shown("LevelSelection"));
		Assert.False(Shown("BikeSelection"));

		Start("Bike Selection", () => GameConstants.lastLevelIndex = 1);
		// On locked bike 3, Select opens the locked notice and selectedCarIndex keeps the 0 set by
		// Start.
		Do("click NextButton", "click NextButton", "click NextButton", "click SelectButton");
		Assert.True(Shown("LockedDialog"));
		Assert.True(Shown("BikeSelection"));
		Assert.Equal(0, GameConstants.selectedCarIndex);
	}

	[Fact]
	public void BikeSelectionBackReturnsToTheMainMenu()
	{
		Start("Bike Selection", () => GameConstants.lastLevelIndex = 1);
		Do("click BackButton");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("BikeSelection"));
	}

	[Fact]
	public void UnlockAllGoesToTheStoreAndBackToTheScreenItCameFrom()
	{
		// Unlock All loads the Store scene. Reloading the main menu then reopens the panel the
		// button was pressed on: bike selection first, level selection second.
		Start("Bike Selection", () => GameConstants.lastLevelIndex = 1);
		Do("click UnlockAllButton");
		Assert.Equal("Store", Application.loadedLevelName);
		Do("load Main Menu");
		Assert.True(Shown("BikeSelection"));
		Do("click SelectButton", "click UnlockAllButton");
		Assert.Equal("Store", Application.loadedLevelName);
		Do("load Main Menu");
		Assert.True(Shown("LevelSelection"));
		Assert.False(Shown("MainMenu"));
	}

	[Fact]
	public void StorePurchasesUnlockWhatTheyName()
	{
		Start("Bike Selection", () => GameConstants.lastLevelIndex = 1);
		// Purchases are sent by product id. .unlockall leaves car3 at 0, while .unlockcars unlocks
		// bike 3 and hides Unlock All without setting unlockeverything.
		Do("send BikeSelection StoreSuccessfullPurchaseEventListener .unlockall");
		Assert.Equal(0, Pref("car3"));
		Do("send BikeSelection StoreSuccessfullPurchaseEventListener .unlockcars");
		Assert.Equal(1, Pref("car3"));
		Assert.Equal(1, Pref("unlockcars"));
		Assert.Equal(0, Pref("unlockeverything"));
		Assert.False(Shown("UnlockAllButton"));
		// The level panel ignores .unlockcars. It handles .unlockeverything by setting unlocked,
		// raising unlockedlevels to 15 and removing every lock sprite, so Level 7 can be chosen.
		Do("click SelectButton", "send Levels StoreSuccessfullPurchaseEventListener .unlockcars");
		Assert.Equal(0, Pref("unlocked"));
		Do("send Levels StoreSuccessfullPurchaseEventListener .unlockeverything", "wait 0.1");
		Assert.Equal(1, Pref("unlocked"));
		Assert.Equal(15, Pref("unlockedlevels"));
		Assert.Equal(1, Pref("unlockeverything"));
		Assert.False(Shown("UnlockAllButton") || Shown("UnlockNowButtons"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("LockSprite"));
		Do("click Level7");
		Assert.Equal("Level 7", Text("LevelText"));
	}

	[Fact]
	public void CheckLevelStatusUnlocksEverythingOnReentry()
	{
		Start("Bike Selection", () => GameConstants.lastLevelIndex = 1);
		Do("click SelectButton");
		// Setting unlocked directly and re-entering level selection is expected to remove the
		// locks, so the status is checked on entry and not only on purchase.
		PlayerPrefs.SetInt("unlocked", 1);
		Do("click LevelSelection/BackButton", "click SelectButton", "wait 0.1");
		Assert.False(Shown("UnlockAllButton") || Shown("UnlockNowButtons"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("LockSprite"));
		Do("click Level3");
		Assert.False(Shown("LockedDialog"));
		Assert.Equal("Level 3", Text("LevelText"));
		Start("Main Menu", () => { PlayerPrefs.SetInt("unlocked", 1); PlayerPrefs.SetInt("unlockedlevels", 15); });
		// Walks the full menu path with everything unlocked, swipes the strip and flies to level
		// 9. The test fails if any exception text reached the console.
		Do("click PlayButton", "click CareerButton", "click SelectButton", "drag Level1 -300 0", "click Level9", "click FlyButton");
		Assert.DoesNotContain("Exception", Output);
		Assert.Equal("Level 9", Text("LevelNo"));
	}

	[Fact]
	public void LevelStripOpensSavedLevelsTapsAndSwipes()
	{
		// With lastLevelIndex 2 the level strip is active after load. unlockedlevels 1 leaves
		// levels 1 and 2 open and level 3 locked with its lock and cloned locked background.
		Start("Main Menu", () => { GameConstants.lastLevelIndex = 2; PlayerPrefs.SetInt("unlockedlevels", 1); });
		Assert.False(Shown("Levels/Level1/Lock") || Shown("Levels/Level2/Lock"));
		Assert.True(Shown("Levels/Level3/Lock") && Shown("Levels/Level3/LockedBg(Clone)"));
		// Tapping level 2 swaps in its selected sprite, shows the hover and level image, and sets
		// the zero-based levelNo to 1.
		Do("click Level2");
		Assert.Equal("2D/Level Selection/Levels/2-2", Sprite("Level2"));
		Assert.Equal("Level 2", Text("LevelText"));
		Assert.True(Shown("Hover"));
		Assert.Equal("2D/Level Selection/level images/2", Sprite("LevelIcon"));
		Assert.Equal(1, GameConstants.levelNo);
		Do("click Level3");
		Assert.True(Shown("LockedDialog"));
		Do("click LockedDialogOkButton");
		Assert.False(Shown("LockedDialog"));
		// Drags move the strip within limits: -300 leaves x at -106.25 and resets level 2's
		// sprite, 600 back stops at -100, and -4000 stops at -135.
		Do("drag Level1 -300 0");
		Assert.Equal(-106.25f, GameObject.Find("Levels").transform.position.x, 2);
		Assert.Equal("2D/Level Selection/Levels/2", Sprite("Level2"));
		Do("drag Level4 600 0");
		Assert.Equal(-100f, GameObject.Find("Levels").transform.position.x, 2);
		Do("drag Level1 -4000 0");
		Assert.Equal(-135f, GameObject.Find("Levels").transform.position.x, 2);
	}

	[Fact]
	public void FlyLoadsTheGameAtTheChosenLevel()
	{
		Start("Main Menu", () => { GameConstants.lastLevelIndex = 2; PlayerPrefs.SetInt("unlockedlevels", 1); });
		// Fly saves the chosen level before loading Game, which then shows Level 2.
		Do("click Level2", "click FlyButton");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(2, Pref("level"));
		Assert.Equal("Level 2", Text("LevelNo"));
	}

	[Fact]
	public void LevelSelectionBackReturnsToBikeSelection()
	{
		Start("Main Menu");
		// Back from level selection returns to bike 0 and its specs, even though bike 2 was the
		// one selected.
		Do("click PlayButton", "click CareerButton", "click NextButton", "click NextButton", "click SelectButton", "click LevelSelection/BackButton");
		Assert.True(Shown("BikeSelection") && Shown("Bike0") && Shown("Specs0"));
		Assert.False(Shown("LevelSelection") || Shown("Specs2"));
	}

	[Fact]
	public void ShowcaseBikesTurnAnimateAndSort()
	{
		// The showcase shows the selected bike, and the logo draws at sorting order 5.
		Start("Main Menu", () => GameConstants.selectedCarIndex = 2);
		Assert.True(Shown("ShowBike2"));
		Assert.False(Shown("ShowBike0"));
		Assert.Equal(5, Get<SpriteRenderer>("Logo").sortingOrder);
		Do("click PlayButton", "click CareerButton");
		// On bike selection the bike turns about 25 degrees in one second and its chain animates.
		// After about 13 seconds ChainAnimation is disabled and the material stops changing.
		float turned = GameObject.Find("Bike0").transform.eulerAngles.y;
		Do("wait 1");
		Assert.Equal(turned + 25, GameObject.Find("Bike0").transform.eulerAngles.y, 1);
		Renderer chain = Get<Renderer>("Bike0/Chain");
		string before = chain.material.name;
		Do("wait 0.1");
		Assert.NotEqual(before, chain.material.name);
		Do("wait 12");
		Assert.False(Get<ChainAnimation>("Bike0").enabled);
		before = chain.material.name;
		Do("wait 0.3");
		Assert.Equal(before, chain.material.name);
	}
}
