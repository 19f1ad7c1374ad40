/*
 * Runs the vehicle selection screen, where one index, activeObjectIdx, picks the vehicle, details
 * image and price shown together. Each frame Update refreshes the balance, the arrow buttons, the
 * camera and the buy, select and lock controls from the Vehicle1 to Vehicle3 flags in PlayerPrefs.
 * Buy and FreeCash change the saved TotalEarning, and Play saves the chosen vehicle before loading
 * level selection. The details and prices arrays need at least as many entries as vehicleList.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/*
	This script manages all buttons in the Truck Selection Scene
*/
/// <summary>
/// Handles the truck selection screen: browsing, buying, free cash and starting play.
/// </summary>
public class CarChange : MonoBehaviour {

	[Header("Vehicle Selection Menu")]
	public Text totalEarningTxt;

	/// <summary>
	/// Added to the camera's target point, which sits 15 units behind the shown vehicle.
	/// </summary>
	public Vector3 cameraOffset;
	public GameObject rightButton , leftButton , insuficientCash , selectButton , buybutton , lockSprite , netWorkpb;
	public Transform[] vehicleList;
	public Transform[] prices;
	public Image[] details;

	[Header("Sounds Effects")]
	public AudioClip click;
	Camera mainCamera;
	bool isLocked;
	bool isExit;
	AudioSource source;
	/// <summary>
	/// Shared index into vehicleList, details and prices; Play saves this plus one as Vehicle.
	/// </summary>
	int activeObjectIdx = 0;

	void Awake()
	{
	}
	void Start () {
		totalEarningTxt.text = "$ "+PlayerPrefs.GetInt("TotalEarning");
		AudioListener.volume = 1f;
		Time.timeScale = 1f;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		source = Camera.main.GetComponent<AudioSource> ();
		isLocked = false;
		// A Sound value of 1 mutes all audio and 0 restores full volume; any other value keeps the
		// volume of 1 set above.
		if(PlayerPrefs.GetInt("Sound",0) == 1)
			AudioListener.volume = 0;
		else if(PlayerPrefs.GetInt("Sound",0) == 0)
			AudioListener.volume = 1;
	}
	
