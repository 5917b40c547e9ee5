using UnityEngine;
using System.Collections;

public class MainMenuScript : MonoBehaviour
{

    public Camera HudCamera;//Camera that will be used to cast ray to detect button
    public GameObject playButton, moreappsButton, feedbackButton, tilt, steering, soundof, soundon, exitDialog, exitDialogYesButton,
		exitDialogNoButton,SettingsPanel ;//Button references
	public GameObject loading;
	public AudioClip buttonclicksound;
		


    private RaycastHit hit;//hit of the raycast
    private Ray myRay;//ray to be cast

	void Awake()
	{
		// Keeps the device screen awake, which lasts beyond this scene.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
    // Use this for initialization
    void Start()
    {
        Ads.instance.ShowAdmobBannerAd();
		checkpreferences();
    }

    // Update is called once per frame
    void Update()
    {
        myRay = HudCamera.ScreenPointToRay(Input.mousePosition);//Set up ray to be cast from

        // A release only counts when the ray from the HUD camera hits a collider on that same
        // frame.
        if (Physics.Raycast(myRay, out hit) && Input.GetMouseButtonUp(0))
        {//Check if ray hits any collider
            buttonFunctions(hit);//call ButtonFunction with hit as parameter
        }

        if(Input.GetKey(KeyCode.Escape))
        {
		// Held Escape restarts the slide-in each frame; y 27 is the shown position and y -15 the
		// hidden one.
		iTween.MoveTo(exitDialog, iTween.Hash("y", 27f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1.0f));
		}
    }

    private void buttonFunctions(RaycastHit mhit) //recieving hit as parameter
    {
        // Buttons are matched by identity with the hit collider's GameObject, so each needs its
        // own collider.
        if (mhit.collider.gameObject == exitDialogYesButton.gameObject) //check if object that it has hit is exitDialogYesButton
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                Application.Quit();

            }
            else
            {
                Application.Quit();//quit the app
            }

        }
        if (mhit.collider.gameObject == exitDialogNoButton.gameObject) //check if object that it has hit is exitDialogNoButton
        {
			iTween.MoveTo(exitDialog, iTween.Hash("y", -15f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1.0f));
        }
    }

	private void checkpreferences()
	{
		// Controls 0 means steering and 1 means tilt; other values change neither object.
		if(PlayerPrefs.GetInt("Controls") == 0)
		{
			tilt.SetActive(false);
			steering.SetActive(true);
		}
		if(PlayerPrefs.GetInt("Controls") == 1)
		{
			tilt.SetActive(true);
			steering.SetActive(false);
		}
		// Sound 0 sets volume to 1 and Sound 1 sets it to 0.
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			AudioListener.volume = 1;
			soundof.SetActive(true);
			soundon.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			AudioListener.volume = 0;
			soundof.SetActive(false);
			soundon.SetActive(true);
		}
	}
	public void Steeringfn()
	{
		PlayerPrefs.SetInt("Controls", 0);
		tilt.SetActive(false);
		steering.SetActive(true);
	}
	public void Tiltfn()
	{
		PlayerPrefs.SetInt("Controls", 1);
		tilt.SetActive(true);
		steering.SetActive(false);
	}
	public void onclicksoundof()
	{
		// Stores 0, which checkpreferences reads back as this same audible state on the next load.
		PlayerPrefs.SetInt("Sound",0);
		AudioListener.volume = 1;
		soundon.SetActive(false);
		soundof.SetActive(true);
	}
	public void onclickdownsoundon()
	{
		// Stores 1, which checkpreferences reads back as this same muted state on the next load.
		PlayerPrefs.SetInt("Sound",1);
		AudioListener.volume = 0;
		soundof.SetActive(false);
		soundon.SetActive(true);
	}

		public void onclick()
		{
		SettingsPanel.SetActive (true);
		}

		public void onclickdown()
		{
		SettingsPanel.SetActive (false);
		}
		public void playbutton()
		{
			GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
		loading.SetActive (true);
		// Started by name, so the string must match the coroutine method name.
		StartCoroutine( "wait" );
		}
		public void fbbutton()
		{
		Application.OpenURL("https://www.facebook.com/examplegamestudio");
		}
		public void moreappsbutton()
		{
		GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		}
		public void playstore()
		{
		GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.racinggame");
		}

		IEnumerator wait()
		{
		// The short wait lets the loading panel and click sound start before the ad and scene
		// load.
		yield return new WaitForSeconds(0.0001f);
		Ads.instance.ShowAdmobInterstitialAd();
		Application.LoadLevel("Vehicle Selection");
		StopCoroutine ("wait");
		}
		public void close()
		{
		Application.Quit ();
		}
}
