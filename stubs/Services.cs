// Ad and Facebook stand-ins (the services are not rebuilt): they log what was asked.
using UnityEngine;

public enum ReachedPage { Menu }

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public void SetStatus(ReachedPage page, int level)
	{
		Debug.Log($"AdsManager stand-in: reached {page}, level {level}");
	}
}

public class FacebookHandler
{
	public static readonly FacebookHandler Instance = new FacebookHandler();

	public void Share()
	{
		Debug.Log("FacebookHandler stand-in: Share");
	}
}