	// Update is called once per frame
	void Update () {
		totalEarningTxt.text = "$ "+PlayerPrefs.GetInt("TotalEarning");
		setLeftRightButtons (activeObjectIdx , 0 , vehicleList.Length-1);
		// Covers Time.deltaTime * 5 of the remaining distance each frame, about 8 percent at 60
		// frames per second, so the camera eases toward the vehicle rather than jumping.
		transform.position = Vector3.Lerp (transform.position	, vehicleList[activeObjectIdx].transform.position + (-transform.forward * 15) + cameraOffset  , Time.deltaTime * 5);
		transform.rotation = vehicleList [activeObjectIdx].transform.rotation;
		// LockFree runs after setLocks and handles every index, so its buy, select and lock state
		// is the one left on screen each frame.
		setLocks ();
		LockFree ();

		if (Input.GetKeyDown (KeyCode.Escape)) {
			ClickFun ();
			SceneManager.LoadScene ("Main Menu");
		}
	}
	/// <summary>
	/// Relies on setLeftRightButtons hiding the left arrow at index 0, so a press through the UI
	/// never moves below the first vehicle.
	/// </summary>
	public void LeftFun(){
		ClickFun ();
		activeObjectIdx--;
		for (int a = 0; a < vehicleList.Length; a++) {
			vehicleList [a].gameObject.SetActive (false);
			details [a].gameObject.SetActive (false);
			prices [a].gameObject.SetActive (false);
		}
		vehicleList [activeObjectIdx].gameObject.SetActive (true);
		details [activeObjectIdx].gameObject.SetActive (true);
		prices [activeObjectIdx].gameObject.SetActive (true);
	}
	public void RightFun(){
		ClickFun ();
		activeObjectIdx++;
		for (int a = 0; a < vehicleList.Length; a++) {
			vehicleList [a].gameObject.SetActive (false);
			details [a].gameObject.SetActive (false);
			prices [a].gameObject.SetActive (false);
		}
		vehicleList [activeObjectIdx].gameObject.SetActive (true);
		details [activeObjectIdx].gameObject.SetActive (true);
		prices [activeObjectIdx].gameObject.SetActive (true);
	}
	/// <summary>
	/// Shows both arrows inside the range and hides the one pointing past an end; with three
	/// vehicles, index 0 shows only right and index 2 only left.
	/// </summary>
	void setLeftRightButtons(int number,int min , int max){
		if (number != min && number != max) {
			rightButton.SetActive (true);
			leftButton.SetActive (true);
		}
		if (number == min) {
			leftButton.SetActive (false);
			rightButton.SetActive (true);
		}
		if (number == max) {
			rightButton.SetActive (false);
			leftButton.SetActive (true);
		}
	}
	void setLocks(){
		if (activeObjectIdx == 0 && PlayerPrefs.GetInt ("Vehicle1") == 0) {
			selectButton.SetActive (false);
			buybutton.SetActive (true);
			lockSprite.SetActive (true);
			isLocked = true;

		} else if (activeObjectIdx == 1 && PlayerPrefs.GetInt ("Vehicle2") == 0) {
			selectButton.SetActive (false);
			buybutton.SetActive (true);
			lockSprite.SetActive (true);
			isLocked = true;
		} else if (activeObjectIdx == 2 && PlayerPrefs.GetInt ("Vehicle3") == 0) {
			selectButton.SetActive (false);
			buybutton.SetActive (true);
			lockSprite.SetActive (true);
			isLocked = true;
		}
		else {
			selectButton.GetComponent<Button> ().interactable = true;
			isLocked = false;
			buybutton.SetActive (false);
			lockSprite.SetActive (false);
		}
	}
	/// <summary>
	/// Owned vehicles (flag 1) get the select button; every other case, including indexes above 2,
	/// shows buy and lock and sets isLocked so Play does nothing.
	/// </summary>
	void LockFree()
	{
		if (activeObjectIdx == 0 && PlayerPrefs.GetInt ("Vehicle1") == 1) {
			selectButton.SetActive (true);
			buybutton.SetActive (false);
			lockSprite.SetActive (false);
			isLocked = false;

		} else if (activeObjectIdx == 1 && PlayerPrefs.GetInt ("Vehicle2") == 1) {
			selectButton.SetActive (true);
			buybutton.SetActive (false);
			lockSprite.SetActive (false);
			isLocked = false;
		} else if (activeObjectIdx == 2 && PlayerPrefs.GetInt ("Vehicle3") == 1) {
			selectButton.SetActive (true);
			buybutton.SetActive (false);
			lockSprite.SetActive (false);
			isLocked = false;
		}
		else {
			selectButton.SetActive (false);
			buybutton.SetActive (true);
			lockSprite.SetActive (true);
			isLocked = true;
		}
	}
	/// <summary>
	/// Prices are 600, 1000 and 1500 for indexes 0, 1 and 2; with 700 saved, buying index 0 leaves
	/// 100 and sets Vehicle1 to 1, which LockFree shows on the next frame.
	/// </summary>
	public void Buy(){
		if (activeObjectIdx == 0 && PlayerPrefs.GetInt ("TotalEarning") >= 600)
		{
			PlayerPrefs.SetInt ("TotalEarning" , PlayerPrefs.GetInt ("TotalEarning") - 600 );
			PlayerPrefs.SetInt ("Vehicle1" , 1 );
			isLocked = true;
		}
		else if (activeObjectIdx == 1 && PlayerPrefs.GetInt ("TotalEarning") >= 1000)
		{
			PlayerPrefs.SetInt ("TotalEarning" , PlayerPrefs.GetInt ("TotalEarning") - 1000 );
			PlayerPrefs.SetInt ("Vehicle2" , 1 );
			isLocked = true;
		}
		else if (activeObjectIdx == 2 && PlayerPrefs.GetInt ("TotalEarning") >= 1500)
		{
			PlayerPrefs.SetInt ("TotalEarning" , PlayerPrefs.GetInt ("TotalEarning") - 1500 );
			PlayerPrefs.SetInt ("Vehicle3" , 1 );
			isLocked = true;
		}
		else{
            // With too little money the warning bounces to local x 0, and a second tween, delayed
            // 3 seconds, sends it out to x -10000.
            iTween.MoveTo(insuficientCash, iTween.Hash("x", 0f, "easetype", iTween.EaseType.easeInOutBounce, "looptype", iTween.LoopType.none, "islocal", true));
            iTween.MoveTo(insuficientCash, iTween.Hash("x", -10000f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "islocal", true , "delay" , 3f));
		}
	}
	void ClickFun(){
		source.PlayOneShot (click , 1f);
	}
	public void Play(){
		ClickFun ();
		if (!isLocked) {
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
				GoogleMobileAdsDemoScript.instance.ShowInterstitial ();
			}
			// GamePlayManager reads this 1-based Vehicle value to choose the vehicle it spawns.
			PlayerPrefs.SetInt ("Vehicle" , activeObjectIdx+1);
			SceneManager.LoadScene ("Level Selection");
		}
	}
	public void Back(){
		ClickFun ();
		SceneManager.LoadScene ("Main Menu");
	}
	public void FreeCash(){

		// Offline, the notice slides in over 1 second and MoveNetworkLIne slides it out after 2
		// more; both tweens ignore time scale. Online, 100 is added to the balance.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			LeanTween.move(netWorkpb.GetComponent<RectTransform>(), new Vector3(0,0), 1).setIgnoreTimeScale(true).setEaseSpring().setOnComplete(MoveNetworkLIne);
		}
		else
		{
			PlayerPrefs.SetInt ("TotalEarning" , PlayerPrefs.GetInt ("TotalEarning") + 100 );
		}
	}
	void MoveNetworkLIne()
	{
		LeanTween.move(netWorkpb.GetComponent<RectTransform>(), new Vector3(-2000,0), 1).setIgnoreTimeScale(true).setEaseSpring().setDelay(2);
	}

}
