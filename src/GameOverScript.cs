/*
 * Reads the "GameOver" PlayerPrefs string written by gamemanager to pick which result panel to
 * show, shows an ad, and unlocks the next level when the run was a completed level. It then adds
 * this run's Earning to the stored TotalEarning and fills the level, time and earning texts from
 * PlayerPrefs. The button handlers show the loading overlay and load another scene; nextbutton
 * raises the stored Level first, so the reloaded "Level1" scene sets up the following level.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameOverScript : MonoBehaviour
{
    public GameObject crash, timeUp, levelComplete, levelSkipped;
    public AudioClip buttonclicksound;
    public GameObject nextButton;
    public GameObject loading;
    public Text earningTxt;
    public Text totalEarningTxt;
    public Text timeTxt;
    public Text levelTxt;
    public GameObject camera;
    public int totalEarning;
    public AudioClip starBlink;


    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetString("GameOver") == "TimeUp")
        {
            Ads.instance.ShowAdmobInterstitialAd();
            nextButton.SetActive(false);
            timeUp.SetActive(true);
        }
        if (PlayerPrefs.GetString("GameOver") == "Crash")
        {
            Ads.instance.ShowUnityAd();
            nextButton.SetActive(false);
            crash.SetActive(true);
        }
        if (PlayerPrefs.GetString("GameOver") == "LevelComplete")
        {

            Ads.instance.ShowAdmobInterstitialAd();

            // Unlocks only when the finished level is the highest unlocked one, so replaying an
            // older level changes nothing: UnlockedLevel 3 and Level 3 gives 4, but Level 2 leaves
            // it at 3.
            if (PlayerPrefs.GetInt("UnlockedLevel") == PlayerPrefs.GetInt("Level"))
            {
                PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
            }

            // Level 15 is treated as the last level here, so only levels below it show the Next
            // button.
            if (PlayerPrefs.GetInt("Level") < 15)
            {
                nextButton.SetActive(true);
                levelComplete.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Level") == 15)
            {
                nextButton.SetActive(false);
                levelComplete.SetActive(true);
            }

        }
        // Earning is 300 after a completed level and 0 after time up; each time this scene starts,
        // that value is added to TotalEarning once more.
        totalEarning = PlayerPrefs.GetInt("TotalEarning") + PlayerPrefs.GetInt("Earning");
        PlayerPrefs.SetInt("TotalEarning", totalEarning);
        levelTxt.text = "" + PlayerPrefs.GetInt("Level");
        timeTxt.text = " " + PlayerPrefs.GetInt("Time") + " Sec";
        earningTxt.text = " " + PlayerPrefs.GetInt("Earning");

    }


    // Update is called once per frame
    void Update()
    {



    }

    IEnumerator waitforNextLevel()
    {
        yield return new WaitForSeconds(0f);
        StopCoroutine("waitforNextLevel");
    }

    IEnumerator waitforrestartLevel()
    {


        yield return new WaitForSeconds(0.0001f);

        StopCoroutine("waitforrestartLevel");
    }


    public void nextbutton()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        // timeScale is global and survives scene loads, so it is reset here in case a pause or
        // slow-motion zone left it below 1.
        Time.timeScale = 1;
        loading.SetActive(true);
        Ads.instance.ShowAdmobInterstitialAd();
        // gamemanager's Awake reads Level in the next scene to choose the level object and bike
        // spawn point.
        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
        Application.LoadLevel("Level1");
    }
    public void restart()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        Time.timeScale = 1;
        loading.SetActive(true);
        // Level is left unchanged, so the same level is loaded again.
        Application.LoadLevel("Level1");
    }
    public void mainmenu()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        loading.SetActive(true);
        Ads.instance.ShowAdmobInterstitialAd();
        Application.LoadLevel("Main Menu");

    }


}
