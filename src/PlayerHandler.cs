using UnityEngine;

/// <summary>
/// The player's script, on the object tagged Player.
/// </summary>
public class PlayerHandler : MonoBehaviour 
{
	public static PlayerHandler _instance;

	public bool fromSavePoint;

	void Awake () 
	{
		_instance = this;
	}

	public void Call_LevelFail()
	{
		GameManager._instance.Stop_PlayerSounds();
		// The timer and the life popup's bar stop, so the level fails only once.
		TimerScript._instance.mb_UpdateTime = false;
		UI_Handler._instance.LifePanel.GetComponent<Watcvideosuccess>().enabled = false;
		if(Sound_Manager._instance)
		{
			Sound_Manager._instance.Sound_LeveFail.GetComponent<AudioSource>().Play();
		}
		UI_Handler._instance.RequesttoEnableUIObject(2);
	}
}
