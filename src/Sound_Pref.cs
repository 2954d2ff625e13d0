using UnityEngine;
using UnityEngine.UI;

public class Sound_Pref : MonoBehaviour 
{
	public Image Sound_Btn;
	public Sprite Sound_Off;
	public Sprite Sound_On;
	public Text Text_Status;
	public Text Musicstatus;
	
	public Image music_Btn;
	public Sprite music_off;
	public Sprite music_on;

	/// <summary>
	/// Static so the choice outlives scene reloads; it is not saved between app launches.
	/// </summary>
	public static bool Sound = true;
	public static bool music = true;
	
	void Awake()
	{
	}
	void Start () 
	{
		// Both toggles write the same global AudioListener volume, so audio plays only while both
		// are on.
		if(Sound)
		{
			Sound_Btn.GetComponent<Image>().sprite = Sound_On;
			AudioListener.volume = 1;
			Text_Status.text = "Sound On";
		}
		else
		{
			Sound_Btn.GetComponent<Image>().sprite = Sound_Off;
			AudioListener.volume = 0;
			Text_Status.text = "Sound Off";
		}
		
		// With sound off and music on, the volume stays at the sound result.
		if(music)
		{
			music_Btn.GetComponent<Image>().sprite = music_on;
			AudioListener.volume = Sound ? 1 : 0;
			Musicstatus.text = "Music On";
		}
		else
		{
			music_Btn.GetComponent<Image>().sprite = music_off;
			AudioListener.volume = 0;
			Musicstatus.text = "Music Off";
		}
	}
	
	public void Btn_SoundClick()
	{
		if(Sound_Manager._instance)
		{
			// The click sound plays before the toggle, so turning sound off still plays it once.
			Sound_Manager._instance.Sound_Button.GetComponent<AudioSource>().Play();
		}
		// The current sprite, not the static flag, decides the toggle, so the sprites must be
		// distinct and set in Start.
		if(Sound_Btn.GetComponent<Image>().sprite == Sound_On)
		{
			Debug.Log("----Sound Off");
			AudioListener.volume = 0;
			Sound = false;
			Sound_Btn.GetComponent<Image>().sprite = Sound_Off;
			Text_Status.text = "Sound Off";
		}
		else
		{
			Debug.Log("----Sound On");
			AudioListener.volume = music ? 1 : 0;
			Sound = true;
			Sound_Btn.GetComponent<Image>().sprite = Sound_On;
			Text_Status.text = "Sound On";
		}
	}
	
	public void Btn_MusicClick()
	{
		if(Sound_Manager._instance)
		{
			Sound_Manager._instance.Sound_Button.GetComponent<AudioSource>().Play();
		}
		// Muting music also mutes all audio, since it drives the same AudioListener volume as the
		// sound toggle; turning it back on keeps sound's setting.
		if(music_Btn.GetComponent<Image>().sprite == music_on)
		{
			AudioListener.volume = 0;
			music = false;
			music_Btn.GetComponent<Image>().sprite = music_off;
			Musicstatus.text = "Music Off";
		}
		else
		{
			AudioListener.volume = Sound ? 1 : 0;
			music = true;
			music_Btn.GetComponent<Image>().sprite = music_on;
			Musicstatus.text = "Music On";
		}
	}
}
