// The engine's part for the game's three scenes: builds each scene's objects, wires the scripts' fields
// as the inspector would, calls Awake and Start, and runs frames. The tests wire the scenes through it too.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Scenes
{
	public static string current;

	// Builds the named scene, then calls Awake on all its objects and Start on the active ones. "Vehicle
	// Selection" is not in these files: it is left empty, and the start sets its keys as it would.
	public static void Load(string name)
	{
		GameObject.all.Clear();
		SceneManager.sceneToLoad = null;
		current = name;
		if (name == "Main Menu")
			MainMenu();
		if (name == "Level1")
			Level1();
		if (name == "Game Over")
			GameOver();
		foreach (GameObject g in GameObject.all.ToArray())
			g.SendMessage("Awake");
		foreach (GameObject g in GameObject.all.ToArray())
			if (g.activeSelf)
				g.SendMessage("Start");
	}

	// One frame of the given seconds: Update on every active object, then the scene that a script asked for.
	public static void Frame(float seconds)
	{
		Time.deltaTime = seconds * Time.timeScale;
		foreach (GameObject g in GameObject.all.ToArray())
			if (g.activeSelf)
				g.SendMessage("Update");
		Input.mouseUp = false;
		if (SceneManager.sceneToLoad != null)
			Load(SceneManager.sceneToLoad);
	}

	static GameObject Make(string name, bool active = true)
	{
		GameObject g = new GameObject(name);
		g.SetActive(active);
		return g;
	}

	static T Make<T>(string name, bool active = true) where T : Component, new()
	{
		return Make(name, active).AddComponent<T>();
	}

	static void MainMenu()
	{
		MainMenuScript menu = Make<MainMenuScript>("MainMenu");
		menu.gameObject.AddComponent<AudioSource>();
		menu.buttonclicksound = new AudioClip { name = "click" };
		menu.HudCamera = Make<Camera>("HudCamera");
		menu.HudCamera.transform.position = new Vector3(0, 0, -10);
		menu.playButton = Make("playButton");
		menu.moreappsButton = Make("moreappsButton");
		menu.feedbackButton = Make("feedbackButton");
		menu.tilt = Make("tilt");
		menu.steering = Make("steering");
		menu.soundof = Make("soundof");
		menu.soundon = Make("soundon");
		menu.exitDialog = Make("exitDialog");
		menu.exitDialog.transform.position = new Vector3(0, -15, 0);
		menu.exitDialogYesButton = Make<BoxCollider>("exitDialogYesButton").gameObject;
		menu.exitDialogYesButton.transform.position = new Vector3(-5, 27, 0);
		menu.exitDialogNoButton = Make<BoxCollider>("exitDialogNoButton").gameObject;
		menu.exitDialogNoButton.transform.position = new Vector3(5, 27, 0);
		menu.SettingsPanel = Make("SettingsPanel", false);
		menu.loading = Make("loading", false);
	}

	static void Level1()
	{
		gamemanager manager = Make<gamemanager>("gamemanager");
		manager.parkingimageparent = Make("parkingimageparent");
		manager.parkingimage = Make<Image>("parkingimage");
		manager.pausedialouge = Make("pausedialouge", false);
		manager.mytime = 60;
		manager.mytimetext = Make<Text>("mytimetext");
		manager.level = new GameObject[21];
		manager.bikeposotion = new Transform[manager.level.Length];
		for (int i = 0; i < manager.level.Length; i++)
		{
			manager.level[i] = Make("level" + (i + 1), false);
			manager.bikeposotion[i] = Make("bikeposotion" + (i + 1)).transform;
			manager.bikeposotion[i].position = new Vector3(100 * i, 0, 0);
			manager.bikeposotion[i].rotation = Quaternion.Euler(0, 10 * i, 0);
		}
		GameObject splash = Make("splash", false);
		ParticleSystem particles = Make<ParticleSystem>("particles");
		GameObject[] bikes = new GameObject[4];
		for (int i = 0; i < bikes.Length; i++)
		{
			// bike is the inspector's own choice; bike1 to bike3 wait hidden for the Vehicle key.
			trigerenter bike = Make<trigerenter>(i == 0 ? "bike" : "bike" + i, i == 0);
			bike.splash = splash;
			bike.particleSystemPrefab = particles;
			bikes[i] = bike.gameObject;
		}
		manager.bike = bikes[0];
		manager.bike1 = bikes[1];
		manager.bike2 = bikes[2];
		manager.bike3 = bikes[3];
		foreach (string tag in new[] { "checkpoint", "slowmotion", "Endposotion", "water" })
			Make<BoxCollider>(tag).gameObject.tag = tag;
		manager.ENDPOS = GameObject.Find("Endposotion").transform;
		Make<rotation>("prop");
	}

	static void GameOver()
	{
		GameOverScript over = Make<GameOverScript>("GameOver");
		over.gameObject.AddComponent<AudioSource>();
		over.buttonclicksound = new AudioClip { name = "click" };
		over.starBlink = new AudioClip { name = "starBlink" };
		over.crash = Make("crash", false);
		over.timeUp = Make("timeUp", false);
		over.levelComplete = Make("levelComplete", false);
		over.levelSkipped = Make("levelSkipped", false);
		over.nextButton = Make("nextButton", false);
		over.loading = Make("loading", false);
		over.earningTxt = Make<Text>("earningTxt");
		over.totalEarningTxt = Make<Text>("totalEarningTxt");
		over.timeTxt = Make<Text>("timeTxt");
		over.levelTxt = Make<Text>("levelTxt");
		over.camera = Make("camera");
	}
}
