// Plain stand-ins of the ad service (UnityEngine.Advertisements) and the sign-in service (UnityEngine.Social):
// they show nothing and sign in nowhere, only print what was asked. An ad reports Finished unless a test set
// another result.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static ShowResult testResult = ShowResult.Finished;

		public static void Show(string placementId, ShowOptions options = null)
		{
			Debug.Log("[ads] " + placementId + " shown: " + testResult);
			options?.resultCallback?.Invoke(testResult);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public class Local
	{
		public void ShowAchievementsUI()
		{
			Debug.Log("[sign-in] achievements shown");
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("[sign-in] leaderboards shown");
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static SocialPlatforms.Local Active = new SocialPlatforms.Local();

		public static void ShowAchievementsUI()
		{
			Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI()
		{
			Active.ShowLeaderboardUI();
		}
	}
}
