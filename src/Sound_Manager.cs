/*
 * Holds the menu, result, button and bike sound objects, each carrying an AudioSource, and keeps
 * them across scene loads. Other scripts reach it through _instance and call Stop_AllSounds before
 * starting a new track.
 */
using UnityEngine;

public class Sound_Manager : MonoBehaviour 
{
	public static Sound_Manager _instance;

	[Header ("Default Sounds:")]
	public GameObject Sound_Menu;
	public GameObject Sound_LevelSel;
	public GameObject Sound_BikeSel ;
	public GameObject Sound_LeveFail ;  
	public GameObject Sound_Levelcomplete;
	public GameObject Sound_Button;
	
	[Header ("Bike Sounds:")]
	public GameObject Sound_BikeIdle ;
	public GameObject Sound_BikeEngineLoop ;
	public GameObject Sound_Nitro ;
	public GameObject Sound_PlayBG ;

	// Use this for initialization
	void Start () 
	{
		// Set in Start rather than Awake, so _instance stays null until this runs; callers check
		// it before use.
		_instance = this;
		// Passing the component keeps its whole GameObject alive across scene loads.
		DontDestroyOnLoad (this);
	}
	public void Stop_AllSounds()
	{
		Sound_Menu.GetComponent<AudioSource>().Stop();
		Sound_LevelSel.GetComponent<AudioSource>().Stop();
		Sound_BikeSel.GetComponent<AudioSource>().Stop();
		Sound_LeveFail.GetComponent<AudioSource>().Stop();
		Sound_Levelcomplete.GetComponent<AudioSource>().Stop();
		Sound_Button.GetComponent<AudioSource>().Stop();
		
		Sound_BikeIdle.GetComponent<AudioSource>().Stop();
		Sound_BikeEngineLoop.GetComponent<AudioSource>().Stop();
		Sound_Nitro.GetComponent<AudioSource>().Stop();
		Sound_PlayBG.GetComponent<AudioSource>().Stop();
	}

}
