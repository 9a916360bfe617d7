using UnityEngine;

/// <summary>
///
///	This is a helper class. We keep all the stuff here which is being shared in all the classes 
///
/// </summary>
///
public static class GameConstants {

	public static bool  isAdsEnabled = true;
	public static GameMode  CurrentGameMode = GameMode.CareerMode;
	public static  string  remove_Ads_Preference_Tag;
	public static  int  gamePlayCount = 0;
	public static bool isFirstTimeRun = true;

	public static bool  isGameOver;
	public static bool  isGamePaused;
	public static bool  isMissionFailed;
	public static bool  isCrashed;

	public static bool  isShowingObjective;

	public static int  totalCoins = 0;
	public static int ss = 20,mm;
	public static int  totalLevels = 12;
	public static int  totalCash;
	public static int levelNo;
	public static bool  purchasingWeapon;


	public static bool isRestoreButtonDisabled()
	{
		// Missing keys read as 0, so the button stays enabled until both flags have been stored as
		// 1.
		return PlayerPrefs.GetInt ("removeads") == 1 && PlayerPrefs.GetInt ("unlocked") == 1;
	}

	public static void DisableAds()
	{
		
		PlayerPrefs.SetInt ("removeads", 1);
		// Writes the flag to disk now, so the purchase survives the app being killed before a
		// normal quit.
		PlayerPrefs.Save ();
		isAdsEnabled = false;
	}
		


	// Reset is the method to reset the game play states
	public static void Reset(){
		isGameOver = false;
		isCrashed = false;
		isGamePaused = false;
		isMissionFailed = false;
		totalCoins = 0;
	}
}
