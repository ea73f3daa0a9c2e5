/*
 * Holds game-wide state in static fields that survive scene reloads: run flags, cash, level
 * number, game mode and purchase checks read from PlayerPrefs. Reset clears the per-run flags and
 * totalCash and restores normal time.
 */
using UnityEngine;

public static class GameConstants 
{
	public static int firevalue;
	public static int pentagonvalue;
	public static int squarevalue;
	public static int circlevalue;
	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool isMissionFailed;
	public static bool isMissionCompleted;
	public static bool isCrashed;
	public static bool isShowingObjective;
	public static bool isAdsEnabled=true;
	
	public static int totalCash;
	public static int gamePlayCount;
	public static int mm;
	public static int ss=20;
	public static int levelNo;
	public static int selectedCarIndex;
	public static int lastLevelIndex;
	
	public static int totalLevels=15;
	public static bool purchasingWeapon;

	public static GameMode CurrentGameMode=GameMode.CareerMode;
	
	public static bool isRestoreButtonDisabled()
	{
		// && binds tighter than ||, so this is true when removeads, unlocked and unlockcars are
		// all 1, or when unlockeverything alone is 1.
		return PlayerPrefs.GetInt("removeads")==1 && PlayerPrefs.GetInt("unlocked")==1 &&
			PlayerPrefs.GetInt("unlockcars",0)==1 || PlayerPrefs.GetInt("unlockeverything",0)==1;
	}
	
	
	public static void DisableAds()
	{
		PlayerPrefs.SetInt("removeads",1);
		PlayerPrefs.Save();
		
		// Persists the removal first, then clears the in-memory flag.
		isAdsEnabled=false;
	}
	
	public static int adMobInterstitialCount=2;
	
	
	public static void Reset()
	{
		isGameOver=false;
		isCrashed=false;
		isGamePaused=false;
		isMissionFailed=false;
		isMissionCompleted=false;
		totalCash=0;
		
		
		Time.timeScale=1;
	}
}
