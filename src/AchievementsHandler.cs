/*
 * Records an achievement in PlayerPrefs once the saved count of unlocked levels reaches its
 * threshold; Awake publishes the instance as Instance.
 */
using UnityEngine;

public class AchievementsHandler : MonoBehaviour
{
	public static AchievementsHandler Instance;

	private void Awake()
	{
		Instance = this;
	}

	// Unlocks the achievement once its number of unlocked levels is reached.
	public void CheckForAchievements(eACHIEVEMENT_TAGS tag)
	{
		// Any tag other than Unlock_5Levels needs every level unlocked.
		int levelsNeeded = tag == eACHIEVEMENT_TAGS.Unlock_5Levels ? 5 : GlobalVariables.iTotalLevels;
		string key = "Achievement_" + tag;
		// A key already at 1 is skipped, so each achievement logs once.
		if(PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= levelsNeeded && PlayerPrefs.GetInt(key) == 0)
		{
			PlayerPrefs.SetInt(key, 1);
			Debug.Log("Achievement unlocked: " + tag);
		}
	}
}
