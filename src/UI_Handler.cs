/*
 * Runs the in-game HUD by routing named button clicks to game state, input mode, cash spending,
 * scene loads and page tweens. Pages are _UIObject entries found by page ID and animated through
 * their PageAnimHandler. From the calls here, page 0 is pause, 3 is hidden on fail, 4 is rate and
 * 5 is feedback. Cash is cached from PlayerPrefs in Start and written back after each purchase.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UI_Handler : MonoBehaviour 
{	
	public static UI_Handler _instance;

	[HideInInspector]
	public int currentPage;
	[HideInInspector]
	public int previousPage;

	public UIObject[] _UIObject;

	[HideInInspector]
	public int mi_TotalCash;

	public GameObject LifePanel;

	void Awake()
	{
		_instance = this;
		MenuHandler.fromlevelfail = true;
	}


	public void GotoFail()
	{
		RequesttoDisableUIObject(3);
		PlayerHandler._instance.Call_LevelFail ();
	}

	void Start()
	{
		mi_TotalCash = PlayerPrefs.GetInt (MyGamePrefs.TotalCash);

		// Input mode 1 is tilt, so the control buttons are hidden; any other value, including an
		// unset key read as 0, shows them.
		if (PlayerPrefs.GetInt (MyGamePrefs.InputMode) == 1) 
		{
			GameManager._instance.Check_ControlBtns(false);
		}
		else 
		{
			GameManager._instance.Check_ControlBtns(true);
		}
	}

	public void OnBtnClick(string Btn_Name)
	{
		switch (Btn_Name) 
		{
			case "Btn_Pause":
				GameManager._instance.m_GameState = GameManager.e_GAMESTATE.Pause;
				GameManager._instance.Stop_PlayerSounds();
				RequesttoEnableUIObject(0);				
				// Invoke counts scaled time, so the pause page has one second to tween in before
				// time freezes.
				Invoke("StopTime", 1f);
		break;
		case "Btn_Resume":
				GameManager._instance.m_GameState = GameManager.e_GAMESTATE.GamePlay;
				GameManager._instance.Start_PlayerSounds();
				// A resume within the pause's first second drops the freeze still pending.
				CancelInvoke("StopTime");
				Time.timeScale = 1f;
				RequesttoDisableUIObject(0);
		break;
		case "Btn_Retry":
				Time.timeScale = 1f;
				GameManager._instance.m_GameState = GameManager.e_GAMESTATE.GamePlay;
				Application.LoadLevel ("BikeSelection");
		break;
		case "Btn_Tilt":
				Debug.Log ("---- Btn_Tilt");
				GameManager._instance.m_GameState = GameManager.e_GAMESTATE.GamePlay;
				PlayerPrefs.SetInt (MyGamePrefs.InputMode,  1);
				GameManager._instance.Check_ControlBtns(false);
		break;
		case "Btn_CntrolBtn":
				Debug.Log ("---- Btn_CntrolBtn");
				GameManager._instance.m_GameState = GameManager.e_GAMESTATE.GamePlay;
				PlayerPrefs.SetInt (MyGamePrefs.InputMode,  2);
				GameManager._instance.Check_ControlBtns(true);
		break;
		case "Btn_Cancel":
				Debug.Log ("----Btn_Cancel");
				RequesttoDisableUIObject(3);
				PlayerHandler._instance.Call_LevelFail ();
		break;
		case "Btn_Watch":
				Debug.Log ("----Btn_Watch");
				GameManager._instance.Call_VideoSuccessEvent ();
		break;
		case "Btn_CashDeduct":
				Debug.Log ("----Btn_CashDeduct");

				// A revive costs 500: with 1200 cash the balance becomes 700 and is saved at once,
				// while 499 or less only logs.
				if (mi_TotalCash >= 500)
				{
					mi_TotalCash -= 500;

					PlayerPrefs.SetInt (MyGamePrefs.TotalCash, mi_TotalCash);

					GameManager._instance.Call_VideoSuccessEvent ();
				}
				else 
				{
					Debug.Log ("---- Sorry,, You Dont Have Enough Cash");
				}

		break;
		case "Btn_Menu":
				Time.timeScale = 1f;
				
				// Resetting the stored page ID makes the menu's UIAnimHandler open page 0.
				MyGamePrefs.si_CurrentPageID = 0;
				Application.LoadLevel("Loading");
				LoadingManager.SceneName = "Menu";
		break;
		case "Btn_RateYes":
		break;
		case "Btn_RateNo":
				RequesttoDisableUIObject(4);
				RequesttoEnableUIObject(5);
				Debug.Log ("---- No Rate:::: Show Feedback>>>");
		break;
		case "Btn_RateCancel":
		break;
		}
	}

	void StopTime()
	{
		Time.timeScale = 0;
	}

	/// <summary>
	/// Tweens in every entry whose ID matches, so several objects can share one page; entries
	/// without a PageAnimHandler are skipped.
	/// </summary>
	public void RequesttoEnableUIObject(int PageID) 
	{
		// currentPage tracks the last requested ID, whether that page was shown or hidden.
		previousPage = currentPage;
		currentPage = PageID;

		foreach (UIObject _uiObjects in _UIObject) 
		{
			if(_uiObjects.mi_PageID == currentPage)			
			{
				if(_uiObjects.mg_Object.GetComponent<PageAnimHandler>())
				{
					_uiObjects.mg_Object.GetComponent<PageAnimHandler>().Call_TweenIn();
				}
			}
		}
	}

	/// <summary>
	/// Mirrors RequesttoEnableUIObject but calls Call_TweenOut on the matching entries.
	/// </summary>
	public void RequesttoDisableUIObject(int PageID) 
	{
		previousPage = currentPage;
		currentPage = PageID;

		foreach (UIObject _uiObjects in _UIObject) 
		{			
			if(_uiObjects.mi_PageID == currentPage)	
			{				
				if(_uiObjects.mg_Object.GetComponent<PageAnimHandler>())
				{
					_uiObjects.mg_Object.GetComponent<PageAnimHandler>().Call_TweenOut();
				}
			}
		}
	}

	public void Call_Rate()
	{
		RequesttoEnableUIObject(4);
	}


	[Serializable]
	public class UIObject
	{
		public int mi_PageID;
		public GameObject mg_Object;
	}
}
