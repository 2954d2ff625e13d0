using UnityEngine;

/// <summary>
/// The PlayerPrefs key names the game saves under, and the menu page to open next.
/// </summary>
public class MyGamePrefs
{
	public const string TotalCash = "TotalCash";
	public const string SelectedLevel = "SelectedLevel";
	public const string SelectedBike = "SelectedBike";
	public const string TotalUnlockedBikes = "TotalUnlockedBikes";
	public const string InputMode = "InputMode";

	// Page IDs: 0 main, 3 level select.
	public static int si_CurrentPageID;
}
