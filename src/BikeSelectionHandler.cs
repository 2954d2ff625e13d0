/*
 * Runs a bike-selection screen. Awake seeds and reads the saved bike, level and cash from
 * PlayerPrefs, and Start then places the camera and that bike's set and shows Play or a price.
 * Next and Prev change _iBikeCount and call Activate_NextBike or Activate_PrevBike, which tween
 * the bike sets and set the per-bike flags that Update uses to ease the camera. Every navigation,
 * purchase or finished video ends in Check_BikeDetails, which reads the unlock string and shows
 * either Play or, half a second later, the price and Buy through Set_Bikeproperties. Play saves
 * the bike and loads a day or night scene through the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class BikeSelectionHandler : MonoBehaviour {
	/// <summary>
	/// Set in Awake to the instance that awoke most recently, so other code can reach the screen
	/// without holding a reference.
	/// </summary>
	public static BikeSelectionHandler _instance;
	
	/// <summary>
	/// Its length sets the navigation limits: Next stops at mg_Bikes.Length-1, and the unlock
	/// string is padded to this many characters before it is indexed.
	/// </summary>
	public GameObject[] mg_Bikes;     //--- displayin Bikes;
	/// <summary>
	/// Indexed by bike index. The set for the bike now shown is tweened to its display height, and
	/// the set just left is dropped to y -50.
	/// </summary>
	public GameObject[] mg_BikeSets;  //--- gameobjects where Bikes are Childs of;
	/// <summary>
	/// Indexed by bike index minus one, because bike 0 needs no price. For example, the price of
	/// bike 3 is mi_BikeCost[2].
	/// </summary>
	public int[] mi_BikeCost;         //--- Value at which bike can be unlocked;

	/// <summary>
	/// Indexed by bike index. Set_Bikeproperties shows only the entry for the current bike, and an
	/// owned bike hides all of them.
	/// </summary>
	public GameObject[] Btn_VidoeUnlock;

	[HideInInspector]
	public int mi_SelectedBike=0;     //--- To set the user selected into 'PlayOnActiveBike';
	/// <summary>
	/// Index of the bike now on screen, kept between 0 and mg_Bikes.Length-1 by the Next/Prev
	/// checks. Set_Bikeproperties, Check_Purchase and WatchSuccess all read it rather than taking a
	/// parameter.
	/// </summary>
	private int _iBikeCount;
	/// <summary>
	/// Cash read once in Awake and used only for the first cash text. After a purchase, Update_Cash
	/// reads PlayerPrefs directly instead.
	/// </summary>
	private int _iTotalCash;

	public Text Text_Cash;
	public Text Text_PacksCash;
	public Text Text_BikeCoSt;
	
	public GameObject Btn_Play;
	public GameObject Btn_Buy;
	public GameObject Btn_UABikes;//!<UnlockedAll Bikes
	public GameObject mg_Cam;

	public GameObject mg_UIObj;       //--- Top Most object;
	public GameObject mg_ButtonObj;  //--- Buy, Play & Name Holding GameObject;

	public GameObject mg_CostPanel;  //--- Cost Panel with lock and price

	/// <summary>
	/// Read in Awake. LoadLevel uses it only to choose between the night scene and the day scene.
	/// </summary>
	private int _iSelectedLevel;
	public GameObject Btn_Next;     //--- Assign Btn_Next here
	public GameObject Btn_Prev;     //--- Assign Btn_Prev here
		
	[Header("Packs Details :")]
	public GameObject mg_PackObj;   //--- Packs Page, Storing Packs Panel
	public GameObject[] Btn_MG;     //--- Assign Btn_Pack here
	public GameObject Text_BikePrice;
	public Text[]  InAppTexts;	
	
	/// <summary>
	/// Update tests these flags in order and eases the camera toward the target of the first one
	/// that is true. The Activate_ methods set the flag for the bike they show and clear the flag
	/// of the neighbour just left. Start sets none, so the camera stays where Start put it until
	/// the first Next or Prev.
	/// </summary>
	private bool mb_FirstBike;     //--- Is first bike
	private bool mb_ScndBike;      //--- Is Second Bike
	private bool mb_ThirdBike;     //--- Is Third Bike
	private bool mb_FourthBike;
	private bool mbfifth;
	private bool mbsix;
	private bool mbseven;
	private bool mbeight;
	private bool mbnine;
	private bool mbten;
	private bool mbeleven;
	private bool mb12;
	private bool mb13;
	private bool mb14;
	private bool mb15;
	/// <summary>
	/// PlayerPrefs keys that count the videos still needed to unlock a bike, indexed by bike index
	/// minus one. Only bikes 1 to 3 have a counter, seeded to 3, 5 and 7 by
	/// CheckUpgradeVideoHashKey.
	/// </summary>
	public static string[] videosKey={"VideoForUpgrade1","VideoForUpgrade2","VideoForUpgrade3"};
	/// <summary>
	/// Parallel to videosKey: entry i shows the remaining count stored under videosKey[i].
	/// </summary>
	public Text[] Text_UpgradeVideoCount;

	/// <summary>
	/// Writes first-run defaults and then caches the saved values. Start relies on these fields,
	/// and Unity runs Awake before Start.
	/// </summary>
	void Awake()
	{
		_instance = this;

		// Written only when the key is missing, so a bike chosen in an earlier session is kept.
		if(!PlayerPrefs.HasKey(MyGamePrefs.SelectedBike))
		{   //--- Making sure that the bike must be unlocked by default;

			PlayerPrefs.SetInt(MyGamePrefs.SelectedBike,0);
		}

		if(!PlayerPrefs.HasKey(MyGamePrefs.TotalUnlockedBikes))
		{   //--- Making sure that the bike must be unlocked by default;
			// Each character is one bike's lock flag, and only the first bike starts unlocked. Bikes
			// past the string's end are read as locked.
			PlayerPrefs.SetString(MyGamePrefs.TotalUnlockedBikes,"1000");
		}

		mi_SelectedBike = PlayerPrefs.GetInt(MyGamePrefs.SelectedBike);
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run reads level 0 and zero
		// cash.
		_iSelectedLevel = PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel);
		_iTotalCash     = PlayerPrefs.GetInt(MyGamePrefs.TotalCash);
	}

	// Use this for initialization
	void Start () 
	{
		//-- Hide the Unlock all Bikes Button if all bikes are unlocked
		if(PlayerPrefs.GetString(MyGamePrefs.TotalUnlockedBikes)=="1111")
		{
			Btn_UABikes.SetActive(false);
		}else{
			Btn_UABikes.SetActive(true);
		}

		// The tween-in runs only when the object actually carries a PageAnimHandler.
		if(mg_UIObj.GetComponent<PageAnimHandler>())
		{
			mg_UIObj.GetComponent<PageAnimHandler>().Call_TweenIn();
		}
		//--- We will update the '_iBikeCount' so that we can show later on Selection Page
		//--- Just by checking the Last Selected Bike at selection Page;
		_iBikeCount = mi_SelectedBike;

		//--- Setting Cash Text Here
		Text_Cash.text 	   =  " " + _iTotalCash;
		Text_PacksCash.text=  " " + _iTotalCash;

		//--- We are simply updating the Camera pos , for Next and Prev button
		if(_iBikeCount == 0)      
		{
			mg_Cam.transform.position = new Vector3(-1.3f, 0.785f, -3.521f );
			
			mg_BikeSets[0].transform.position = new Vector3(-0.1142347f, -13.31f, -3.171f );
			
			Btn_Prev.SetActive(false);
		}
		else if(_iBikeCount == 1)      
		{
			mg_Cam.transform.position = new Vector3(3.65f, 8.2f, 0.4f);
			
			mg_BikeSets[1].transform.position = new Vector3(4.81f, -6.51f, 0.5f );
			
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(_iBikeCount == 2)     
		{			
			mg_Cam.transform.position = new Vector3(8.7f, 19.3f, 2.9f );
			
			mg_BikeSets[2].transform.position = new Vector3(9.94f, 4.6f, 3.34f);
			
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}

		else if(_iBikeCount == 3)     
		{
			mg_Cam.transform.position = new Vector3(15.2f, 30.4f, 6.2f);
			
			mg_BikeSets[3].transform.position = new Vector3(16.49f, 2.67f, 7.67f);
			
			Btn_Next.SetActive(true);
			Btn_Prev.SetActive(true);
		}
		else if(_iBikeCount == 4)     
		{
			mg_Cam.transform.position = new Vector3(8.7f, 19.3f, 2.9f );
			
			mg_BikeSets[4].transform.position = new Vector3(9.94f, 4.6f, 3.34f);
			
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(_iBikeCount == 5)     
		{
			mg_Cam.transform.position = new Vector3(8.7f, 19.3f, 2.9f );
			
			mg_BikeSets[5].transform.position = new Vector3(9.94f, 4.6f, 3.34f);
			
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(_iBikeCount == 6)     
		{
			mg_Cam.transform.position = new Vector3(8.7f, 19.3f, 2.9f );
			
			mg_BikeSets[6].transform.position = new Vector3(9.94f, 4.6f, 3.34f);
			
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(_iBikeCount == 7)     
		{
			mg_Cam.transform.position = new Vector3(8.7f, 19.3f, 2.9f );
			
			mg_BikeSets[7].transform.position = new Vector3(9.94f, 4.6f, 3.34f);
			
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(_iBikeCount == 8)     
		{
			mg_Cam.transform.position = new Vector3(8.7f, 19.3f, 2.9f );
			
			mg_BikeSets[8].transform.position = new Vector3(9.94f, 4.6f, 3.34f);
			
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(_iBikeCount == 9)     
		{
			mg_Cam.transform.position = new Vector3(8.7f, 19.3f, 2.9f );
			
			mg_BikeSets[9].transform.position = new Vector3(9.94f, 4.6f, 3.34f);
			
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(_iBikeCount == 10)     
		{
			mg_Cam.transform.position = new Vector3(8.7f, 19.3f, 2.9f );
			
			mg_BikeSets[10].transform.position = new Vector3(9.94f, 4.6f, 3.34f);
			
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(_iBikeCount == 11)     
		{
			mg_Cam.transform.position = new Vector3(8.7f, 19.3f, 2.9f );
			
			mg_BikeSets[11].transform.position = new Vector3(9.94f, 4.6f, 3.34f);
			
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(_iBikeCount == 12)     
		{
			mg_Cam.transform.position = new Vector3(8.7f, 19.3f, 2.9f );
			
			mg_BikeSets[12].transform.position = new Vector3(9.94f, 4.6f, 3.34f);
			
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(_iBikeCount == 13)     
		{
			mg_Cam.transform.position = new Vector3(8.7f, 19.3f, 2.9f );
			
			mg_BikeSets[13].transform.position = new Vector3(9.94f, 4.6f, 3.34f);
			
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(_iBikeCount == 14)     
		{
			mg_Cam.transform.position = new Vector3(8.7f, 19.3f, 2.9f );
			
			mg_BikeSets[14].transform.position = new Vector3(9.94f, 4.6f, 3.34f);
			
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}else if(_iBikeCount == 15)     
		{
			mg_Cam.transform.position = new Vector3(8.7f, 19.3f, 2.9f );
			
			mg_BikeSets[15].transform.position = new Vector3(9.94f, 4.6f, 3.34f);
			
			Btn_Next.SetActive(false);
		}
		
		// Decides between Play and the price for the restored bike. The video counters are seeded
		// before their labels are written.
		Check_BikeDetails(_iBikeCount);
		CheckUpgradeVideoHashKey();
		
		// Invoke finds the method by its name string, so renaming Set_Sounds silently stops the
		// music from starting.
		Invoke ("Set_Sounds",0.5f);
	}
	
	/// <summary>
	/// Stops every sound and starts the selection-screen audio. It does nothing when no
	/// Sound_Manager instance exists.
	/// </summary>
	void Set_Sounds()
	{
		if(Sound_Manager._instance)
		{
			Sound_Manager._instance.Stop_AllSounds();
			
			Sound_Manager._instance.Sound_BikeSel.GetComponent<AudioSource>().Play();
		}
	}

	/// <summary>
	/// Buttons pass their own name. A name that matches no case only plays the click sound.
	/// </summary>
	public void On_BtnClick(string Btn_Name)
	{
		if(Sound_Manager._instance)
		{
			Sound_Manager._instance.Sound_Button.GetComponent<AudioSource>().Play();
		}
		
		switch(Btn_Name)
		{
		case "Btn_Next":
			// At the last bike the index stays the same, but Activate_NextBike still runs for it.
			// Both panels shrink to zero over 0.1 s. The Activate_ methods grow the buttons back
			// after a 0.25 s delay, and Set_Bikeproperties restores the cost panel's scale.
			if(_iBikeCount != mg_Bikes.Length-1)
			{
				_iBikeCount++;
				iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));

				iTween.ScaleTo(mg_CostPanel.gameObject,iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));
			}
			Activate_NextBike(_iBikeCount);
			break;
			
		case "Btn_Prev":
			// At bike 0 the index stays at 0, and Activate_PrevBike(0) re-places bike 0 and hides
			// Prev again.
			if(_iBikeCount != 0)
			{
				_iBikeCount--;
				iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));

				iTween.ScaleTo(mg_CostPanel.gameObject,iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));
			}
			Activate_PrevBike(_iBikeCount);
			break;
			
		case "Btn_Play":
			// The selection is saved only here, or in WatchSuccess, so browsing to a bike does not
			// change which bike is played.
			PlayerPrefs.SetInt(MyGamePrefs.SelectedBike,_iBikeCount);
			LoadLevel();
			break;
			
		case "Btn_Buy":
			Check_Purchase();
			break;
			
		case "Btn_Back":
			// Page id 3 is set before leaving so that the menu reads it. The target scene name is
			// stored in the static LoadingManager.SceneName for the Loading scene.
			MyGamePrefs.si_CurrentPageID = 3;
			Application.LoadLevel("Loading");
			LoadingManager.SceneName = "Menu";
			break;
		}
	}

	/// <summary>
	/// Levels 2, 5, 8, 11, 14, 17 and 20, every third level starting at 2, load the night scene,
	/// and all others load the day scene. For example, level 5 gives FinalScene_Night and level 6
	/// gives FinalScene. Both routes go through the Loading scene.
	/// </summary>
	void LoadLevel()
	{
		if(_iSelectedLevel == 2|| _iSelectedLevel ==5|| _iSelectedLevel == 8|| _iSelectedLevel == 11|| _iSelectedLevel ==14|| _iSelectedLevel ==17|| _iSelectedLevel ==20)
		{
			Application.LoadLevel("Loading");
			LoadingManager.SceneName = "FinalScene_Night";
		}
		else
		{
			Application.LoadLevel("Loading");
			LoadingManager.SceneName = "FinalScene";
		}
	}
	
	/// <summary>
	/// Each frame the camera moves the fraction Time.deltaTime*4.15 of its remaining distance. At
	/// 60 fps that is about 0.069 per frame, so it closes in smoothly without landing exactly on
	/// the target. Flags mbfifth through mb15 all share the third bike's target.
	/// </summary>
	void Update () 
	{
		if(mb_FirstBike) 
		{
			mg_Cam.transform.position = Vector3.Lerp(mg_Cam.transform.position, new Vector3(-1.3f, 0.78f, -3.521f), Time.deltaTime*4.15f);
		}
		else if(mb_ScndBike)
		{
			mg_Cam.transform.position = Vector3.Lerp(mg_Cam.transform.position, new Vector3(3.65f, 8.2f, 0.4f), Time.deltaTime * 4.15f);
		}
		else if(mb_ThirdBike)
		{
			mg_Cam.transform.position = Vector3.Lerp(mg_Cam.transform.position, new Vector3(8.7f , 19.3f, 2.9f), Time.deltaTime * 4.15f);
		}
		else if(mb_FourthBike)
		{
			mg_Cam.transform.position = Vector3.Lerp(mg_Cam.transform.position,new Vector3(15.2f,30.4f,6.2f), Time.deltaTime*4.15f);
		}
		else if(mbfifth)
		{
			mg_Cam.transform.position = Vector3.Lerp(mg_Cam.transform.position, new Vector3(8.7f, 19.3f, 2.9f), Time.deltaTime * 4.15f);
		}
		else if(mbsix)
		{
			mg_Cam.transform.position = Vector3.Lerp(mg_Cam.transform.position, new Vector3(8.7f, 19.3f, 2.9f), Time.deltaTime * 4.15f);
		}
		else if(mbseven)
		{
			mg_Cam.transform.position = Vector3.Lerp(mg_Cam.transform.position, new Vector3(8.7f, 19.3f, 2.9f), Time.deltaTime * 4.15f);
		}
		else if(mbeight)
		{
			mg_Cam.transform.position = Vector3.Lerp(mg_Cam.transform.position, new Vector3(8.7f, 19.3f, 2.9f), Time.deltaTime * 4.15f);
		}
		else if(mbnine)
		{
			mg_Cam.transform.position = Vector3.Lerp(mg_Cam.transform.position, new Vector3(8.7f, 19.3f, 2.9f), Time.deltaTime * 4.15f);
		}
		else if(mbten)
		{
			mg_Cam.transform.position = Vector3.Lerp(mg_Cam.transform.position, new Vector3(8.7f, 19.3f, 2.9f), Time.deltaTime * 4.15f);
		}
		else if(mbeleven)
		{
			mg_Cam.transform.position = Vector3.Lerp(mg_Cam.transform.position, new Vector3(8.7f, 19.3f, 2.9f), Time.deltaTime * 4.15f);
		}
		else if(mb12)
		{
			mg_Cam.transform.position = Vector3.Lerp(mg_Cam.transform.position, new Vector3(8.7f, 19.3f, 2.9f), Time.deltaTime * 4.15f);
		}
		else if(mb13)
		{
			mg_Cam.transform.position = Vector3.Lerp(mg_Cam.transform.position, new Vector3(8.7f, 19.3f, 2.9f), Time.deltaTime * 4.15f);
		}
		else if(mb14)
		{
			mg_Cam.transform.position = Vector3.Lerp(mg_Cam.transform.position, new Vector3(8.7f, 19.3f, 2.9f), Time.deltaTime * 4.15f);
		}
		else if(mb15)
		{
			mg_Cam.transform.position = Vector3.Lerp(mg_Cam.transform.position, new Vector3(8.7f, 19.3f, 2.9f), Time.deltaTime * 4.15f);
		}
	}
	
	/// <summary>
	/// Count is the index just reached. Each branch sets the flag for Count, clears the one for
	/// Count-1, and drops set Count-1 to y -50 over 0.5 s. It raises set Count to its display
	/// height and grows the buttons back after 0.25 s. Count 14 hides Next. Count 15 has no branch
	/// and only reaches Check_BikeDetails.
	/// </summary>
	void Activate_NextBike(int Count)
	{
		if(Count == 0)
		{
			// This branch snaps the camera directly and changes no flag, so Update keeps easing
			// toward whichever flag is already set.
			mg_Cam.transform.position = new Vector3(-1.3f, 0.78f, -3.521f );
			
			Btn_Prev.SetActive(false); 
			Btn_Next.SetActive(true);

			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		}
		else if(Count ==1)
		{
			mb_FirstBike=false;
			mb_ScndBike=true;

			iTween.MoveTo(mg_BikeSets[0].gameObject,iTween.Hash("y", -50f, "delay", 0,"time",0.5, "easetype", iTween.EaseType.linear));

			iTween.MoveTo(mg_BikeSets[1].gameObject,iTween.Hash("y", -6.51f,"time", 0.5f, "easetype", iTween.EaseType.linear));

			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));

			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count ==2)
		{
			mb_ScndBike=false;
			mb_ThirdBike=true;

			iTween.MoveTo(mg_BikeSets[1].gameObject,iTween.Hash("y", -50f, "delay",0,"time",0.5, "easetype", iTween.EaseType.linear));

			iTween.MoveTo(mg_BikeSets[2].gameObject,iTween.Hash("y", 4.6f,"time", 0.5, "easetype", iTween.EaseType.linear));

			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));

			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count ==3)
		{
			mb_FourthBike=true;
			mb_ThirdBike=false;

			iTween.MoveTo(mg_BikeSets[2].gameObject,iTween.Hash("y", -50f, "delay",0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[3].gameObject,iTween.Hash("y", 2.67f,"time", 0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));


			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==4)
		{
			mbfifth = true;
			mb_FourthBike=false;

			iTween.MoveTo(mg_BikeSets[3].gameObject,iTween.Hash("y", -50f, "delay",0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[4].gameObject,iTween.Hash("y", 4.6f,"time", 0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==5)
		{
			mbsix = true;
			mbfifth = false;

			iTween.MoveTo(mg_BikeSets[4].gameObject,iTween.Hash("y", -50f, "delay",0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[5].gameObject,iTween.Hash("y", 4.6f,"time", 0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==6)
		{
			mbseven = true;
			mbsix = false;

			iTween.MoveTo(mg_BikeSets[5].gameObject,iTween.Hash("y", -50f, "delay",0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[6].gameObject,iTween.Hash("y", 4.6f,"time", 0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==7)
		{
			mbeight = true;
			mbseven = false;

			iTween.MoveTo(mg_BikeSets[6].gameObject,iTween.Hash("y", -50f, "delay",0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[7].gameObject,iTween.Hash("y", 4.6f,"time", 0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==8)
		{
			mbnine = true;
			mbeight = false;

			iTween.MoveTo(mg_BikeSets[7].gameObject,iTween.Hash("y", -50f, "delay",0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[8].gameObject,iTween.Hash("y", 4.6f,"time", 0.5 , "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==9)
		{
			mbten = true;
			mbnine = false;

			iTween.MoveTo(mg_BikeSets[8].gameObject,iTween.Hash("y", -50f, "delay",0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[9].gameObject,iTween.Hash("y", 4.6f,"time", 0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==10)
		{
			mbeleven = true;
			mbten = false;

			iTween.MoveTo(mg_BikeSets[9].gameObject,iTween.Hash("y", -50f, "delay",0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[10].gameObject,iTween.Hash("y", 4.6f,"time", 0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==11)
		{
			mb12=true;
			mbeleven = false;

			iTween.MoveTo(mg_BikeSets[10].gameObject,iTween.Hash("y", -50f, "delay",0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[11].gameObject,iTween.Hash("y", 4.6f,"time", 0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==12)
		{
			mb13=true;
			mb12=false;

			iTween.MoveTo(mg_BikeSets[11].gameObject,iTween.Hash("y", -50f, "delay",0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[12].gameObject,iTween.Hash("y", 4.6f,"time", 0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==13)
		{
			mb14=true;
			mb13=false;

			iTween.MoveTo(mg_BikeSets[12].gameObject,iTween.Hash("y", -50f, "delay",0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[13].gameObject,iTween.Hash("y", 4.6f,"time", 0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==14)
		{
			mb15=true;
			mb14=false;

			iTween.MoveTo(mg_BikeSets[13].gameObject,iTween.Hash("y", -50f, "delay",0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[14].gameObject,iTween.Hash("y", 4.6f,"time", 0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));
			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(false);
		}
		
		Check_BikeDetails(Count);
	}
	
	/// <summary>
	/// Count is the index just reached. Each branch sets the flag for Count, clears the one for
	/// Count+1, and raises set Count over 0.1 s. It drops set Count+1 to y -50 over 0.5 s. Count 0
	/// hides Prev.
	/// </summary>
	void Activate_PrevBike(int Count)
	{
		if(Count == 0)
		{
			mb_FirstBike=true;
			mb_ScndBike=false;

			iTween.MoveTo(mg_BikeSets[0].gameObject,iTween.Hash("y", -13.31f, "delay",0,"time",0.1, "easetype", iTween.EaseType.linear));

			iTween.MoveTo(mg_BikeSets[1].gameObject,iTween.Hash("y", -50f,"delay", 0,"time",0.5, "easetype", iTween.EaseType.linear));

			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));

			Btn_Prev.SetActive(false);
			Btn_Next.SetActive(true);
		}
		else if(Count ==1)
		{
			mb_ScndBike=true;
			mb_ThirdBike=false;

			iTween.MoveTo(mg_BikeSets[1].gameObject,iTween.Hash("y", -6.51f, "delay",0,"time",0.1, "easetype", iTween.EaseType.linear));

			iTween.MoveTo(mg_BikeSets[2].gameObject,iTween.Hash("y", -50f,"delay", 0,"time",0.5, "easetype", iTween.EaseType.linear));

			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));

			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count ==2)
		{
			mb_ThirdBike=true;
			mb_FourthBike=false;

			iTween.MoveTo(mg_BikeSets[2].gameObject,iTween.Hash("y", 4.6f, "delay",0,"time",0.1, "easetype", iTween.EaseType.linear));

			iTween.MoveTo(mg_BikeSets[3].gameObject,iTween.Hash("y", -50f,"delay", 0,"time",0.5, "easetype", iTween.EaseType.linear));

			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));

			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==3)
		{
			mb_FourthBike=true;
			mbfifth = false;

			iTween.MoveTo(mg_BikeSets[3].gameObject,iTween.Hash("y", 2.67f, "delay",0,"time",0.1, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[4].gameObject,iTween.Hash("y", -50f,"delay", 0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));

			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==4)
		{
			mbfifth = true;
			mbsix = false;

			iTween.MoveTo(mg_BikeSets[4].gameObject,iTween.Hash("y", 4.6f, "delay",0,"time",0.1, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[5].gameObject,iTween.Hash("y", -50f,"delay", 0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));

			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==5)
		{
			mbsix = true;
			mbseven = false;

			iTween.MoveTo(mg_BikeSets[5].gameObject,iTween.Hash("y", 4.6f, "delay",0,"time",0.1, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[6].gameObject,iTween.Hash("y", -50f,"delay", 0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));

			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==6)
		{
			mbseven = true;
			mbeight = false;

			iTween.MoveTo(mg_BikeSets[6].gameObject,iTween.Hash("y", 4.6f, "delay",0,"time",0.1, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[7].gameObject,iTween.Hash("y", -50f,"delay", 0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));

			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==7)
		{
			mbeight = true;
			mbnine = false;

			iTween.MoveTo(mg_BikeSets[7].gameObject,iTween.Hash("y", 4.6f, "delay",0,"time",0.1, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[8].gameObject,iTween.Hash("y", -50f,"delay", 0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));

			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==8)
		{
			mbnine = true;
			mbten = false;

			iTween.MoveTo(mg_BikeSets[8].gameObject,iTween.Hash("y", 4.6f, "delay",0,"time",0.1, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[9].gameObject,iTween.Hash("y", -50f,"delay", 0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));

			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==9)
		{
			mbten = true;
			mbeleven = false;

			iTween.MoveTo(mg_BikeSets[9].gameObject,iTween.Hash("y", 4.6f, "delay",0,"time",0.1, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[10].gameObject,iTween.Hash("y", -50f,"delay", 0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));

			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==10)
		{
			mbeleven = true;
			mb12 = false;

			iTween.MoveTo(mg_BikeSets[10].gameObject,iTween.Hash("y", 4.6f, "delay",0,"time",0.1, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[11].gameObject,iTween.Hash("y", -50f,"delay", 0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));

			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==11)
		{
			mb12 = true;
			mb13 = false;

			iTween.MoveTo(mg_BikeSets[11].gameObject,iTween.Hash("y", 4.6f, "delay",0,"time",0.1, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[12].gameObject,iTween.Hash("y", -50f,"delay", 0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));

			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==12)
		{
			mb13 = true;
			mb14 = false;

			iTween.MoveTo(mg_BikeSets[12].gameObject,iTween.Hash("y", 4.6f, "delay",0,"time",0.1, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[13].gameObject,iTween.Hash("y", -50f,"delay", 0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));

			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==13)
		{
			mb14 = true;
			mb15 = false;

			iTween.MoveTo(mg_BikeSets[13].gameObject,iTween.Hash("y", 4.6f, "delay",0,"time",0.1, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[14].gameObject,iTween.Hash("y", -50f,"delay", 0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));

			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(true);
		}
		else if(Count==14)
		{
			// Unlike the other branches, this one clears no flag for index 15.
			mb15 = true;

			iTween.MoveTo(mg_BikeSets[14].gameObject,iTween.Hash("y", 4.6f, "delay",0,"time",0.1, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_BikeSets[15].gameObject,iTween.Hash("y", -50f,"delay", 0,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(mg_ButtonObj.gameObject,iTween.Hash("x", 1f, "y", 1f, "delay",0.25,"time", 0.5f, "easetype", iTween.EaseType.linear));

			Btn_Prev.SetActive(true);
			Btn_Next.SetActive(false);
		}
		
		Check_BikeDetails(Count);
	}
	
	/// <summary>
	/// Bikeval must be below mg_Bikes.Length, since the padded array has exactly that many entries
	/// unless the stored string is longer. An owned bike gets Play immediately. A locked bike gets
	/// the price after 0.5 s, and Set_Bikeproperties reads _iBikeCount at that moment, not Bikeval.
	/// </summary>
	void Check_BikeDetails(int Bikeval)
	{
		char[] unlockFlags=PlayerPrefs.GetString(MyGamePrefs.TotalUnlockedBikes).PadRight(mg_Bikes.Length,'0').ToCharArray();
		// The unlock string holds one character per bike, '1' meaning unlocked; it is padded with
		// '0' to one character per bike, so the default "1000" also covers bikes 4 and up.
		if(unlockFlags[Bikeval] == '1')
		{
			// A price still pending from browsing past a locked bike must not replace Play.
			CancelInvoke("Set_Bikeproperties");
			// The shrink tween is started, but SetActive(false) runs in the same call, so the
			// panel disappears at once.
			iTween.ScaleTo(mg_CostPanel.gameObject,iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));

			mg_CostPanel.SetActive(false);
			
			Text_BikeCoSt.enabled = false;
			
			Btn_Play.SetActive(true);
			Btn_Buy.SetActive(false);

			// An owned bike needs no video unlock, so every video button is hidden, not just the
			// current one.
			for(int i=0;i<Btn_VidoeUnlock.Length;i++)
			{
				Btn_VidoeUnlock [i].SetActive (false);
			}
		}
		else
		{
			Invoke ("Set_Bikeproperties",0.5f);
		}
		
		print("Bike Count : "+_iBikeCount);
	}
	
	/// <summary>
	/// Runs through Invoke from Check_BikeDetails only for a locked bike, and swaps Play for Buy.
	/// The price comes from mi_BikeCost[_iBikeCount-1]. For example, _iBikeCount 2 shows
	/// mi_BikeCost[1].
	/// </summary>
	void Set_Bikeproperties()
	{
		Text_BikePrice.GetComponent<Text>().text=""+mi_BikeCost[_iBikeCount-1];
		// All video buttons are hidden first, so only the one for the bike now shown remains.
		for(int i=0;i<Btn_VidoeUnlock.Length;i++)
		{
			Btn_VidoeUnlock [i].SetActive (false);
		}
		Btn_VidoeUnlock [_iBikeCount].SetActive (true);
		// The cost panel that an owned bike or Btn_Next / Btn_Prev hid comes back with the price.
		mg_CostPanel.SetActive(true);
		// Next/Prev tweened this panel's scale to zero, so it is reset here or it would stay
		// invisible while active.
		mg_CostPanel.transform.localScale = Vector3.one;
		Text_BikeCoSt.enabled = true;
		Btn_Play.SetActive(false);
			Btn_Buy.SetActive(true);
	}
	
	/// <summary>
	/// Cash is read fresh from PlayerPrefs, not from _iTotalCash. A price equal to the cash is
	/// accepted. For example, 5000 cash and a 3000 price leave 2000 and set the bike's flag.
	/// Otherwise the packs page opens. A purchase does not save SelectedBike; Play still has to be
	/// pressed.
	/// </summary>
	void Check_Purchase()
	{
		char[] unlockFlags=PlayerPrefs.GetString(MyGamePrefs.TotalUnlockedBikes).PadRight(mg_Bikes.Length,'0').ToCharArray();
		
		if(mi_BikeCost[_iBikeCount-1] <= PlayerPrefs.GetInt(MyGamePrefs.TotalCash))
		{
			print("Can Purhcase");
			print("---- Unlckd Bike:::: "+_iBikeCount);
			unlockFlags[_iBikeCount]='1';
			// The padded array is written back, so after the first purchase the stored string is
			// mg_Bikes.Length characters long.
			PlayerPrefs.SetString(MyGamePrefs.TotalUnlockedBikes,new string(unlockFlags));
			PlayerPrefs.SetInt(MyGamePrefs.TotalCash,PlayerPrefs.GetInt(MyGamePrefs.TotalCash) - mi_BikeCost[_iBikeCount-1]);
			// Re-running Check_BikeDetails now finds the flag set, so Play replaces Buy. The cash
			// texts are refreshed from the new stored total.
			Check_BikeDetails(_iBikeCount);
			Update_Cash();
		}
		else
		{
			//-- Shop Window  opening because enough cash is not available to buy bike
			Btn_PackClick();
		
			print("---- You Don't Have Enough Cash");
		}
	}
	
	/// <summary>
	/// Reads the stored total, so both texts match PlayerPrefs after a deduction.
	/// </summary>
	void Update_Cash()
	{
		Text_Cash.text       = ""+ PlayerPrefs.GetInt(MyGamePrefs.TotalCash);
		Text_PacksCash.text  =""+ PlayerPrefs.GetInt(MyGamePrefs.TotalCash);
	}
	
	// Cash Page Button Functions

	public void Btn_PackClick()
	{
		// Hides the selection UI, buttons, cost panel and every bike set while the packs page
		// tweens in. Btn_BackClick reverses each of these steps.
		mg_UIObj.SetActive(false);
		mg_PackObj.GetComponent<PageAnimHandler>().Call_TweenIn();
		
		mg_ButtonObj.SetActive(false);
		mg_CostPanel.SetActive(false);

		for(int i = 0 ; i < mg_BikeSets.Length ; i++)
		{
			mg_BikeSets[i].SetActive(false);
		}
	}
	
	public void Btn_BackClick()
	{
		mg_PackObj.GetComponent<PageAnimHandler>().Call_TweenOut();
		
		mg_UIObj.SetActive(true);
		mg_UIObj.GetComponent<PageAnimHandler>().Call_TweenIn();
		
		mg_ButtonObj.SetActive(true);
		// The cost panel is reactivated whatever the current bike's lock state. The bike sets come
		// back at the positions their tweens left them.
		mg_CostPanel.SetActive(true);
		
		for(int i = 0 ; i < mg_BikeSets.Length ; i++)
		{
			mg_BikeSets[i].SetActive(true);
		}
	}


	/// <summary>
	/// Each counter is seeded only when its key is missing, so videos already watched keep counting
	/// down across sessions. The labels are written afterwards.
	/// </summary>
	void CheckUpgradeVideoHashKey()
	{
		if(!PlayerPrefs.HasKey(videosKey[0]))
		{
			PlayerPrefs.SetInt(videosKey[0],3);
		}
		if(!PlayerPrefs.HasKey(videosKey[1]))
		{
			PlayerPrefs.SetInt(videosKey[1],5);
		}
		if(!PlayerPrefs.HasKey(videosKey[2]))
		{
			PlayerPrefs.SetInt(videosKey[2],7);
		}

		SetVideoCount ();
	}

	void SetVideoCount(){
		// A label is rewritten only while its count is above zero. At zero it keeps its last text.
		if (PlayerPrefs.GetInt (videosKey [0]) > 0) {
			Text_UpgradeVideoCount[0].text = "Watch "+PlayerPrefs.GetInt (videosKey [0]);
		}
		if (PlayerPrefs.GetInt (videosKey [1]) > 0) {
			Text_UpgradeVideoCount[1].text = "Watch "+PlayerPrefs.GetInt (videosKey [1]);
		}
		if (PlayerPrefs.GetInt (videosKey [2]) > 0) {
			Text_UpgradeVideoCount[2].text = "Watch "+PlayerPrefs.GetInt (videosKey [2]);
		}
	}


	/// <summary>
	/// Uses the current bike's counter at videosKey[_iBikeCount-1], defaulting to 5 if missing, and
	/// stores it one lower. For example, bike 2 starts at 5 and unlocks on the fifth call. When the
	/// count reaches zero or below, the bike is unlocked and also saved as the selected bike.
	/// </summary>
	public void WatchSuccess(){
		int watchVideos= PlayerPrefs.GetInt (videosKey [_iBikeCount-1], 5);
		watchVideos--;
		PlayerPrefs.SetInt (videosKey [_iBikeCount - 1], watchVideos);
		SetVideoCount ();
		// The second argument of GetInt is only a fallback; the key was just written, so the
		// stored count is logged.
		Debug.Log ("Videos To watch:: " + PlayerPrefs.GetInt (videosKey [_iBikeCount - 1], 5));
		if(PlayerPrefs.GetInt (videosKey [_iBikeCount - 1])<= 0)
		{
			char[] unlockFlags=PlayerPrefs.GetString(MyGamePrefs.TotalUnlockedBikes).PadRight(mg_Bikes.Length,'0').ToCharArray();
			unlockFlags[_iBikeCount]='1';
			PlayerPrefs.SetString(MyGamePrefs.TotalUnlockedBikes,new string(unlockFlags));

			// Unlike a cash purchase, unlocking through videos also saves this bike as the one to
			// play.
			PlayerPrefs.SetInt(MyGamePrefs.SelectedBike,_iBikeCount);
			Check_BikeDetails(_iBikeCount);
		}
	}
}
