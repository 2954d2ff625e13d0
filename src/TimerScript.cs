using UnityEngine;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour 
{
	public static TimerScript _instance;
	public	float mf_TimerTime;
	public Text 	TimerText;

	public static int elapsed_time;
	
	private int min;
	private int sec;

	public bool mb_CallLife;
	public bool mb_UpdateTime;
	// Use this for initialization
	void Awake () 
	{
		_instance = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		mb_UpdateTime = true;
	}
	// Update is called once per frame
	void Update () 
	{
		if(mb_UpdateTime)
		{
			// Counts down in scaled time, so a timeScale of zero pauses the timer.
			mf_TimerTime -= Time.deltaTime;
			
			// Rounding up keeps the display from showing 00:00 while time remains, e.g. 64.2
			// seconds shows 01:05.
			min = Mathf.CeilToInt(mf_TimerTime) / 60; //Divide by 60 to get total minutes
			sec = Mathf.CeilToInt(mf_TimerTime) % 60; //Use the euclidean division for the seconds.
			
			//update the label value
			TimerText.text =  min.ToString("00") + ":" + sec.ToString("00");
			
			// Turns red in the last five seconds and stays red; nothing here restores the colour.
			if(mf_TimerTime <= 5)
			{
				TimerText.GetComponent<Text>().color = Color.red;
				TimerText.GetComponent<Outline>().effectColor = Color.white;
			}
			// Clamps at zero and stops updating; mb_CallLife stays set, so a later restart must
			// clear it.
			if(mf_TimerTime <= 0)
			{
				mf_TimerTime = 0;
				Debug.Log("---- Add LIFE Popup");
				if(mb_CallLife)
					return;
				
				mb_CallLife = true;
				mb_UpdateTime = false;
				// Opens the life popup with its bar full and draining.
				UI_Handler._instance.RequesttoEnableUIObject(3);
				UI_Handler._instance.LifePanel.GetComponent<Watcvideosuccess>().ResetVideoObejct();
				UI_Handler._instance.LifePanel.GetComponent<Watcvideosuccess>().enabled = true;
			}
		}	
	}
}
