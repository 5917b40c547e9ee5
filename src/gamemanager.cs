/*
 * Sets up and runs a single level. Awake activates the bike chosen by the "Vehicle" preference,
 * switches on the level object and moves the bike to the spawn point for the 1-based "Level"
 * preference, hides the parking bar and sets the time limit. Update counts down and checks every
 * frame whether trigerenter has filled the parking image or the time has run out. Either result is
 * written to PlayerPrefs for GameOverScript before the "Game Over" scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class gamemanager : MonoBehaviour {
	public GameObject parkingimageparent;
	public Image parkingimage;
	public GameObject pausedialouge;
	public Transform ENDPOS;
	public float mytime;
	public Text mytimetext;
	public int earning;
	public bool endPosition;
	public GameObject[]level;
	public GameObject bike,bike1,bike2,bike3;
	public Transform[] bikeposotion;

	void Awake()
	{
		// Only Vehicle values 1 to 3 pick a bike; any other value leaves bike as assigned in the
		// inspector.
		if(PlayerPrefs.GetInt("Vehicle")==1)
		{
			bike1.SetActive(true);
			bike = bike1;

		}
		if(PlayerPrefs.GetInt("Vehicle")==2)
		{
			bike2.SetActive(true);
			bike = bike2;
		}
		if(PlayerPrefs.GetInt("Vehicle")==3)
		{
			bike3.SetActive(true);
			bike = bike3;
		}

		// Level is 1-based, so Level 1 uses index 0 in both level and bikeposotion; Level must be
		// at least 1 and within both arrays.
		level[PlayerPrefs.GetInt("Level")-1].SetActive(true);
		bike.transform.position=bikeposotion[PlayerPrefs.GetInt("Level")-1].transform.position;
		bike.transform.rotation=bikeposotion[PlayerPrefs.GetInt("Level")-1].transform.rotation;
		parkingimageparent.SetActive(false);
		setLevelValues();


	} 
		
	// Use this for initialization
	void Start ()
	{ 
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Scaled time is used, so the countdown stops while paused (timeScale 0) and runs at 0.4
		// speed in slow-motion zones.
		mytime -= Time.deltaTime;
		mytimetext.text = " "+(int)mytime+" Sec";
		gameCalculation();
	}

	public void gameCalculation()
	{
		// fillAmount is clamped to 1, so the repeated 0.007 steps from trigerenter end exactly at
		// 1 after about 143 calls.
		if(parkingimage.fillAmount == 1f)
		{
			earning = 300;
			PlayerPrefs.SetInt("Earning",earning);
			// The cast drops the fraction, so 42.9 seconds left is stored as 42.
			PlayerPrefs.SetInt("Time",(int)mytime);
			PlayerPrefs.SetString("GameOver","LevelComplete");
			SceneManager.LoadScene("Game Over");

		}

		if(mytime <= 0f)
		{
			PlayerPrefs.SetInt("Earning",0);
			PlayerPrefs.SetInt("Time",0);
			PlayerPrefs.SetString("GameOver","TimeUp");
			SceneManager.LoadScene("Game Over");
		}
	}
	public void pausefunction()
	{
		Ads.instance.ShowUnityAd();
		// Freezing timeScale also stops the countdown in Update; every exit path below sets it
		// back to 1.
		Time.timeScale=0;
		pausedialouge.SetActive(true);


	}

	public void resumefunction()
	{

		Time.timeScale =1;
		pausedialouge.SetActive(false);
		
	}
	public void restartfunction()
	{
		Time.timeScale=1;
		pausedialouge.SetActive(false);
		SceneManager.LoadScene("Level1");
	}
	public void mainmenu()
	{
		Time.timeScale=1;
		pausedialouge.SetActive(false);
		SceneManager.LoadScene("Main Menu");
	}

	/// <summary>
	/// Levels 1 to 15 get 900 seconds, 16 to 19 get 140, 20 gets 150 and 21 gets 110; any other
	/// value keeps the inspector value of mytime.
	/// </summary>
	private void setLevelValues()
	{
		switch (PlayerPrefs.GetInt("Level")) 
		{
		case 0:
			mytime = 900f;
			break;

		case 1:		
			mytime = 900f;
			break;

		case 2:
			mytime = 900f;
			break;

		case 3:
			mytime = 900f;
			break;

		case 4:
			mytime = 900f;
			break;

		case 5:		
			mytime = 900f;
			break;

		case 6:
			mytime = 900f;
			break;

		case 7:		
			mytime = 900f;
			break;

		case 8:
			mytime = 900f;
			break;

		case 9:
			mytime = 900f;
			break;

		case 10:		
			mytime = 900f;
			break;

		case 11:
			mytime = 900f;
			break;

		case 12:
			mytime = 900f;
			break;

		case 13:
			mytime = 900f;
			break;

		case 14:
			mytime = 900f;
			break;

		case 15:
			mytime = 900f;
			break;

		case 16:
			mytime = 140f;
			break;

		case 17:
			mytime = 140f;
			break;

		case 18:
			mytime = 140f;
			break;

		case 19:
			mytime = 140f;
			break;

		case 20:		
			mytime = 150f;
			break;

		case 21:
			mytime = 110f;
			break;
		}
	}

}
