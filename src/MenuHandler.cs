/*
 * Runs the main menu. Start picks bike visibility from static flags set by the previous scene,
 * keeps the screen awake, shows saved cash on every page label, and half a second later opens the
 * stored page and plays menu music. Buttons call OnBtnClick by name, which hides one page and
 * shows another by index through UIAnimHandler.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuHandler : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake so other components can reach the menu; any later MenuHandler overwrites it.
	/// </summary>
	public static MenuHandler _instance;
	
	/// <summary>
	/// Static, so these keep their values across scene loads. Start checks them in order, so
	/// fromlevelfail or frombikesel show the bike even when fromLevelComplete is also set.
	/// </summary>
	public static bool fromLevelComplete;
	public static bool fromlevelfail;
	public static bool frombikesel;
	
	public Text Text_TotalCash;
	[Header ("Setting Page :")]
	public Text Text_SetTotalCash;
	public GameObject bike;

    [Header ("Store Page :")]
	public Text Text_StoreTotalCash;
	[Header ("Packs Page :")]
	public Text Text_PacksTotalCash;
	[Header ("LS Page :")]
	public Text Text_LSTotalCash;

	/// <summary>
	/// Records which page opened page 4 (1 to 4), so Btn_PacksBack can return there through
	/// Check_EnablePage.
	/// </summary>
	public static int si_PackIndex;

	public GameObject mg_SettingsPage;
	public GameObject mg_Particle;
	public Text[] InAppTexts;

	public Image im_GSignStatus;
	public Sprite msprite_Signin;
	public Sprite msprite_Signout;

	public GameObject[] 	Btn_MG;

	// Use this for initialization
	void Awake () 
	{
		_instance = this;
	}
	
	void Start () 
	{
		if(fromLevelComplete)
		{
			bike.SetActive(false);	
		}
		if(fromlevelfail)
		{
			bike.SetActive(true);
		}	
		if(frombikesel)
		{
			bike.SetActive(true);
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The half-second delay lets the other page objects start before Call_Menu asks
		// UIAnimHandler to enable one.
		Invoke ("Call_Menu",0.5f);
		
		// Concatenating with string.Empty turns the int into text; GetInt gives 0 for a key never
		// saved.
		Text_TotalCash.text = string.Empty + PlayerPrefs.GetInt(MyGamePrefs.TotalCash);
		Text_SetTotalCash.text = string.Empty + PlayerPrefs.GetInt(MyGamePrefs.TotalCash);
		Text_StoreTotalCash.text = string.Empty + PlayerPrefs.GetInt(MyGamePrefs.TotalCash);
		Text_PacksTotalCash.text = string.Empty + PlayerPrefs.GetInt(MyGamePrefs.TotalCash);
		Text_LSTotalCash.text = string.Empty + PlayerPrefs.GetInt(MyGamePrefs.TotalCash);
		
		// Unity's bool check is false when no AdManager exists or it has been destroyed.
		if(AdManager.instance)
		{
			AdManager.instance.RunActions(AdManager.PageType.Menu,PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel),0);
		}
	}

	void FirstTimeAuthentication()
	{
		
	}

	void CheckSignInDelay()
	{

	}
	
	void Call_Menu()
	{
		// Opens the page ID stored in MyGamePrefs, so returning to the menu can land on a page
		// other than 0.
		UIAnimHandler._instance.Call_EnablePage(MyGamePrefs.si_CurrentPageID);
		mg_Particle.SetActive(true);
		if(Sound_Manager._instance)
		{
			Sound_Manager._instance.Stop_AllSounds();
			Sound_Manager._instance.Sound_Menu.GetComponent<AudioSource>().Play();
		}
	}
	
	void StartAnim()
	{
		mg_SettingsPage.GetComponent<ContentMover>().enabled = true;
	}

	public void OnBtnClick(string Btn_Name)
	{
		if(Sound_Manager._instance)
		{
			Sound_Manager._instance.Sound_Button.GetComponent<AudioSource>().Play();
		}
		
		// The particle object is hidden on every click, even for a name no case matches.
		mg_Particle.SetActive(false);
		switch (Btn_Name)
		{
			case "Btn_Play":
				UIAnimHandler._instance.Call_DisablePage(0);
				UIAnimHandler._instance.Call_EnablePage(3);
				bike.SetActive(false);
				break;
			case "Btn_Settings":
				UIAnimHandler._instance.Call_DisablePage(0);
				UIAnimHandler._instance.Call_EnablePage(1);
				bike.SetActive(false);
				// Enables the settings page's ContentMover after page 1 has had time to appear; if
				// that component has not run yet, its Start then begins the scroll.
				Invoke ("StartAnim",1.5f);
				break;
			// Pages 1, 0 and 3 are all hidden so page 2 ends up alone whichever of them was
			// showing.
			case "Btn_Store":   //store
				UIAnimHandler._instance.Call_DisablePage(1);
				UIAnimHandler._instance.Call_DisablePage(0);
				UIAnimHandler._instance.Call_DisablePage(3);
				UIAnimHandler._instance.Call_EnablePage(2);
				bike.SetActive(false);
				break;
			case "Btn_Packs": // packs
				si_PackIndex = 1;
				UIAnimHandler._instance.Call_DisablePage(0);
				UIAnimHandler._instance.Call_EnablePage(4);
				break;
			case "Btn_Home":
				UIAnimHandler._instance.Call_DisablePage(1);
				UIAnimHandler._instance.Call_EnablePage(0);
				bike.SetActive(true);
				break;
			case "Btn_PacksSet": //packs
				si_PackIndex = 2;
				UIAnimHandler._instance.Call_DisablePage(1);
				UIAnimHandler._instance.Call_EnablePage(4);
				break;
			case "Btn_StoreBack":
				UIAnimHandler._instance.Call_DisablePage(2);
				UIAnimHandler._instance.Call_EnablePage(0);
				bike.SetActive(true);
				break;
			case "Btn_PacksStore": //packs
				si_PackIndex = 3;
				UIAnimHandler._instance.Call_DisablePage(2);
				UIAnimHandler._instance.Call_EnablePage(4);
				break;
			case "Btn_PacksBack": //packs
				Check_EnablePage();
				break;
			case "Btn_LSBack":   //levelsel
				UIAnimHandler._instance.Call_DisablePage(3);
				UIAnimHandler._instance.Call_EnablePage(0);
				bike.SetActive(true);
				break;
			case "Btn_PacksLS": //packs
				si_PackIndex = 4;
				UIAnimHandler._instance.Call_DisablePage(3);
				UIAnimHandler._instance.Call_EnablePage(4);
				break;

		}
		
	}
	public void ach()
	{
		
		AdManager.instance.ShowAchievements();
	}
	
	public void lead()
	{
		AdManager.instance.ShowLeaderBoards();
	}
	
	public void moregames()
	{
		AdManager.instance.ShowMoreGames();
	}

	/// <summary>
	/// Closes page 4 and reopens the page matching si_PackIndex; any other value, including the
	/// default 0, leaves every page as it is.
	/// </summary>
	private void Check_EnablePage()
	{
		switch (si_PackIndex)
		{
			case 1:
				UIAnimHandler._instance.Call_DisablePage(4);
				UIAnimHandler._instance.Call_EnablePage(0);
				break;
			case 2:
				UIAnimHandler._instance.Call_DisablePage(4);
				UIAnimHandler._instance.Call_EnablePage(1);
				break;
			case 3:
				UIAnimHandler._instance.Call_DisablePage(4);
				UIAnimHandler._instance.Call_EnablePage(2);
				break;
			case 4:
				UIAnimHandler._instance.Call_DisablePage(4);
				UIAnimHandler._instance.Call_EnablePage(3);
				break;
		}
	}


	public void CheckSignInText()
	{

	}
}
