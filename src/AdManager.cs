/*
 * Fronts ads, the social platform's achievement and leaderboard screens, and the more-games page
 * from one object that lives across scenes: Awake publishes it as instance and keeps it, which is
 * what Scenes.Build checks.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour 
{
	public static AdManager instance;

	public string ms_MoreGamesURL;

	public enum PageType
	{
		Menu,
		PreLF
	}

	void Awake () 
	{
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void RunActions(PageType page, int level, int value)
	{
		Advertisement.Show("video");
	}

	public void ShowAchievements()
	{
		Social.ShowAchievementsUI();
	}

	public void ShowLeaderBoards()
	{
		Social.ShowLeaderboardUI();
	}

	public void ShowMoreGames()
	{
		Application.OpenURL(ms_MoreGamesURL);
	}

	/// <summary>
	/// Calls back true only when the rewarded video was watched to the end.
	/// </summary>
	public void ShowRewardVideoWithCallback(Action<bool> callback)
	{
		ShowOptions options = new ShowOptions();
		// Skipped or failed videos report false.
		options.resultCallback = result => callback(result == ShowResult.Finished);
		Advertisement.Show("rewardedVideo", options);
	}
}
