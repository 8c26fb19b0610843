/*
 * Shared static game state: scene, mode and level, PlayerPrefs key names, price texts, and a
 * daily-bonus getter that updates the stored seven-day streak on a day's first read.
 */
using System;
using UnityEngine;

public enum eCURRENTSCENE { MENU }
public enum ePAGESELECTED { Menu, None, Mode, Level, Settings, Store, Shop, Exit, Rate, DailyBonus }
public enum eGAMEPLAY_MODE { LEVEL, FREEMODE }
public enum eACHIEVEMENT_TAGS { Unlock_5Levels, Unlock_AllLevels }

public static class GlobalVariables
{
	public static bool mb_IsIntroScene;
	public static bool mb_TouchEnabled;
	public static eCURRENTSCENE mGameScene;
	public static eGAMEPLAY_MODE mGameMode;
	public static int iCurrentLevel;
	public static int iTotalLevels = 15;
	public static string sSceneToBeLoaded;

	#region PlayerPrefs keys
	public static string sTotalUnlockedLevels = "TotalUnlockedLevels";
	public static string sCoinsAvaliable = "CoinsAvaliable";
	public static string sUnlockAllVehicles = "UnlockAllVehicles";
	public static string _dailyBonusDaysCount = "DailyBonusDaysCount";
	public static string _dailyBonusClaimed = "DailyBonusClaimed";
	public static string _dailyBonusDate = "DailyBonusDate";
	#endregion

	#region In-app price texts
	public static string _sNoAdsString = "$0.99";
	public static string _sAllVehiclesString = "$1.99";
	public static string _sAllLevelsAndVehiclesString = "$2.99";
	#endregion

	// The first look on a new day sets up its bonus: the streak day goes on from yesterday's (1 after 7),
	// or starts again at 1 after a missed day, and the bonus is not claimed yet.
	public static bool isDailyBonusAvaliable
	{
		get
		{
			// Dates are stored and compared as year-month-day text, so only the calendar day
			// counts.
			string today = DateTime.Today.ToString("yyyy-MM-dd");
			string lastBonusDay = PlayerPrefs.GetString(_dailyBonusDate);
			if(lastBonusDay != today)
			{
				// With no stored date yet, as on a first run, this is false and the streak starts
				// at 1.
				bool isInARow = lastBonusDay == DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
				// For example, a stored count of 3 becomes 4, and 7 wraps to 7 % 7 + 1 = 1.
				PlayerPrefs.SetInt(_dailyBonusDaysCount, isInARow ? PlayerPrefs.GetInt(_dailyBonusDaysCount) % 7 + 1 : 1);
				PlayerPrefs.SetInt(_dailyBonusClaimed, 0);
				// Later reads on the same day skip this block, so the count moves once per day.
				PlayerPrefs.SetString(_dailyBonusDate, today);
			}
			return true;
		}
	}
}
