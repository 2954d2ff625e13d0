/*
 * Runs the game's scenes end to end: each test loads a scene with Engine.Load, passes script lines
 * to Host.Do one at a time, then asserts on components, saved PlayerPrefs and the console text
 * captured in log. The constructor resets shared static state before every test (engine, prefs,
 * page id, sound flags, ad result) and points Engine.SceneBuilder at Scenes.Build, which one test
 * replaces to widen the garage. Because that state and Console are process-wide, the assembly
 * attribute turns off parallel runs. Shown, MenuPage and LevelPage read the pages the UI handlers
 * hold, so assertions can check whether a page has tweened in or out.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of shared/JOBS.md, then the rules they rest on; each loads the example's scenes and types its lines.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Receives everything written to Console once the constructor redirects it. It only grows
	/// during a test, so Contains, DoesNotContain and LastLine see every earlier line, including
	/// the ad, sign-in, browser and "Bike Count" output.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every one; the statics set
	/// here would otherwise carry over from a test that changed them, for example the Skipped ad
	/// result or page id 3.
	/// </summary>
	public JobTests()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		// Restored on every run because AGarageOfSixBikesShowsEachBikePastTheFourth swaps in a
		// builder that also edits the garage.
		Engine.SceneBuilder = Scenes.Build;
		MyGamePrefs.si_CurrentPageID = 0;
		Sound_Pref.Sound = Sound_Pref.music = true;
		MenuHandler.fromlevelfail = false;
		Advertisement.testResult = ShowResult.Finished;
		// Console is process-wide, which is one more reason the tests must not run in parallel.
		Console.SetOut(log);
	}

	/// <summary>
	/// The scene is loaded before any line runs, so clicks and waits act on the freshly built
	/// scene.
	/// </summary>
	static void Open(string scene, params string[] lines)
	{
		Engine.Load(scene);
		Do(lines);
	}

	static void Do(params string[] lines)
	{
		foreach(string line in lines)
			Host.Do(line);
	}

	/// <summary>
	/// Takes the most recent console line that starts with start, trimmed so a trailing carriage
	/// return cannot break equality. Last throws when no such line was printed, and that fails the
	/// test.
	/// </summary>
	string LastLine(string start)
	{
		return log.ToString().Split('\n').Last(l => l.StartsWith(start)).Trim();
	}

	/// <summary>
	/// Tests use this only where the loaded scene holds a single component of type T, so the one
	/// found is the one meant.
	/// </summary>
	static T Get<T>() where T : Component
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	/// <summary>
	/// Reads Sound_Manager._instance, so it needs a loaded scene that has a sound manager. The
	/// selector picks one sound object, and the check is on that object's AudioSource.
	/// </summary>
	static bool Playing(Func<Sound_Manager, GameObject> sound)
	{
		return sound(Sound_Manager._instance).GetComponent<AudioSource>().isPlaying;
	}

	/// <summary>
	/// Menu pages are indexed by position in _UIObject, while LevelPage below matches mi_PageID, so
	/// an id means different things in the two scenes.
	/// </summary>
	static GameObject MenuPage(int id)
	{
		return UIAnimHandler._instance._UIObject[id].mg_Object;
	}

	static GameObject LevelPage(int id)
	{
		return UI_Handler._instance._UIObject.First(o => o.mi_PageID == id).mg_Object;
	}

	/// <summary>
	/// True when every tweened element of the page stands where its tween-in puts it.
	/// </summary>
	static bool Shown(GameObject page)
	{
		// Slide compares x and y with mf_XVal and mf_YVal, Scale compares x with 1, ImageFill
		// compares fillAmount with 1, and anything else compares the Text or Image alpha with 1.
		// The comparisons are exact, which works because a finished linear tween writes its end
		// value. A page with no TweenHandler counts as shown, since All is true on an empty set.
		return page.GetComponentsInChildren<TweenHandler>().All(t =>
			t.m_EffectType == TweenHandler.e_EffectType.Slide ? t.transform.localPosition.x == t.mf_XVal && t.transform.localPosition.y == t.mf_YVal
			: t.m_EffectType == TweenHandler.e_EffectType.Scale ? t.transform.localScale.x == 1
			: t.m_EffectType == TweenHandler.e_EffectType.ImageFill ? t.GetComponent<Image>().fillAmount == 1
			: (t.mb_IsText ? t.GetComponent<Text>().color.a : t.GetComponent<Image>().color.a) == 1);
	}

	// Menu scene

	[Fact]
	public void MenuOpensOnTheSavedPageWithTheSavedCoins()
	{
		// The 750 saved coins must appear on all five coin labels. Page 2 is preset through the
		// static si_CurrentPageID, which the constructor otherwise resets to 0.
		PlayerPrefs.SetInt(MyGamePrefs.TotalCash, 750);
		MyGamePrefs.si_CurrentPageID = 2;
		Open("Menu", "wait 0.1");
		// PlayBG is started by hand, so the later false check shows that something in the next
		// second stops it, not merely that it never played.
		Sound_Manager._instance.Sound_PlayBG.GetComponent<AudioSource>().Play();
		Do("wait 1");
		MenuHandler menu = Get<MenuHandler>();
		Assert.All(new[] { menu.Text_TotalCash, menu.Text_SetTotalCash, menu.Text_StoreTotalCash, menu.Text_PacksTotalCash, menu.Text_LSTotalCash }, t => Assert.Equal("750", t.text));
		Assert.True(Shown(MenuPage(2)));
		Assert.False(Shown(MenuPage(0)));
		Assert.True(Playing(s => s.Sound_Menu));
		Assert.False(Playing(s => s.Sound_PlayBG));
		// Advertisement.Show prints its placement id, so this line proves a "video" placement was
		// shown on opening.
		Assert.Contains("[ads] video shown", log.ToString());
	}

	[Fact]
	public void MenuButtonsSwapPagesPlayTheClickAndHideTheParticles()
	{
		// Btn_Play must swap page 0 for page 3, play the click, and hide both the particle object
		// and the bike.
		Open("Menu", "wait 1", "MenuHandler.OnBtnClick Btn_Play", "wait 1");
		Assert.False(Shown(MenuPage(0)));
		Assert.True(Shown(MenuPage(3)));
		Assert.True(Playing(s => s.Sound_Button));
		Assert.False(Get<MenuHandler>().mg_Particle.activeSelf);
		Assert.False(Get<MenuHandler>().bike.activeSelf);

		// Btn_Unknown is clicked right after Btn_LSBack, and the checks still require page 0 shown
		// and page 3 hidden, so an unrecognised name must leave the pages alone.
		Do("MenuHandler.OnBtnClick Btn_LSBack", "MenuHandler.OnBtnClick Btn_Unknown", "wait 1");
		Assert.True(Shown(MenuPage(0)));
		Assert.False(Shown(MenuPage(3)));
		Assert.True(Get<MenuHandler>().bike.activeSelf);
	}

	[Theory]
	[InlineData("Btn_Packs", 0)]
	[InlineData("Btn_PacksSet", 1)]
	[InlineData("Btn_PacksStore", 2)]
	[InlineData("Btn_PacksLS", 3)]
	public void PacksBackReturnsToThePageThatOpenedThePacks(string button, int source)
	{
		// Page 0 is hidden and the source page shown first, so each packs button is pressed from
		// its own page. Btn_PacksBack must then return there: Btn_PacksStore with source 2 goes 2
		// → 4 → 2.
		Open("Menu", "wait 1", "UIAnimHandler.Call_DisablePage 0", "UIAnimHandler.Call_EnablePage " + source, "wait 1");
		Do("MenuHandler.OnBtnClick " + button, "wait 1");
		Assert.True(Shown(MenuPage(4)));
		Assert.False(Shown(MenuPage(source)));
		Do("MenuHandler.OnBtnClick Btn_PacksBack", "wait 1");
		Assert.False(Shown(MenuPage(4)));
		Assert.True(Shown(MenuPage(source)));
	}

	[Fact]
	public void CreditsStartScrollingAfterSettingsAndLoop()
	{
		// At 1.4 s after Settings the ContentMover is still off. By 6.5 s it is on and has moved
		// the content to about -10, and six seconds later it is near -400.
		Open("Menu", "wait 1", "MenuHandler.OnBtnClick Btn_Settings", "wait 1.4");
		ContentMover credits = Get<MenuHandler>().mg_SettingsPage.GetComponent<ContentMover>();
		Assert.False(credits.enabled);
		Do("wait 5.1");
		Assert.True(credits.enabled);
		Assert.InRange(credits.mg_Content.transform.localPosition.y, -12f, -8f);
		Do("wait 6");
		Assert.InRange(credits.mg_Content.transform.localPosition.y, -410f, -395f);
	}

	[Fact]
	public void PageElementsHideOnEnableAndTweenInAndOut()
	{
		// No wait after loading: every page starts hidden, the Background image is off and the
		// packs element has alpha 0, so elements must hide themselves on enable.
		Open("Menu");
		Assert.All(Enumerable.Range(0, 5), id => Assert.False(Shown(MenuPage(id))));
		TweenHandler background = GameObject.Find("Background").GetComponent<TweenHandler>();
		TweenHandler packs = MenuPage(4).GetComponentsInChildren<TweenHandler>()[0];
		Assert.False(background.GetComponent<Image>().enabled);
		Assert.Equal(0, packs.GetComponent<Image>().color.a);

		Do("wait 0.6", "UIAnimHandler.Call_EnablePage 1", "wait 0.25");
		// About half scale 0.25 s after the call means the scale-in is still under way rather than
		// done at once.
		Assert.InRange(MenuPage(1).GetComponentsInChildren<TweenHandler>()[0].transform.localScale.x, 0.48f, 0.52f);
		Do("UIAnimHandler.Call_EnablePage 0", "UIAnimHandler.Call_EnablePage 2", "UIAnimHandler.Call_EnablePage 3", "UIAnimHandler.Call_EnablePage 4", "wait 1");
		Assert.All(Enumerable.Range(0, 5), id => Assert.True(Shown(MenuPage(id))));
		Assert.True(background.GetComponent<Image>().enabled);
		Assert.Equal(1, packs.GetComponent<Image>().color.a);

		// The Background image must turn off right after the disable calls, before any wait, while
		// the elements reach their hidden state only after the tween-out.
		for(int id = 0; id < 5; id++)
			Do("UIAnimHandler.Call_DisablePage " + id);
		Assert.False(background.GetComponent<Image>().enabled);
		Do("wait 1");
		Assert.All(Enumerable.Range(0, 5), id => Assert.False(Shown(MenuPage(id))));
		Assert.Equal(0, packs.GetComponent<Image>().color.a);

		// A page turned off and on again after its tween-out still slides back to its place.
		MenuPage(0).SetActive(false);
		// Once the page is re-enabled, Btn_Play must end at its tween-in spot (0, 100, 0), not
		// where the tween-out left it.
		MenuPage(0).SetActive(true);
		Do("UIAnimHandler.Call_EnablePage 0", "wait 1");
		Assert.Equal(new Vector3(0, 100, 0), GameObject.Find("Btn_Play").transform.localPosition);
	}

	[Fact]
	public void SoundAndMusicTogglesShowTheSavedStateAndFlip()
	{
		// Set before loading so the toggles start from a saved "off".
		Sound_Pref.Sound = false;
		Open("Menu", "wait 0.1");
		Sound_Pref pref = Get<Sound_Pref>();
		Assert.Equal("Sound Off", pref.Text_Status.text);
		Assert.Equal(0, AudioListener.volume);
		Assert.Same(pref.Sound_Off, pref.Sound_Btn.sprite);

		// Turning sound on raises the listener volume to 1, swaps the button sprite and plays the
		// click.
		Do("Sound_Pref.Btn_SoundClick");
		Assert.True(Sound_Pref.Sound);
		Assert.Equal("Sound On", pref.Text_Status.text);
		Assert.Same(pref.Sound_On, pref.Sound_Btn.sprite);
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Playing(s => s.Sound_Button));

		// Turning music off drops AudioListener.volume to 0 even though Sound stays true.
		Do("Sound_Pref.Btn_MusicClick");
		Assert.False(Sound_Pref.music);
		Assert.Equal("Music Off", pref.Musicstatus.text);
		Assert.Same(pref.music_off, pref.music_Btn.sprite);
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void AchievementsLeaderboardsAndMoreGamesGoThroughAdManager()
	{
		// Each call is checked only through the line printed by Social or the browser, so reaching
		// those calls is enough to pass.
		Open("Menu", "MenuHandler.ach", "MenuHandler.lead", "MenuHandler.moregames");
		Assert.Contains("[sign-in] achievements shown", log.ToString());
		Assert.Contains("[sign-in] leaderboards shown", log.ToString());
		Assert.Contains("[browser] opens https://example.com/more-games", log.ToString());
	}

	[Fact]
	public void PressedButtonShakesAndSettles()
	{
		// 0.05 s after the pointer goes down, the scale is off 1. By 0.2 s it must be exactly one
		// again, because iTween's shake returns to its start once t reaches 1.
		Open("Menu", "UIButtonClickAnimation.OnPointerDown", "wait 0.05");
		Transform button = Get<UIButtonClickAnimation>().transform;
		Assert.NotEqual(1, button.localScale.x);
		Do("wait 0.15");
		Assert.Equal(Vector3.one, button.localScale);
	}

	// Bike selection scene

	[Fact]
	public void BikeSelectionOpensOnTheSavedOwnedBike()
	{
		// With 1200 coins and no saved bike, bike 0 is owned: Play shows, Buy and every video
		// unlock stay hidden, and both cash labels carry a leading space.
		PlayerPrefs.SetInt(MyGamePrefs.TotalCash, 1200);
		Open("BikeSelection", "wait 0.6");
		BikeSelectionHandler bikes = Get<BikeSelectionHandler>();
		Assert.Equal(new Vector3(-1.3f, 0.785f, -3.521f), bikes.mg_Cam.transform.position);
		Assert.Equal(-13.31f, bikes.mg_BikeSets[0].transform.position.y);
		Assert.False(bikes.Btn_Prev.activeSelf);
		Assert.True(bikes.Btn_Play.activeSelf);
		Assert.False(bikes.Btn_Buy.activeSelf);
		Assert.DoesNotContain(bikes.Btn_VidoeUnlock, b => b.activeSelf);
		Assert.Equal(" 1200", bikes.Text_Cash.text);
		Assert.Equal(" 1200", bikes.Text_PacksCash.text);
		Assert.True(Playing(s => s.Sound_BikeSel));
		Assert.Equal(new[] { "Watch 3", "Watch 5", "Watch 7" }, bikes.Text_UpgradeVideoCount.Select(t => t.text));
	}

	[Fact]
	public void BikeSelectionOpensOnASavedLockedBikeWithItsPrice()
	{
		// Saved bike 2 is locked, so the garage opens on it with its camera spot, its 3000 price,
		// Buy and its own video-unlock button.
		PlayerPrefs.SetInt(MyGamePrefs.SelectedBike, 2);
		Open("BikeSelection", "wait 0.6");
		BikeSelectionHandler bikes = Get<BikeSelectionHandler>();
		Assert.Equal(new Vector3(8.7f, 19.3f, 2.9f), bikes.mg_Cam.transform.position);
		Assert.Equal("3000", bikes.Text_BikePrice.GetComponent<Text>().text);
		Assert.True(bikes.Btn_Buy.activeSelf);
		Assert.False(bikes.Btn_Play.activeSelf);
		Assert.True(bikes.Btn_VidoeUnlock[2].activeSelf);
		Assert.True(bikes.mg_CostPanel.activeSelf);
	}

	[Fact]
	public void NextAndPrevBrowseTheBikesAndShowTheLockedPrice()
	{
		// One Next click raises set 1 to -6.51, drops set 0 to -50 and moves the camera to x ≈
		// 3.6. It also shows the 1000 price panel at full scale with Buy.
		Open("BikeSelection", "wait 0.6", "BikeSelectionHandler.On_BtnClick Btn_Next", "wait 2");
		BikeSelectionHandler bikes = Get<BikeSelectionHandler>();
		Assert.Equal(-6.51f, bikes.mg_BikeSets[1].transform.position.y);
		Assert.Equal(-50f, bikes.mg_BikeSets[0].transform.position.y);
		Assert.InRange(bikes.mg_Cam.transform.position.x, 3.6f, 3.65f);
		Assert.True(bikes.Btn_Prev.activeSelf);
		Assert.True(bikes.mg_CostPanel.activeSelf);
		Assert.Equal(Vector3.one, bikes.mg_CostPanel.transform.localScale);
		Assert.True(bikes.Text_BikeCoSt.enabled);
		Assert.Equal("1000", bikes.Text_BikePrice.GetComponent<Text>().text);
		Assert.True(bikes.Btn_Buy.activeSelf);

		Do("BikeSelectionHandler.On_BtnClick Btn_Prev", "wait 2");
		Assert.Equal(-13.31f, bikes.mg_BikeSets[0].transform.position.y);
		Assert.False(bikes.Btn_Prev.activeSelf);
		Assert.True(bikes.Btn_Play.activeSelf);

		// Back to the owned bike before the locked bike's price shows: the price never comes.
		Do("BikeSelectionHandler.On_BtnClick Btn_Next", "wait 0.2", "BikeSelectionHandler.On_BtnClick Btn_Prev", "wait 1");
		// An exception logged while the cut-short price step runs would fail the last check.
		Assert.True(bikes.Btn_Play.activeSelf);
		Assert.False(bikes.Btn_Buy.activeSelf);
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void AGarageOfSixBikesShowsEachBikePastTheFourth()
	{
		// A scene with more bikes than the example's four; sets 4 and 5 wait below the garage like the others.
		Engine.SceneBuilder = scene =>
		{
			// Builds the normal scene, then widens the handler's arrays to six bikes before Open
			// runs any lines. mi_BikeCost gets five prices, one for each bike after the first, so
			// bike 5 costs 9000.
			Scenes.Build(scene);
			BikeSelectionHandler garage = Get<BikeSelectionHandler>();
			garage.mi_BikeCost = new[] { 1000, 3000, 5000, 7000, 9000 };
			Array.Resize(ref garage.mg_Bikes, 6);
			Array.Resize(ref garage.mg_BikeSets, 6);
			Array.Resize(ref garage.Btn_VidoeUnlock, 6);
			// Sets 4 and 5 start at y -50 like the hidden sets. Each also gets its own
			// video-unlock object, so index 5 is not null.
			for(int i = 4; i < 6; i++)
			{
				garage.mg_BikeSets[i] = new GameObject("BikeSet" + i);
				garage.mg_BikeSets[i].transform.position = new Vector3(9.94f, -50, 3.34f);
				garage.Btn_VidoeUnlock[i] = new GameObject("Btn_VideoUnlock" + i);
			}
		};
		Open("BikeSelection", "wait 0.6");
		// Five Next clicks reach index 5: only set 5 is raised (to 4.6), the camera ends near x
		// 8.7, and the last Bike Count line reads 5.
		for(int i = 0; i < 5; i++)
			Do("BikeSelectionHandler.On_BtnClick Btn_Next", "wait 1");
		BikeSelectionHandler bikes = Get<BikeSelectionHandler>();
		Assert.Equal("Bike Count : 5", LastLine("Bike Count"));
		Assert.Equal(new[] { -50f, -50f, -50f, -50f, -50f, 4.6f }, bikes.mg_BikeSets.Select(b => b.transform.position.y));
		Assert.InRange(bikes.mg_Cam.transform.position.x, 8.69f, 8.72f);
		Assert.Equal("9000", bikes.Text_BikePrice.GetComponent<Text>().text);
		Assert.True(bikes.Btn_VidoeUnlock[5].activeSelf);

		// Two Prev clicks from bike 5 land on bike 3, whose set stands at 2.67 while the others
		// stay at -50.
		Do("BikeSelectionHandler.On_BtnClick Btn_Prev", "wait 1", "BikeSelectionHandler.On_BtnClick Btn_Prev", "wait 1");
		Assert.Equal(new[] { -50f, -50f, -50f, 2.67f, -50f, -50f }, bikes.mg_BikeSets.Select(b => b.transform.position.y));
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void BrowsingStopsAtTheFirstAndLastBike()
	{
		// Prev on bike 0 keeps the index at 0. Four Next clicks then stop at 3, showing the 5000
		// price, not past the last bike.
		Open("BikeSelection", "wait 0.6", "BikeSelectionHandler.On_BtnClick Btn_Prev", "wait 1");
		Assert.Equal("Bike Count : 0", LastLine("Bike Count"));
		for(int i = 0; i < 4; i++)
			Do("BikeSelectionHandler.On_BtnClick Btn_Next", "wait 1");
		Assert.Equal("Bike Count : 3", LastLine("Bike Count"));
		Assert.Equal("5000", Get<BikeSelectionHandler>().Text_BikePrice.GetComponent<Text>().text);
	}

	[Fact]
	public void BuyingWithExactlyEnoughCoinsUnlocksTheBike()
	{
		// Exactly 1000 coins buys bike 1: cash drops to 0, and the second character of
		// TotalUnlockedBikes turns from 0 to 1.
		PlayerPrefs.SetInt(MyGamePrefs.TotalCash, 1000);
		Open("BikeSelection", "wait 0.6", "BikeSelectionHandler.On_BtnClick Btn_Next", "wait 1", "BikeSelectionHandler.On_BtnClick Btn_Buy");
		BikeSelectionHandler bikes = Get<BikeSelectionHandler>();
		Assert.Equal("1100", PlayerPrefs.GetString(MyGamePrefs.TotalUnlockedBikes));
		Assert.Equal(0, PlayerPrefs.GetInt(MyGamePrefs.TotalCash));
		Assert.Equal("0", bikes.Text_Cash.text);
		Assert.True(bikes.Btn_Play.activeSelf);
		Assert.False(bikes.Btn_Buy.activeSelf);
	}

	[Fact]
	public void BuyingWithTooFewCoinsOpensTheShopAndBackReturns()
	{
		// 999 is one coin short: nothing is unlocked or spent, the UI object hides, the packs page
		// shows, and every bike set stays inactive until Back.
		PlayerPrefs.SetInt(MyGamePrefs.TotalCash, 999);
		Open("BikeSelection", "wait 0.6", "BikeSelectionHandler.On_BtnClick Btn_Next", "wait 1", "BikeSelectionHandler.On_BtnClick Btn_Buy", "wait 1");
		BikeSelectionHandler bikes = Get<BikeSelectionHandler>();
		Assert.Equal("1000", PlayerPrefs.GetString(MyGamePrefs.TotalUnlockedBikes));
		Assert.Equal(999, PlayerPrefs.GetInt(MyGamePrefs.TotalCash));
		Assert.False(bikes.mg_UIObj.activeSelf);
		Assert.True(Shown(bikes.mg_PackObj));
		Assert.DoesNotContain(bikes.mg_BikeSets, b => b.activeSelf);

		Do("BikeSelectionHandler.Btn_BackClick", "wait 1");
		Assert.True(bikes.mg_UIObj.activeSelf);
		Assert.False(Shown(bikes.mg_PackObj));
		Assert.All(bikes.mg_BikeSets, b => Assert.True(b.activeSelf));
	}

	[Fact]
	public void WatchingTheLastVideoUnlocksAndSelectsTheBike()
	{
		// Bike 1's label starts at Watch 3. After two WatchSuccess calls it reads Watch 1 with the
		// bike still locked; the third call unlocks and selects it.
		Open("BikeSelection", "wait 0.6", "BikeSelectionHandler.On_BtnClick Btn_Next", "wait 1", "BikeSelectionHandler.WatchSuccess", "BikeSelectionHandler.WatchSuccess");
		BikeSelectionHandler bikes = Get<BikeSelectionHandler>();
		Assert.Equal("Watch 1", bikes.Text_UpgradeVideoCount[0].text);
		Assert.Equal("1000", PlayerPrefs.GetString(MyGamePrefs.TotalUnlockedBikes));
		Do("BikeSelectionHandler.WatchSuccess");
		Assert.Equal("1100", PlayerPrefs.GetString(MyGamePrefs.TotalUnlockedBikes));
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.SelectedBike));
		Assert.True(bikes.Btn_Play.activeSelf);
	}

	[Theory]
	[InlineData(4, "FinalScene")]
	[InlineData(20, "FinalScene_Night")]
	public void PlaySavesTheBikeAndLoadsTheLevelThroughLoading(int level, string scene)
	{
		// Level 4 should load FinalScene and level 20 FinalScene_Night, each after a brief Loading
		// scene. Bike 1, already unlocked through the saved string, is stored as the selected bike
		// on Play.
		PlayerPrefs.SetInt(MyGamePrefs.SelectedLevel, level);
		PlayerPrefs.SetString(MyGamePrefs.TotalUnlockedBikes, "1100");
		Open("BikeSelection", "wait 0.6", "BikeSelectionHandler.On_BtnClick Btn_Next", "wait 1", "BikeSelectionHandler.On_BtnClick Btn_Play", "wait 0.02");
		Assert.Equal("Loading", Engine.loadedScene);
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.SelectedBike));
		Do("wait 0.02");
		Assert.Equal(scene, Engine.loadedScene);
		Assert.NotNull(Get<PlayerHandler>());
	}

	[Fact]
	public void BackGoesToTheMenuOnTheLevelSelectPage()
	{
		// Back must land on the menu showing the level-select page 3 rather than the main page.
		Open("BikeSelection", "wait 0.6", "BikeSelectionHandler.On_BtnClick Btn_Back", "wait 1.5");
		Assert.Equal("Menu", Engine.loadedScene);
		Assert.True(Shown(MenuPage(3)));
		Assert.False(Shown(MenuPage(0)));
	}

	[Fact]
	public void GarageCameraStepsBetweenTheFourBikes()
	{
		// After four Next clicks in all, the camera stands at (13.1, 0.95, 6.2). Four Prev clicks
		// then bring it to (-0.837, 0.95, -3.521).
		Open("BikeSelection", "BikeEntry.Btn_NextClick", "wait 1.1");
		Transform camera = Get<BikeEntry>().mg_Cam.transform;
		Assert.Equal(new Vector3(3.65f, 0.95f, 0.4f), camera.position);
		Do("BikeEntry.Btn_NextClick", "BikeEntry.Btn_NextClick", "BikeEntry.Btn_NextClick", "wait 1.1");
		Assert.Equal(new Vector3(13.1f, 0.95f, 6.2f), camera.position);
		Do("BikeEntry.Btn_PrevClick", "BikeEntry.Btn_PrevClick", "BikeEntry.Btn_PrevClick", "BikeEntry.Btn_PrevClick", "wait 1.1");
		Assert.Equal(new Vector3(-0.837f, 0.95f, -3.521f), camera.position);
	}

	// Gameplay scene

	[Fact]
	public void PauseFreezesTimeAfterASecondAndResumeRestoresIt()
	{
		// Pause sets the state and stops PlayBG at once, but timeScale stays 1 until about a
		// second later (still 1 at 0.9 s, 0 by 1.1 s). While paused, the timer must not change.
		Open("FinalScene", "wait 0.5", "UI_Handler.OnBtnClick Btn_Pause", "wait 0.9");
		Assert.Equal(GameManager.e_GAMESTATE.Pause, GameManager._instance.m_GameState);
		Assert.False(Playing(s => s.Sound_PlayBG));
		Assert.Equal(1, Time.timeScale);
		Do("wait 0.2");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown(LevelPage(0)));
		float left = TimerScript._instance.mf_TimerTime;
		Do("wait 2");
		Assert.Equal(left, TimerScript._instance.mf_TimerTime);

		Do("UI_Handler.OnBtnClick Btn_Resume", "wait 1");
		Assert.Equal(GameManager.e_GAMESTATE.GamePlay, GameManager._instance.m_GameState);
		Assert.True(Playing(s => s.Sound_PlayBG));
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown(LevelPage(0)));

		// A resume within the pause's first second keeps time running.
		Do("UI_Handler.OnBtnClick Btn_Pause", "wait 0.5", "UI_Handler.OnBtnClick Btn_Resume", "wait 1");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RetryLoadsBikeSelectionWithTimeRunning()
	{
		// Retry after the freeze must put timeScale back to 1, otherwise the loaded scene would
		// stay frozen.
		Open("FinalScene", "UI_Handler.OnBtnClick Btn_Pause", "wait 1.1", "UI_Handler.OnBtnClick Btn_Retry", "wait 0.02");
		Assert.Equal("BikeSelection", Engine.loadedScene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MenuFromALevelOpensTheMainPage()
	{
		// Page 3 is preset, so the test shows that leaving a level resets the menu to page 0.
		MyGamePrefs.si_CurrentPageID = 3;
		Open("FinalScene", "UI_Handler.OnBtnClick Btn_Pause", "wait 1.1", "UI_Handler.OnBtnClick Btn_Menu", "wait 1.5");
		Assert.Equal("Menu", Engine.loadedScene);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown(MenuPage(0)));
		Assert.False(Shown(MenuPage(3)));
	}

	[Fact]
	public void ControlModeButtonsSaveTheModeAndToggleTheControls()
	{
		// Tilt saves InputMode 1 and hides the control buttons; the buttons mode saves 2 and shows
		// them.
		Open("FinalScene", "wait 0.1", "UI_Handler.OnBtnClick Btn_Tilt");
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.InputMode));
		Assert.False(GameManager._instance.mg_ControlBtns.activeSelf);
		Do("UI_Handler.OnBtnClick Btn_CntrolBtn");
		Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.InputMode));
		Assert.True(GameManager._instance.mg_ControlBtns.activeSelf);
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(2, true)]
	public void TheSavedControlModeAppliesWhenTheLevelStarts(int mode, bool buttons)
	{
		// The mode saved before loading decides on start whether the control buttons show.
		PlayerPrefs.SetInt(MyGamePrefs.InputMode, mode);
		Open("FinalScene", "wait 0.1");
		Assert.Equal(buttons, GameManager._instance.mg_ControlBtns.activeSelf);
	}

	[Fact]
	public void TimerCountsDownTurnsRedAndOpensTheLifePopupOnce()
	{
		// At 2.9 s the timer reads 00:06 in white. By 3.1 s it reads 00:05 in red with a white
		// outline.
		Open("FinalScene", "wait 2.9");
		Text timer = TimerScript._instance.TimerText;
		Assert.Equal("00:06", timer.text);
		Assert.Equal(Color.white, timer.color);
		Do("wait 0.2");
		Assert.Equal("00:05", timer.text);
		Assert.Equal(Color.red, timer.color);
		Assert.Equal(Color.white, timer.GetComponent<Outline>().effectColor);
		Assert.False(Shown(LevelPage(3)));
		// At 00:00 the life popup (page 3) shows, and "Add LIFE Popup" must be printed only once,
		// so the popup is not reopened every frame at zero. Its fill bar has already begun to
		// drain.
		Do("wait 5.5");
		Assert.Equal("00:00", timer.text);
		Assert.True(Shown(LevelPage(3)));
		Assert.Single(log.ToString().Split('\n'), l => l.Contains("Add LIFE Popup"));
		Assert.InRange(Watcvideosuccess.instance.fillBar.fillAmount, 0.5f, 0.99f);
	}

	[Fact]
	public void TimerShowsMinutesAndSecondsRoundedUp()
	{
		Open("FinalScene", "wait 0.02");
		// 64.2 s minus the 0.02 s wait leaves 64.18, which rounds up to 65 s and shows as 01:05.
		TimerScript._instance.mf_TimerTime = 64.2f;
		Do("wait 0.02");
		Assert.Equal("01:05", TimerScript._instance.TimerText.text);
	}

	[Fact]
	public void ReviveClosesThePopupPutsThePlayerBackAndTheNextTimeOutAsksAgain()
	{
		// After Revive at 9 s the popup closes, the watch component is disabled, the player is
		// back at x 50 and the timer restarts (00:07 after 1.5 s). mb_CallLife is cleared, so the
		// next timeout asks again.
		Open("FinalScene", "enter SavePoint1", "enter BarrelTrigger", "wait 9", "Watcvideosuccess.Revive", "wait 1.5");
		Assert.False(Shown(LevelPage(3)));
		Assert.False(Watcvideosuccess.instance.enabled);
		Assert.Equal(50f, PlayerHandler._instance.transform.position.x);
		Assert.Equal("00:07", TimerScript._instance.TimerText.text);
		Assert.False(TimerScript._instance.mb_CallLife);
		Assert.Equal(GameManager.e_GAMESTATE.GamePlay, GameManager._instance.m_GameState);
		Assert.True(Playing(s => s.Sound_PlayBG));

		// Seven more seconds run the restarted timer out, so the popup and its draining bar must
		// come back.
		Do("wait 7.1");
		Assert.True(Shown(LevelPage(3)));
		Assert.True(Watcvideosuccess.instance.enabled);
		Assert.InRange(Watcvideosuccess.instance.fillBar.fillAmount, 0.5f, 0.99f);
	}

	[Theory]
	[InlineData("UI_Handler.OnBtnClick Btn_Watch", 0, 0, true)]
	[InlineData("UI_Handler.OnBtnClick Btn_CashDeduct", 500, 0, true)]
	[InlineData("UI_Handler.OnBtnClick Btn_CashDeduct", 499, 499, false)]
	public void ReviveByButtonCostsFiveHundredCoinsWhenPaidWith(string click, int coins, int left, bool revived)
	{
		// Btn_Watch revives for free. Btn_CashDeduct revives only with at least 500 coins: 500
		// leaves 0, while 499 keeps all 499 and the popup stays.
		PlayerPrefs.SetInt(MyGamePrefs.TotalCash, coins);
		Open("FinalScene", "wait 9", click, "wait 0.5");
		Assert.Equal(!revived, Shown(LevelPage(3)));
		Assert.Equal(revived, TimerScript._instance.mb_UpdateTime);
		Assert.Equal(left, PlayerPrefs.GetInt(MyGamePrefs.TotalCash));
	}

	[Fact]
	public void ASkippedRewardedVideoDoesNotRevive()
	{
		// The constructor resets this to Finished, so only this test sees a skipped ad.
		Advertisement.testResult = ShowResult.Skipped;
		Open("FinalScene", "wait 9", "Watcvideosuccess.Revive", "wait 5");
		Assert.True(Shown(LevelPage(3)));
		Assert.False(TimerScript._instance.mb_UpdateTime);
	}

	[Theory]
	[InlineData("wait 4")]
	[InlineData("UI_Handler.OnBtnClick Btn_Cancel")]
	public void GivingUpOrAnEmptyBarFailsTheLevelOnce(string giveUp)
	{
		// Either 4 s more of draining bar or Cancel must end on fail page 2 with the fail sound.
		// The sound is then stopped by hand and must not restart within 5 s, which shows the fail
		// runs once.
		Open("FinalScene", "wait 9", giveUp, "wait 1");
		Assert.False(Shown(LevelPage(3)));
		Assert.True(Shown(LevelPage(2)));
		Assert.True(Playing(s => s.Sound_LeveFail));
		Assert.False(Playing(s => s.Sound_PlayBG));
		Sound_Manager._instance.Sound_LeveFail.GetComponent<AudioSource>().Stop();
		Do("wait 5");
		Assert.False(Playing(s => s.Sound_LeveFail));
	}

	[Fact]
	public void RateNoOpensTheFeedbackPage()
	{
		// Call_Rate opens page 4, and Btn_RateNo must replace it with the feedback page 5.
		Open("FinalScene", "UI_Handler.Call_Rate", "wait 1");
		Assert.True(Shown(LevelPage(4)));
		Do("UI_Handler.OnBtnClick Btn_RateNo", "wait 1");
		Assert.False(Shown(LevelPage(4)));
		Assert.True(Shown(LevelPage(5)));
	}

	[Fact]
	public void EnteringASavePointRecordsIt()
	{
		// Entering SavePoint2 records it as current, adds one entry to mt_Savepoints, flags the
		// player and plays savePointSound.
		Open("FinalScene", "enter SavePoint2");
		Assert.Equal("SavePoint2", SavePointHandler._instance.mg_CurrentSavepoint.name);
		Assert.Single(SavePointHandler._instance.mt_Savepoints);
		Assert.True(PlayerHandler._instance.fromSavePoint);
		Assert.True(GameObject.Find("savePointSound").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void OnlyThePlayerReleasesTheBarrels()
	{
		Open("FinalScene");
		BarrelController trigger = Get<BarrelController>();
		// OnTriggerEnter is sent with a collider added to a barrel, not the player, so every
		// barrel must stay kinematic. Only the scripted enter of BarrelTrigger drops them.
		trigger.gameObject.SendMessage("OnTriggerEnter", trigger.allBarrels[0].AddComponent<Collider>());
		Assert.All(trigger.allBarrels, b => Assert.True(b.GetComponent<Rigidbody>().isKinematic));
		Do("enter BarrelTrigger");
		Assert.All(trigger.allBarrels, b => Assert.True(b.GetComponent<Rigidbody>().useGravity && !b.GetComponent<Rigidbody>().isKinematic));
	}

	[Fact]
	public void TextureScrollsWithTimeOnItsAxis()
	{
		// The offset must equal Time.time × 0.5 on the enabled axis. After switching xAxis off and
		// yAxis on, the scroll moves to y on later frames.
		Open("FinalScene", "wait 2");
		RotateTexture road = Get<RotateTexture>();
		Assert.Equal(new Vector2(Time.time * 0.5f, 0), road._mat.mainTextureOffset);
		road.xAxis = false;
		road.yAxis = true;
		Do("wait 1");
		Assert.Equal(new Vector2(0, Time.time * 0.5f), road._mat.mainTextureOffset);
	}
}
