/*
 * Sits on the player's collider and reacts to tagged triggers: checkpoints add one to NextTarget
 * and play a particle effect there, slow-motion zones set timeScale to 0.4, and staying in the end
 * zone fills gamemanager's parking image, which gamemanager treats as completing the level.
 */
using UnityEngine;

public class trigerenter : MonoBehaviour {
	public GameObject splash;
	public ParticleSystem particleSystemPrefab;
	public gamemanager gamemanagerscript;
	void Start ()
		{
		gamemanagerscript = FindObjectOfType<gamemanager> ();
		gamemanagerscript.parkingimage.fillAmount=0;


	}



	void Update ()
		{

	}




	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "checkpoint") 
		{
			 PlayerPrefs.SetInt ("NextTarget", PlayerPrefs.GetInt ("NextTarget") + 1);
			other.gameObject.SetActive(false);
			particleSystemPrefab.transform.position = other.transform.position;
			particleSystemPrefab.Play();

		}

		if(other.gameObject.tag == "slowmotion")
		{
			Time.timeScale=0.4f;
		}
	}

	public void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "Endposotion") 
		{
			gamemanagerscript.parkingimageparent.SetActive(true);
			// OnTriggerStay runs every physics step, so about 143 steps (143 × 0.007 ≈ 1.001) fill
			// the bar.
			gamemanagerscript.parkingimage.fillAmount+=.007f;
		}


		if(other.gameObject.tag == "water") 
		{
			splash.SetActive(true);
		}

	}


	public void OnTriggerExit(Collider other)
	{

		if(other.gameObject.tag == "water") 
		{
			splash.SetActive(false);
		}
		// This runs on leaving any trigger, not only the end zone, so exiting any trigger resets
		// parking progress and slow motion.
		gamemanagerscript.parkingimage.fillAmount=0;

		gamemanagerscript.parkingimageparent.SetActive(false);
		Time.timeScale=1;
	}






}
