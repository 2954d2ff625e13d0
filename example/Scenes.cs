/*
 * Creates each scene's objects in code, filling the fields a saved scene would set. Build makes
 * the objects that survive scene loads first when no live AdManager exists, then builds by scene
 * name; an unknown name adds nothing more. Small helpers compose the work: Make places an object,
 * Add and Label put one component on a new object, and Page and Tween build animated pages.
 * Everything is made while Engine.Load has loading on, so no script wakes until the build returns.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects with the values a scene would give them; the engine stand-in wakes them after.
/// </summary>
public static class Scenes
{
	public static void Build(string scene)
	{
		// AdManager sets instance in its own Awake, which runs only after this build, so it is
		// false on the first load and again after Engine.Reset destroys the kept objects.
		if(!AdManager.instance)
		{
			BuildLasting();
		}
		switch(scene)
		{
			case "Menu":
				BuildMenu();
				break;
			case "BikeSelection":
				BuildBikeSelection();
				break;
			case "Loading":
				Add<LoadingManager>("LoadingManager");
				break;
			case "FinalScene":
			case "FinalScene_Night":
				BuildLevel();
				break;
		}
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent ? parent.transform : null;
		// Offsets are local: Make("Credits", settings, 0, -500) sits 500 below the settings page.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// A page: a PageAnimHandler with one element a tween effect; the elements tween in half a second.
	/// </summary>
	static GameObject Page(string name, GameObject parent, params TweenHandler.e_EffectType[] effects)
	{
		GameObject page = Make(name, parent);
		page.AddComponent<PageAnimHandler>();
		for(int i = 0; i < effects.Length; i++)
		{
			// Element names join page, effect and index, so Page("Page1_Settings", canvas, SCALE)
			// adds Page1_Settings_Scale0.
			Tween(page.name + "_" + effects[i] + i, page, effects[i]);
		}
		return page;
	}

	static TweenHandler Tween(string name, GameObject page, TweenHandler.e_EffectType effect, TweenHandler.e_SlideFrom from = TweenHandler.e_SlideFrom.None, bool isText = false)
	{
		// Every tween element starts 100 up inside its page.
		GameObject element = Make(name, page, 0, 100);
		if(isText)
			element.AddComponent<Text>().text = name;
		else
			element.AddComponent<Image>();
		TweenHandler tween = element.AddComponent<TweenHandler>();
		tween.m_EffectType = effect;
		tween.m_SlideFrom = from;
		tween.mb_IsText = isText;
		tween.mf_Time = 0.5f;
		tween.mf_AlphaVal = 1;
		tween.mf_FillVal = 1;
		return tween;
	}

	static UIAnimHandler.UIObject MenuPage(int id, GameObject page)
	{
		return new UIAnimHandler.UIObject { mi_PageID = id, mg_Object = page };
	}

	static UI_Handler.UIObject LevelPage(int id, GameObject page)
	{
		return new UI_Handler.UIObject { mi_PageID = id, mg_Object = page };
	}

	/// <summary>
	/// The objects that outlive scenes: Sound_Manager with its ten sounds, and AdManager.
	/// </summary>
	static void BuildLasting()
	{
		Sound_Manager sounds = Add<Sound_Manager>("Sound_Manager");
		// DeclaredOnly limits this to Sound_Manager's own public fields; each gets a child object
		// named after the field, so adding a field adds a sound.
		foreach(FieldInfo field in typeof(Sound_Manager).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			// The field holds the GameObject, so callers reach the sound with
			// GetComponent<AudioSource>().
			field.SetValue(sounds, Add<AudioSource>(field.Name, sounds.gameObject).gameObject);
		}
		Add<AdManager>("AdManager").ms_MoreGamesURL = "https://example.com/more-games";
	}

	static void BuildMenu()
	{
		const TweenHandler.e_EffectType SLIDE = TweenHandler.e_EffectType.Slide, SCALE = TweenHandler.e_EffectType.Scale;
		GameObject canvas = Make("Canvas");
		GameObject main = Page("Page0_Main", canvas);
		Tween("Btn_Play", main, SLIDE, TweenHandler.e_SlideFrom.Left).gameObject.AddComponent<UIButtonClickAnimation>();
		Tween("Btn_Settings", main, SLIDE, TweenHandler.e_SlideFrom.Right);
		Tween("Title", main, TweenHandler.e_EffectType.AlphaFade, TweenHandler.e_SlideFrom.None, true);
		GameObject settings = Page("Page1_Settings", canvas, SCALE);
		Tween("Background", settings, SLIDE, TweenHandler.e_SlideFrom.Up).mb_isBG = true;
		GameObject store = Page("Page2_Store", canvas, TweenHandler.e_EffectType.AlphaFade);
		Tween("Banner", store, SLIDE, TweenHandler.e_SlideFrom.Down);
		GameObject levels = Page("Page3_LevelSelect", canvas, TweenHandler.e_EffectType.ImageFill);
		GameObject packs = Page("Page4_Packs", canvas, SCALE);
		// The list starts with the page's own components, then its children's, depth first.
		packs.GetComponentsInChildren<TweenHandler>()[0].mb_WithAlphaFade = true;

		UIAnimHandler pages = Add<UIAnimHandler>("UIAnimHandler", canvas);
		// Here each page ID equals its array index.
		pages._UIObject = new[] { MenuPage(0, main), MenuPage(1, settings), MenuPage(2, store), MenuPage(3, levels), MenuPage(4, packs) };

		Sound_Pref soundPref = settings.AddComponent<Sound_Pref>();
		soundPref.Sound_Btn = Add<Image>("Btn_Sound", settings);
		soundPref.music_Btn = Add<Image>("Btn_Music", settings);
		soundPref.Sound_On = new Sprite { name = "SoundOn" };
		soundPref.Sound_Off = new Sprite { name = "SoundOff" };
		soundPref.music_on = new Sprite { name = "MusicOn" };
		soundPref.music_off = new Sprite { name = "MusicOff" };
		soundPref.Text_Status = Label("Text_SoundStatus", settings);
		soundPref.Musicstatus = Label("Text_MusicStatus", settings);
		ContentMover credits = settings.AddComponent<ContentMover>();
		credits.mg_Content = Make("Credits", settings, 0, -500);
		// Disabled before waking, the mover gets Awake when the scene wakes, but neither OnEnable
		// nor Start until it is switched on.
		credits.enabled = false;

		MenuHandler menu = Add<MenuHandler>("MenuHandler");
		menu.Text_TotalCash = Label("Text_TotalCash", main);
		menu.Text_SetTotalCash = Label("Text_SetTotalCash", settings);
		menu.Text_StoreTotalCash = Label("Text_StoreTotalCash", store);
		menu.Text_PacksTotalCash = Label("Text_PacksTotalCash", packs);
		menu.Text_LSTotalCash = Label("Text_LSTotalCash", levels);
		menu.bike = Make("Bike");
		menu.mg_Particle = Make("Particles");
		menu.mg_Particle.SetActive(false);
		menu.mg_SettingsPage = settings;
	}

	static void BuildBikeSelection()
	{
		GameObject garage = Page("GarageUI", null, TweenHandler.e_EffectType.Scale);
		GameObject shop = Page("ShopPage", null, TweenHandler.e_EffectType.Scale);
		BikeSelectionHandler handler = Add<BikeSelectionHandler>("BikeSelectionHandler");
		handler.mg_Cam = Make("Camera");
		handler.mg_UIObj = garage;
		handler.mg_PackObj = shop;
		handler.mi_BikeCost = new[] { 1000, 3000, 5000 };
		handler.mg_Bikes = new GameObject[4];
		handler.mg_BikeSets = new GameObject[4];
		handler.Btn_VidoeUnlock = new GameObject[4];
		// Three labels for four unlock buttons: bike 0 gets none, and bike i's label lands in slot
		// i - 1.
		handler.Text_UpgradeVideoCount = new Text[3];
		handler.mg_ButtonObj = Make("ButtonPanel", garage);
		handler.Btn_Play = Make("Btn_Play", handler.mg_ButtonObj);
		handler.Btn_Buy = Make("Btn_Buy", handler.mg_ButtonObj);
		for(int i = 0; i < 4; i++)
		{
			// Bike sets are roots at y -50, and each bike sits at its set's origin, so every bike
			// shows at (0, -50, 0).
			handler.mg_BikeSets[i] = Make("BikeSet" + i, null, 0, -50);
			handler.mg_Bikes[i] = Make("Bike" + i, handler.mg_BikeSets[i]);
			handler.Btn_VidoeUnlock[i] = Make("Btn_VideoUnlock" + i, handler.mg_ButtonObj);
			if(i > 0)
				handler.Text_UpgradeVideoCount[i - 1] = Label("Text_Watch" + i, handler.Btn_VidoeUnlock[i]);
		}
		handler.mg_CostPanel = Make("CostPanel", garage);
		handler.Text_BikeCoSt = Label("Text_BikeCost", handler.mg_CostPanel, "Cost");
		// This field takes the label's GameObject, not its Text.
		handler.Text_BikePrice = Label("Text_BikePrice", handler.mg_CostPanel).gameObject;
		handler.Btn_Next = Make("Btn_Next", garage);
		handler.Btn_Prev = Make("Btn_Prev", garage);
		handler.Btn_UABikes = Make("Btn_UnlockAllBikes", garage);
		handler.Text_Cash = Label("Text_Cash", garage);
		handler.Text_PacksCash = Label("Text_PacksCash", shop);

		BikeEntry entry = Add<BikeEntry>("BikeEntry");
		entry.mg_BikeParent = Make("GarageBikes");
		entry.mg_Cam = Make("GarageCamera", null, -0.837f, 0.95f, -3.521f);
	}

	static void BuildLevel()
	{
		GameObject canvas = Make("Canvas");
		GameObject lifePopup = Page("Page3_LifePopup", canvas, TweenHandler.e_EffectType.Scale);
		Watcvideosuccess bar = lifePopup.AddComponent<Watcvideosuccess>();
		bar.fillBar = Add<Image>("FillBar", lifePopup);
		// The popup's bar starts off; GameManager and PlayerHandler also switch it off when the
		// popup closes or the level fails.
		bar.enabled = false;
		UI_Handler ui = canvas.AddComponent<UI_Handler>();
		ui.LifePanel = lifePopup;
		// IDs are explicit and 1 is absent; 2 is the page PlayerHandler.Call_LevelFail opens and 3
		// the life popup that GameManager.Call_VideoSuccessEvent closes.
		ui._UIObject = new[] {
			LevelPage(0, Page("Page0_Pause", canvas, TweenHandler.e_EffectType.Scale)),
			LevelPage(2, Page("Page2_LevelFailed", canvas, TweenHandler.e_EffectType.Scale)),
			LevelPage(3, lifePopup),
			LevelPage(4, Page("Page4_Rate", canvas, TweenHandler.e_EffectType.Scale)),
			LevelPage(5, Page("Page5_Feedback", canvas, TweenHandler.e_EffectType.Scale)) };

		TimerScript timer = Add<TimerScript>("Timer", canvas);
		timer.mf_TimerTime = 8;
		timer.TimerText = timer.gameObject.AddComponent<Text>();
		timer.gameObject.AddComponent<Outline>();

		GameManager game = Add<GameManager>("GameManager");
		game.mg_ControlBtns = Make("ControlButtons", canvas);
		// Timer length and revive time are both 8 seconds.
		game.mf_ReviveTime = 8;

		PlayerHandler player = Add<PlayerHandler>("Player");
		// The tag lets Host's enter command find the player, and the Collider is what it passes
		// with OnTriggerEnter.
		player.gameObject.tag = "Player";
		player.gameObject.AddComponent<Collider>();
		Add<SavePointHandler>("SavePointHandler");
		// Save points stand at x 50 and 120, so enter SavePoint1 moves the player to (50, 0, 0).
		Make("SavePoint1", null, 50).AddComponent<SavePointSetter>();
		Make("SavePoint2", null, 120).AddComponent<SavePointSetter>();
		Add<AudioSource>("savePointSound");

		BarrelController barrels = Make("BarrelTrigger", null, 80).AddComponent<BarrelController>();
		barrels.allBarrels = new GameObject[3];
		for(int i = 0; i < 3; i++)
		{
			// Barrels are children at local (i, 5, 0) of a trigger at x 80, so Barrel2 sits at
			// (82, 5, 0).
			Rigidbody barrel = Make("Barrel" + i, barrels.gameObject, i, 5).AddComponent<Rigidbody>();
			barrel.useGravity = false;
			// Kinematic and without gravity, the barrels stay held until code changes these flags.
			barrel.isKinematic = true;
			barrels.allBarrels[i] = barrel.gameObject;
		}
		RotateTexture road = Add<RotateTexture>("Road");
		// A named Material lets Show print the road's texture offset, as it does for any public
		// Material field.
		road._mat = new Material { name = "RoadMaterial" };
		road.xAxis = true;
		road.scrollSpeed = 0.5f;
	}
}
