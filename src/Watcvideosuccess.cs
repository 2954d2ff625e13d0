/*
 * Counts down a revive offer on a fill bar, failing the level when it empties. Update drains the
 * bar while StopCounter is false. Revive stops the count, and a successful rewarded video calls
 * ContinueGame, which refills the bar and disables this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class Watcvideosuccess : MonoBehaviour
{
	float countTimer;
	public Image fillBar;
	public static Watcvideosuccess instance;
	bool isShowing;
	bool StopCounter;
	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1f;
		countTimer = 1f;
		instance = this;
		if (AdManager.instance) 
		{
			AdManager.instance.RunActions (AdManager.PageType.PreLF, PlayerPrefs.GetInt (MyGamePrefs.SelectedLevel),0);
		}
	}

	public void ResetVideoObejct () {
		StopCounter = false;
		fillBar.fillAmount = 1f;
	}

	// Update is called once per frame
	void Update ()
	{
		if (!StopCounter)  {
			// The drain is per frame, not per second, so a full bar empties after 200 frames.
			fillBar.fillAmount -= 0.005f;
			if (fillBar.fillAmount <= 0) {
				UI_Handler._instance.GotoFail();
			}
		}
	}

	public void ContinueGame ()
	{
		GameManager._instance.Call_VideoSuccessEvent();
		countTimer = 1f;
		fillBar.fillAmount = 1f;
		GetComponent<Watcvideosuccess> ().enabled = false;
	}

    public void Revive()
    {
		StopCounter = true;
		AdManager.instance.ShowRewardVideoWithCallback(result =>
		{
			if (result)
			{
                ContinueGame ();
			}            
        });
    }
    

}
