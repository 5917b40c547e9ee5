// One test a job of ../shared/JOBS.md, then the rules the jobs rest on, through the scenes as the start
// wires and runs them. Vehicle, Level, UnlockedLevel and "Crash" are set as the scenes outside these files would.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Each test builds its scenes through the helpers below and checks PlayerPrefs, scene objects and
/// the engine calls that were recorded.
/// </summary>
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this resets the static state the tests share;
	/// Ads.instance, Input and AudioListener.volume are not reset, so a test that checks them sets
	/// or triggers them first.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Application.quitAsked = false;
	}

	/// <summary>
	/// Every call rebuilds the scene, so a menu from an earlier call is no longer in the object
	/// list.
	/// </summary>
	static MainMenuScript Menu()
	{
		Scenes.Load("Main Menu");
		return Object.FindObjectOfType<MainMenuScript>();
	}

	/// <summary>
	/// The keys are set before Load so that the scene's Awake and Start calls see them.
	/// </summary>
	static gamemanager Level(int vehicle, int level)
	{
		PlayerPrefs.SetInt("Vehicle", vehicle);
		PlayerPrefs.SetInt("Level", level);
		Scenes.Load("Level1");
		return Object.FindObjectOfType<gamemanager>();
	}

	static GameOverScript Over(string outcome, int level, int unlocked)
	{
		PlayerPrefs.SetString("GameOver", outcome);
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt("UnlockedLevel", unlocked);
		Scenes.Load("Game Over");
		return Object.FindObjectOfType<GameOverScript>();
	}

	/// <summary>
	/// Find sees only active objects, so a trigger hidden by an earlier touch cannot be touched
	/// again.
	/// </summary>
	static void Touch(gamemanager manager, string trigger, string call)
	{
		manager.bike.SendMessage(call, GameObject.Find(trigger).GetComponent<Collider>());
	}

	[Fact]
	public void J1_MenuOpensAwakeWithBannerAndSavedChoices()
	{
		// Controls 1 and Sound 1 expect the tilt and sound-on buttons alone; 2 and 2 expect all
		// four buttons shown, with volume still 0.
		PlayerPrefs.SetInt("Controls", 1);
		PlayerPrefs.SetInt("Sound", 1);
		MainMenuScript menu = Menu();
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal("banner", Ads.instance.lastAsked);
		Assert.True(menu.tilt.activeSelf && !menu.steering.activeSelf && menu.soundon.activeSelf && !menu.soundof.activeSelf);
		Assert.Equal(0, AudioListener.volume);
		PlayerPrefs.SetInt("Controls", 2);
		PlayerPrefs.SetInt("Sound", 2);
		menu = Menu();
		Assert.True(menu.tilt.activeSelf && menu.steering.activeSelf && menu.soundon.activeSelf && menu.soundof.activeSelf);
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void J2_ControlChoiceIsKeptOnTheNextOpen()
	{
		// The choice can survive only through PlayerPrefs, as each Menu() call builds a fresh
		// scene.
		Menu().Tiltfn();
		Assert.True(Menu().tilt.activeSelf);
		Menu().Steeringfn();
		MainMenuScript menu = Menu();
		Assert.True(menu.steering.activeSelf && !menu.tilt.activeSelf);
	}

	[Fact]
	public void J3_SoundChoiceIsKeptOnTheNextOpen()
	{
		Menu().onclickdownsoundon();
		MainMenuScript menu = Menu();
		Assert.True(AudioListener.volume == 0 && menu.soundon.activeSelf && !menu.soundof.activeSelf);
		menu.onclicksoundof();
		menu = Menu();
		Assert.True(AudioListener.volume == 1 && menu.soundof.activeSelf && !menu.soundon.activeSelf);
	}

	[Fact]
	public void J4_J5_SettingsPanelAndPlay()
	{
		MainMenuScript menu = Menu();
		menu.onclick();
		Assert.True(menu.SettingsPanel.activeSelf);
		menu.onclickdown();
		Assert.False(menu.SettingsPanel.activeSelf);
		menu.playbutton();
		Assert.Equal(menu.buttonclicksound, menu.GetComponent<AudioSource>().lastPlayed);
		Assert.True(menu.loading.activeSelf);
		Assert.Equal("interstitial", Ads.instance.lastAsked);
		Assert.Equal("Vehicle Selection", SceneManager.sceneToLoad);
	}

	[Fact]
	public void J6_ExitDialogSlidesInAndOutAndYesQuits()
	{
		MainMenuScript menu = Menu();
		// The first 0.5 s frame sees Escape; the second, with no key held, lets the slide reach y
		// 27 to three places.
		Input.held.Add(KeyCode.Escape);
		Scenes.Frame(0.5f);
		Input.held.Clear();
		Scenes.Frame(0.5f);
		Assert.Equal(27, menu.exitDialog.transform.position.y, 3);
		// The buttons sit at x -5 and 5 with unit boxes, so at x 0 the ray hits neither and the
		// dialog stays where it is.
		Input.mousePosition = new Vector3(0, 27, 0);
		Input.mouseUp = true;
		Scenes.Frame(1);
		Assert.Equal(27, menu.exitDialog.transform.position.y, 3);
		Input.mousePosition = menu.exitDialogNoButton.transform.position;
		Input.mouseUp = true;
		Scenes.Frame(0.5f);
		Scenes.Frame(0.5f);
		Assert.Equal(-15, menu.exitDialog.transform.position.y, 3);
		Input.mousePosition = menu.exitDialogYesButton.transform.position;
		// Holding the mouse over Yes without a release does nothing; mouseUp is cleared after each
		// frame and must be set again.
		Scenes.Frame(1);
		Assert.False(Application.quitAsked);
		Input.mouseUp = true;
		Scenes.Frame(1);
		Assert.True(Application.quitAsked);
		Application.quitAsked = false;
		menu.close();
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void J7_LinksOpenTheirAddresses()
	{
		MainMenuScript menu = Menu();
		menu.fbbutton();
		Assert.Equal("https://www.facebook.com/examplegamestudio", Application.openedURL);
		menu.moreappsbutton();
		Assert.Equal("https://play.google.com/store/apps/developer?id=Example+Studio", Application.openedURL);
		menu.playstore();
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.racinggame", Application.openedURL);
		Assert.Equal(menu.buttonclicksound, menu.GetComponent<AudioSource>().lastPlayed);
	}

	[Fact]
	public void J8_LevelStartsWithTheChosenBikeAtItsPlace()
	{
		// Vehicle 3 picks bike3, and level 16 uses index 15, whose start lies at x 1500 turned 150
		// degrees; the countdown for level 16 is 140.
		gamemanager manager = Level(3, 16);
		Assert.True(manager.bike == manager.bike3 && manager.bike3.activeSelf && manager.level[15].activeSelf);
		Assert.Equal(manager.bikeposotion[15].position, manager.bike.transform.position);
		Assert.Equal(manager.bikeposotion[15].rotation, manager.bike.transform.rotation);
		Assert.False(manager.parkingimageparent.activeSelf);
		Assert.Equal(0, manager.parkingimage.fillAmount);
		Assert.Equal(140, manager.mytime);
	}

	[Fact]
	public void J8_CountdownByLevelAndOtherVehicleKeepsTheInspectorBike()
	{
		// Level 15 starts at 900, level 20 at 150 and level 21 at 110; vehicle 4 is expected to
		// keep the inspector's bike, with bike1 left hidden.
		Assert.Equal(900, Level(1, 15).mytime);
		Assert.Equal(150, Level(1, 20).mytime);
		gamemanager manager = Level(4, 21);
		Assert.Equal(110, manager.mytime);
		Assert.True(manager.bike.name == "bike" && !manager.bike1.activeSelf);
		Assert.Equal(manager.bikeposotion[20].position, manager.bike.transform.position);
	}

	[Fact]
	public void J9_CountdownRunsOutToTimeUp()
	{
		gamemanager manager = Level(1, 21);
		// 110 minus 10.5 leaves 99.5 seconds, shown as " 99 Sec"; 99.5 more seconds reach zero,
		// and that same frame loads Game Over with nothing earned.
		Scenes.Frame(10.5f);
		Assert.Equal(" 99 Sec", manager.mytimetext.text);
		Scenes.Frame(99.5f);
		Assert.Equal("Game Over", Scenes.current);
		Assert.Equal("TimeUp", PlayerPrefs.GetString("GameOver"));
		Assert.Equal(0, PlayerPrefs.GetInt("Earning") + PlayerPrefs.GetInt("Time"));
	}

	[Fact]
	public void J10_AFullBarCompletesTheLevel()
	{
		gamemanager manager = Level(1, 1);
		// 143 frames of 0.02 s make 2.86 s, so 900 counts down to 897.14, saved as 897; the check
		// inside the loop shows that the level ends on the last frame, not earlier.
		for (int i = 0; i < 143; i++)
		{
			Assert.Equal("Level1", Scenes.current);
			Touch(manager, "Endposotion", "OnTriggerStay");
			Scenes.Frame(0.02f);
		}
		Assert.Equal("Game Over", Scenes.current);
		Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
		Assert.Equal(300, PlayerPrefs.GetInt("Earning"));
		Assert.Equal(897, PlayerPrefs.GetInt("Time"));
	}

	[Fact]
	public void J10_LeavingTheEndZoneEmptiesTheBarAndSavesNothing()
	{
		gamemanager manager = Level(1, 1);
		Touch(manager, "Endposotion", "OnTriggerStay");
		Assert.True(manager.parkingimageparent.activeSelf);
		// Leaving the zone before a frame runs empties the bar and saves no outcome, so the key
		// reads as the empty string.
		Touch(manager, "Endposotion", "OnTriggerExit");
		Scenes.Frame(0.02f);
		Assert.Equal(0, manager.parkingimage.fillAmount);
		Assert.False(manager.parkingimageparent.activeSelf);
		Assert.Equal("", PlayerPrefs.GetString("GameOver"));
	}

	[Fact]
	public void J11_CheckpointCountsAndPlaysParticlesThere()
	{
		gamemanager manager = Level(2, 1);
		GameObject checkpoint = GameObject.Find("checkpoint");
		// Moved off the origin, so that the particles' new place shows they were put at the
		// checkpoint.
		checkpoint.transform.position = new Vector3(7, 0, 3);
		Touch(manager, "checkpoint", "OnTriggerEnter");
		ParticleSystem particles = manager.bike.GetComponent<trigerenter>().particleSystemPrefab;
		Assert.Equal(1, PlayerPrefs.GetInt("NextTarget"));
		Assert.True(!checkpoint.activeSelf && particles.isPlaying);
		Assert.Equal(checkpoint.transform.position, particles.transform.position);
	}

	[Fact]
	public void J12_SlowMotionSlowsTheCountdownAndWaterSplashes()
	{
		gamemanager manager = Level(1, 1);
		Touch(manager, "slowmotion", "OnTriggerEnter");
		// Frame scales deltaTime by timeScale, so a fall from 900 to 896 over a 10 s frame fits a
		// timeScale of 0.4; the splash follows the water stay and exit, and timeScale is back to 1
		// at the end.
		Scenes.Frame(10);
		Assert.Equal(896, manager.mytime, 3);
		Touch(manager, "water", "OnTriggerStay");
		GameObject splash = manager.bike.GetComponent<trigerenter>().splash;
		Assert.True(splash.activeSelf);
		Touch(manager, "water", "OnTriggerExit");
		Assert.False(splash.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void J13_PauseStopsTheCountdownUntilResumed()
	{
		gamemanager manager = Level(1, 1);
		manager.pausefunction();
		// A countdown that stays at 900 through a 10 s frame fits a timeScale of 0 while paused,
		// since deltaTime is scaled by it.
		Scenes.Frame(10);
		Assert.True(manager.mytime == 900 && manager.pausedialouge.activeSelf);
		Assert.Equal("unity", Ads.instance.lastAsked);
		manager.resumefunction();
		Assert.True(Time.timeScale == 1 && !manager.pausedialouge.activeSelf);
		// Restart and the menu button are each used from a paused state, and each must set
		// timeScale back to 1 before asking for its scene.
		manager.pausefunction();
		manager.restartfunction();
		Assert.True(Time.timeScale == 1 && SceneManager.sceneToLoad == "Level1");
		manager.pausefunction();
		manager.mainmenu();
		Assert.True(Time.timeScale == 1 && SceneManager.sceneToLoad == "Main Menu");
	}

	[Fact]
	public void J14_PropsTurnTwoDegreesAFrame()
	{
		Level(1, 1);
		// 45 frames at two degrees each make 90 degrees about y; only the y part of the rotation
		// is compared, to four places.
		for (int i = 0; i < 45; i++)
			Scenes.Frame(0.02f);
		Assert.Equal(Quaternion.Euler(0, 90, 0).y, GameObject.Find("prop").transform.rotation.y, 4);
	}

	[Fact]
	public void J15_LevelCompleteUnlocksTheNextLevel()
	{
		// Level 3 equals UnlockedLevel 3, so level 4 is unlocked; the total is 100 plus the 300
		// earned, and the texts join as "3", " 42 Sec" and " 300".
		PlayerPrefs.SetInt("TotalEarning", 100);
		PlayerPrefs.SetInt("Earning", 300);
		PlayerPrefs.SetInt("Time", 42);
		GameOverScript over = Over("LevelComplete", 3, 3);
		Assert.Equal("interstitial", Ads.instance.lastAsked);
		Assert.True(over.levelComplete.activeSelf && over.nextButton.activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.Equal(400, PlayerPrefs.GetInt("TotalEarning"));
		Assert.Equal("3 42 Sec 300", over.levelTxt.text + over.timeTxt.text + over.earningTxt.text);
	}

	[Fact]
	public void J15_ReplayLastLevelCrashAndTimeUp()
	{
		PlayerPrefs.SetInt("Earning", 300);
		Over("LevelComplete", 2, 5);
		Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevel"));
		GameOverScript over = Over("LevelComplete", 15, 15);
		Assert.True(over.levelComplete.activeSelf && !over.nextButton.activeSelf);
		over = Over("Crash", 4, 4);
		Assert.Equal("unity", Ads.instance.lastAsked);
		Assert.True(over.crash.activeSelf && !over.nextButton.activeSelf);
		PlayerPrefs.SetInt("Earning", 0);
		over = Over("TimeUp", 4, 4);
		Assert.Equal("interstitial", Ads.instance.lastAsked);
		Assert.True(over.timeUp.activeSelf && !over.nextButton.activeSelf);
		// Starting from an empty total: 300 for level 2, 300 for level 15, 300 for the crash while
		// Earning is still 300, and 0 for the time-up run give 900.
		Assert.Equal(900, PlayerPrefs.GetInt("TotalEarning"));
	}

	[Fact]
	public void J16_NextRestartAndMainMenuButtons()
	{
		GameOverScript over = Over("LevelComplete", 2, 2);
		// timeScale is zeroed first so that each button is seen to put it back to 1; Next raises
		// Level 2 to 3, while restart keeps 2.
		Time.timeScale = 0;
		over.nextbutton();
		Assert.Equal(over.buttonclicksound, over.GetComponent<AudioSource>().lastPlayed);
		Assert.True(over.loading.activeSelf && Time.timeScale == 1);
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Assert.Equal("Level1", SceneManager.sceneToLoad);
		over = Over("TimeUp", 2, 3);
		Time.timeScale = 0;
		over.restart();
		Assert.True(over.loading.activeSelf && Time.timeScale == 1 && SceneManager.sceneToLoad == "Level1");
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		over = Over("TimeUp", 2, 3);
		// Cleared so the check shows that mainmenu asks for the interstitial, rather than the one
		// the time-up screen asked for on load.
		Ads.instance.lastAsked = null;
		over.mainmenu();
		Assert.True(over.loading.activeSelf && Ads.instance.lastAsked == "interstitial" && SceneManager.sceneToLoad == "Main Menu");
	}
}
