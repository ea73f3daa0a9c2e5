/*
 * Covers pieces used by both the menus and the game: remove-ads and restore rules,
 * GameConstants.Reset, DialogButton input and scaling, Utils and MissionLevels. Restore loads the
 * main menu and hooks the restore button's two events into one shared string. The button tests
 * read that string to see which events fired and in what order.
 */
using UnityEngine;
using Xunit;
using static Play;

public class SharedTests
{
	[Fact]
	public void PaidRemoveAdsDisablesTheAds()
	{
		Start("Main Menu");
		// paid is set after Start, which resets it to false, so the click takes the paid path.
		PurchaseHandler.paid = true;
		Do("click RemoveAdsButton");
		Assert.Equal(1, Pref("removeads"));
		Assert.False(GameConstants.isAdsEnabled);
		Assert.False(Shown("RemoveAdsButton"));
	}

	[Fact]
	public void RestoreIsDisabledOnceEverythingIsBought()
	{
		// No scene is loaded, so preferences are cleared by hand. removeads and unlocked alone
		// keep restore enabled. Adding unlockcars disables it, and unlockeverything alone disables
		// it too.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("removeads", 1);
		PlayerPrefs.SetInt("unlocked", 1);
		Assert.False(GameConstants.isRestoreButtonDisabled());
		PlayerPrefs.SetInt("unlockcars", 1);
		Assert.True(GameConstants.isRestoreButtonDisabled());
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("unlockeverything", 1);
		Assert.True(GameConstants.isRestoreButtonDisabled());
	}

	[Fact]
	public void ResetClearsTheRoundAndRestartsTime()
	{
		// Reset clears every round flag and the cash, and sets timeScale back to 1 even after a
		// pause left it at 0.
		GameConstants.isGameOver = GameConstants.isCrashed = GameConstants.isGamePaused = true;
		GameConstants.isMissionFailed = GameConstants.isMissionCompleted = true;
		GameConstants.totalCash = 80;
		Time.timeScale = 0;
		GameConstants.Reset();
		Assert.False(GameConstants.isGameOver || GameConstants.isCrashed || GameConstants.isGamePaused);
		Assert.False(GameConstants.isMissionFailed || GameConstants.isMissionCompleted);
		Assert.Equal(0, GameConstants.totalCash);
		Assert.Equal(1, Time.timeScale);
	}

	/// <summary>
	/// Shared between Restore and the button tests, and emptied on each Restore call.
	/// </summary>
	static string events;

	static DialogButton Restore()
	{
		Start("Main Menu");
		DialogButton button = Get<DialogButton>("RestoreButton");
		events = "";
		button.TouchBegin_Click_Event += g => events += "begin ";
		button.TouchDown_Click_Event += g => events += "down";
		return button;
	}

	[Fact]
	public void ButtonRaisesBeginAndDownAndShowsThePressedTexture()
	{
		Restore();
		// Pressing raises only begin and shows the pressed sprite. Releasing over the button
		// raises down and restores the normal sprite.
		Vector3 p = Get<Camera>("HUDCamera").WorldToScreenPoint(GameObject.Find("RestoreButton").transform.position);
		Host.SetPointer(p, true);
		Host.Frames(1);
		Assert.Equal("begin ", events);
		Assert.Equal("RestoreButton pressed", Sprite("RestoreButton"));
		Host.SetPointer(p, false);
		Host.Frames(1);
		Assert.Equal("begin down", events);
		Assert.Equal("RestoreButton", Sprite("RestoreButton"));
	}

	[Fact]
	public void ButtonTakesTouchesOnAndroidOnly()
	{
		Restore();
		// On Android the click command raises both events. Back on LinuxPlayer after a fresh
		// Restore, a raw touch raises nothing.
		Application.platform = RuntimePlatform.Android;
		Do("click RestoreButton");
		Assert.Equal("begin down", events);
		Restore();
		Vector3 p = Get<Camera>("HUDCamera").WorldToScreenPoint(GameObject.Find("RestoreButton").transform.position);
		Host.SetTouches(new Touch { position = p, phase = TouchPhase.Began });
		Host.Frames(1);
		Assert.Equal("", events);
	}

	[Fact]
	public void InactiveButtonIgnoresAndDisabledButtonOnlyClicks()
	{
		DialogButton button = Restore();
		// An inactive button ignores clicks. A disabled one still raises down but not begin, and
		// keeps the normal sprite.
		button.SetActive(false);
		Do("click RestoreButton");
		Assert.Equal("", events);
		button.SetActive(true);
		button.SetDisable(true);
		Do("click RestoreButton");
		Assert.Equal("down", events);
		Assert.Equal("RestoreButton", Sprite("RestoreButton"));
	}

	[Fact]
	public void MultiresolutionScalesFromTheDefaultScreen()
	{
		DialogButton button = Restore();
		// With DefaultScreenWidth 400 the test expects x scale 2, y scale 1 and x position 12.
		// With aspect kept, the scales become 4 and 2.
		button.DefaultScreenWidth = 400;
		button.makeMultiresolution(true, true);
		Assert.Equal(2, button.transform.localScale.x, 3);
		Assert.Equal(1, button.transform.localScale.y, 3);
		Assert.Equal(12, button.transform.localPosition.x, 3);
		button.maintainAspectRation = true;
		button.makeMultiresolution(true, false);
		Assert.Equal(4, button.transform.localScale.x, 3);
		Assert.Equal(2, button.transform.localScale.y, 3);
	}

	[Fact]
	public void UtilsScaleToTheScreenAndReadTheBackKey()
	{
		// getX and getY return 400 and 120 unchanged here. The back key reads true only in the
		// frame it goes down.
		Assert.Equal(400, Utils.getX(400));
		Assert.Equal(120, Utils.getY(120));
		Host.SetKey(KeyCode.Escape, true);
		Assert.True(new Utils().isBackKeyPressed());
		Host.Frames(1);
		Assert.False(new Utils().isBackKeyPressed());
		Host.SetKey(KeyCode.Escape, false);
		Host.Frames(1);
	}

	[Fact]
	public void MissionLevelsGiveTheirValuesOrMinusOne()
	{
		// A new MissionLevels returns -1 for index 0 before levelValues is set, and returns the
		// array entry once it is.
		MissionLevels mission = new MissionLevels();
		Assert.Equal(-1, mission.GetLevelValue(0));
		mission.levelValues = new[] { 1, 5 };
		Assert.Equal(5, mission.GetLevelValue(1));
	}
}
