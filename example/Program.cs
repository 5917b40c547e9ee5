// The start: plays the game through once on the engine stand-in, printing a line a step.
using UnityEngine;
using UnityEngine.SceneManagement;

// Plays the menu, a level, the game over screen, the next level and the menu again, printing what
// each step leaves behind. Scenes.Load clears the object list, so each script is found again after
// a load, while PlayerPrefs carries values between scenes. A scene that a script asks for is
// loaded at the end of that frame, and that load is what ends each loop below.
Scenes.Load("Main Menu");
MainMenuScript menu = Object.FindObjectOfType<MainMenuScript>();
menu.Tiltfn();
Say("Main Menu: tilt chosen, Controls " + PlayerPrefs.GetInt("Controls") + ", tilt shown " + menu.tilt.activeSelf);
// Escape is held for one 0.1 s frame only; Run(1) then gives the slide ten more 0.1 s steps.
Input.held.Add(KeyCode.Escape);
Scenes.Frame(0.1f);
Input.held.Clear();
Run(1);
Say("Main Menu: Escape, exit dialog slid to y " + menu.exitDialog.transform.position.y.ToString("0.#"));
// The camera maps one pixel to one world unit, so this point falls inside the No button's unit
// box; Frame clears mouseUp, so the click counts once.
Input.mousePosition = menu.exitDialogNoButton.transform.position;
Input.mouseUp = true;
Run(1);
Say("Main Menu: No clicked, exit dialog slid to y " + menu.exitDialog.transform.position.y.ToString("0.#"));
menu.playbutton();
Say("Main Menu: Play, " + Ads.instance.lastAsked + " ad asked, loading " + SceneManager.sceneToLoad);
Scenes.Frame(0.1f);
// Vehicle Selection is not in these files: the start sets its keys as that scene would.
PlayerPrefs.SetInt("Vehicle", 2);
PlayerPrefs.SetInt("Level", 1);
PlayerPrefs.SetInt("UnlockedLevel", 1);
Say("Vehicle Selection (not in these files): Vehicle 2, Level 1, UnlockedLevel 1 set as it would");
Scenes.Load("Level1");
gamemanager manager = Object.FindObjectOfType<gamemanager>();
Scenes.Frame(0.02f);
Say("Level1: " + manager.bike.name + " at level 1, countdown" + manager.mytimetext.text);
manager.bike.SendMessage("OnTriggerEnter", GameObject.Find("checkpoint").GetComponent<Collider>());
Say("Level1: checkpoint passed, NextTarget " + PlayerPrefs.GetInt("NextTarget"));
int steps = 0;
// With no physics running, each frame sends the end-zone stay again, until the finished level
// loads Game Over.
for (; Scenes.current == "Level1"; steps++)
{
	manager.bike.SendMessage("OnTriggerStay", manager.ENDPOS.GetComponent<Collider>());
	Scenes.Frame(0.02f);
}
Say("Level1: parked " + steps + " steps, " + PlayerPrefs.GetString("GameOver") + ", Earning " + PlayerPrefs.GetInt("Earning") + ", Time " + PlayerPrefs.GetInt("Time"));
GameOverScript over = Object.FindObjectOfType<GameOverScript>();
Say("Game Over: level " + over.levelTxt.text + ", time" + over.timeTxt.text + ", earning" + over.earningTxt.text + ", Next shown " + over.nextButton.activeSelf + ", UnlockedLevel " + PlayerPrefs.GetInt("UnlockedLevel"));
over.nextbutton();
Scenes.Frame(0.02f);
int seconds = 0;
// Nothing parks this time, so whole-second frames run until the countdown loads Game Over.
for (; Scenes.current == "Level1"; seconds++)
	Scenes.Frame(1);
Say("Level1: level " + PlayerPrefs.GetInt("Level") + ", " + PlayerPrefs.GetString("GameOver") + " after " + seconds + " s");
over = Object.FindObjectOfType<GameOverScript>();
Say("Game Over: time up shown " + over.timeUp.activeSelf + ", Next shown " + over.nextButton.activeSelf + ", TotalEarning " + PlayerPrefs.GetInt("TotalEarning"));
over.mainmenu();
Scenes.Frame(0.02f);
Say("Main Menu: back, tilt shown " + Object.FindObjectOfType<MainMenuScript>().tilt.activeSelf);

static void Say(string line) { System.Console.WriteLine(line); }

static void Run(float seconds)
{
	// Runs seconds times ten frames: Run(0.25f) runs i = 0, 1 and 2, all below 2.5, so 0.3 s.
	for (int i = 0; i < seconds * 10; i++)
		Scenes.Frame(0.1f);
}
