/*
 * Runs the level's state and player sounds. Awake publishes _instance for other scripts; Start
 * silences every sound of the surviving Sound_Manager, then plays the engine loop and background
 * music. Call_VideoSuccessEvent revives the player: it closes the life popup and its bar, restarts
 * the timer from mf_ReviveTime, returns the player to the current save point when fromSavePoint is
 * set, and resumes play and sounds. Each sound call first checks that a Sound_Manager is alive.
 */
using UnityEngine;

public class GameManager : MonoBehaviour 
{
	public static GameManager _instance;

	public enum e_GAMESTATE
	{
		GamePlay,
		Pause
	}
	public e_GAMESTATE m_GameState;

	public GameObject mg_ControlBtns;
	// Seconds on the timer after a revive.
	public float mf_ReviveTime;

	void Awake () 
	{
		_instance = this;
	}

	void Start () 
	{
		if(Sound_Manager._instance)
		{
			Sound_Manager._instance.Stop_AllSounds();
		}
		Start_PlayerSounds();
	}

	public void Stop_PlayerSounds()
	{
		if(Sound_Manager._instance)
		{
			// Stopping covers idle and nitro too, while Start_PlayerSounds restarts only the
			// engine loop and music.
			Sound_Manager._instance.Sound_BikeIdle.GetComponent<AudioSource>().Stop();
			Sound_Manager._instance.Sound_BikeEngineLoop.GetComponent<AudioSource>().Stop();
			Sound_Manager._instance.Sound_Nitro.GetComponent<AudioSource>().Stop();
			Sound_Manager._instance.Sound_PlayBG.GetComponent<AudioSource>().Stop();
		}
	}

	public void Start_PlayerSounds()
	{
		if(Sound_Manager._instance)
		{
			Sound_Manager._instance.Sound_BikeEngineLoop.GetComponent<AudioSource>().Play();
			Sound_Manager._instance.Sound_PlayBG.GetComponent<AudioSource>().Play();
		}
	}

	public void Check_ControlBtns(bool show)
	{
		mg_ControlBtns.SetActive(show);
	}

	/// <summary>
	/// Revives the player: the life popup's Btn_Watch and Btn_CashDeduct, and a finished rewarded video.
	/// </summary>
	public void Call_VideoSuccessEvent()
	{
		UI_Handler._instance.RequesttoDisableUIObject(3);
		UI_Handler._instance.LifePanel.GetComponent<Watcvideosuccess>().enabled = false;

		TimerScript._instance.mf_TimerTime = mf_ReviveTime;
		TimerScript._instance.mb_CallLife = false;
		TimerScript._instance.mb_UpdateTime = true;

		if(PlayerHandler._instance.fromSavePoint)
		{
			PlayerHandler._instance.transform.position = SavePointHandler._instance.mg_CurrentSavepoint.transform.position;
		}
		m_GameState = e_GAMESTATE.GamePlay;
		Start_PlayerSounds();
	}
}
