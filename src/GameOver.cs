/*
 * Shows the end-of-level result named by the GameOver string in PlayerPrefs and adds the run's
 * Earning to the saved TotalEarning in Start. LevelCompleted may unlock the next level and enables
 * Next below level 20, while TimeUp and Crash show their panels and animate Restart. The button
 * handlers play a click, may show an ad on Android or iOS, and load level selection, gameplay or
 * truck selection.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

/*
	This script manages if the game is over or not.
*/

public class GameOver : MonoBehaviour {

	public GameObject crash , timeUp , levelComplete , loading , nextButton , restartButton , netWorkpb;
	public Text totalEarningTxt , timeTxt;
	int totalEarning = 0;
	int levelpref;
	public AudioSource source;
	public AudioClip clip;
	void Awake()
	{
		levelpref = PlayerPrefs.GetInt ("Level");
	}
	void Start () {
		Time.timeScale = 1f;
		if (PlayerPrefs.GetString ("GameOver") == "LevelCompleted") 
		{
            // Unlocks one more level only when the finished level is the highest unlocked one, so
            // replaying an earlier level unlocks nothing.
            if (PlayerPrefs.GetInt("UnlockedLevel") == PlayerPrefs.GetInt ("Level"))
            {
                PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
            }
            if (PlayerPrefs.GetInt("Level") < 20)
            {
                nextButton.GetComponent<Button>().interactable = true;
                nextButton.GetComponent<bubbleEffect>().enabled = true;
                nextButton.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                levelComplete.SetActive(true);
            }
			// Level 20 is the last level, so Next is dimmed to half alpha and disabled.
			if (PlayerPrefs.GetInt ("Level") == 20)
			{
				levelComplete.SetActive (true);
				nextButton.GetComponent<Button>().interactable = false;
				nextButton.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
				nextButton.GetComponent<bubbleEffect>().enabled = false;
			}
		}
		if (PlayerPrefs.GetString ("GameOver") == "TimeUp") 
		{
			restartButton.GetComponent<bubbleEffect> ().enabled = true;
			timeUp.SetActive (true);
		} else if (PlayerPrefs.GetString ("GameOver") == "Crash") 
		{
			restartButton.GetComponent<bubbleEffect> ().enabled = true;
			crash.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Sound", 0) == 1)
			AudioListener.volume = 0;
		else if (PlayerPrefs.GetInt ("Sound", 0) == 0)
			AudioListener.volume = 1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Runs on each Start of this scene; with TotalEarning 500 and Earning 120, the saved
		// balance becomes 620.
		totalEarning = PlayerPrefs.GetInt ("TotalEarning")+PlayerPrefs.GetInt ("Earning");
		PlayerPrefs.SetInt ("TotalEarning" , totalEarning );
		timeTxt.text = PlayerPrefs.GetInt("Time")+" Sec";
		totalEarningTxt.text = "$ "+ PlayerPrefs.GetInt ("Earning");
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			source.PlayOneShot (clip, 1);
			SceneManager.LoadSceneAsync ("Level Selection");
		}
	}
	public void NextBtnFun()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			GoogleMobileAdsDemoScript.instance.ShowInterstitial ();
		}
		source.PlayOneShot (clip, 1);
		if (PlayerPrefs.GetInt ("Level") < 20) 
		{
			SceneManager.LoadScene ("Level Selection");
			// LoadScene completes on the next frame, so this flag is still saved before the scene
			// changes.
			PlayerPrefs.SetInt ("ShowRateUsPanel" , 1);
		} 
	}
	public void RestartBtnFun()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			UnityAdsHelper.ShowAd("video");
		}
		source.PlayOneShot (clip, 1);
		loading.SetActive (true);
		// Gameplay reads the same Level and Vehicle values, so the same level and vehicle start
		// again.
		SceneManager.LoadScene ("Game Play");
	}
	public void HomeBtnFun()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			GoogleMobileAdsDemoScript.instance.ShowInterstitial ();
		}
		source.PlayOneShot (clip, 1);
		loading.SetActive (true);
		SceneManager.LoadScene ("Truck Selection");
	}
	public void FreeCash()
	{

		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			// The notice slides to y -185 here, and MoveNetworkLIne later moves it out to x -2000
			// at the same height.
			LeanTween.move(netWorkpb.GetComponent<RectTransform>(), new Vector3(0 , -185), 1).setIgnoreTimeScale(true).setEaseSpring().setOnComplete(MoveNetworkLIne);
		}
		else
		{
			PlayerPrefs.SetInt ("TotalEarning" , PlayerPrefs.GetInt ("TotalEarning") + 100 );
		}
	}
	void MoveNetworkLIne()
	{
		LeanTween.move(netWorkpb.GetComponent<RectTransform>(), new Vector3(-2000 ,-185), 1).setIgnoreTimeScale(true).setEaseSpring().setDelay(2);
	}

}
