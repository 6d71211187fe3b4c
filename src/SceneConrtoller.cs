using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using GoogleMobileAds.Api;
using GoogleMobileAds;

public class SceneConrtoller : MonoBehaviour {
	public Text guiTimeText;
	public Image pauseBackground;
	public Text finalScore;
	public Text score;
	public Text finalTime;
	public Text theTime;
	public Text bestScore;
	public Text theBestScore;
	public ScoreKeeperScript scoreKeeper;

	private float startTime;
	private bool gamePaused;
	private bool gameOver;
	private int endScore;
	public int maximumScore = 1200;
	public int maximumLevels = 18;
	private bool beginTimer;
	public GameObject pauseObject;
	public GameObject watchAd;
	public GameObject skipLevelDialog;
	public Button btnWatchAdYes, btnWatchAdNo, btnSkippedNextLevel;
	public AudioClip winningSound;
	public AudioClip btnSound;
	private AudioSource src;

	private AdRequest request;
	private RewardBasedVideoAd rewardBasedVideo;


	public GameObject gameover_AdLoad;
	public Button btn_gameover_Adload_LevelSkip, btn_gameover_Adload_repeat, btn_gameover_Adload_mainmenu;

	public GameObject gameover_NoAdLoad;
	public Button btn_gameover_AdNotload_repeat, btn_gameover_AdNotload_mainmenu;

	public GameObject gameComplete;
	public Button btn_gamecomplete_repeat, btn_gamecomplete_mainmenu, btn_gamecomplete_next;

	private int currentHr;
	private GameObject googleAd;
	private bool isClosed, finalgameover, isRewarded;
	private int winAdCount;
	private int count;
	private IEnumerator showBannerAd() {
		Debug.Log ("Bottom Ad");
		yield return new WaitForSeconds (0.1f);
		AdsCotroller.ShowAdsBnner ();
	}

	bool isadNotLoad, isAdLoad;

	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder ()
			.Build();
	}

	private void RequestRewardBasedVideo()
	{

		#if UNITY_EDITOR
		string adUnitId = "unused";
		#elif UNITY_ANDROID
		string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";
		#elif UNITY_IPHONE
		string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";
		#else
		string adUnitId = "unexpected_platform";
		#endif

		// Register for ad events.

		rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
		rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
		rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

		// Load the rewarded video ad.
		rewardBasedVideo.LoadAd(createAdRequest(), adUnitId);
	}

	// Use this for initialization
	void Awake () {
	}

	void buttonManage(){
		//game over button listeners
		btn_gameover_Adload_LevelSkip.onClick.AddListener (() => {
			skipLevel();
		});
		btn_gameover_Adload_repeat.onClick.AddListener (() => {
			repeat();
		});
		btn_gameover_Adload_mainmenu.onClick.AddListener (() => {
			goToMainMenu();
		});
		btn_gameover_AdNotload_repeat.onClick.AddListener (() => {
			repeat();
		});
		btn_gameover_AdNotload_mainmenu.onClick.AddListener (() => {
			goToMainMenu();
		});
		//levelcomplete buttons listeners

		btn_gamecomplete_next.onClick.AddListener(() => {
			nextLevel();
		});
		btn_gamecomplete_repeat.onClick.AddListener (() => {
			repeat();
		});
		btn_gamecomplete_mainmenu.onClick.AddListener (() => {
			goToMainMenu();
		});

		btnWatchAdYes.onClick.AddListener (() => {
			skipLevelYes();
		});
		btnWatchAdNo.onClick.AddListener (() => {
			skipLevelNo();
		});
		btnSkippedNextLevel.onClick.AddListener (() => {
			skipnextLevel();
		});
	}
	void Start () {
		winAdCount = 0;

		isRewarded = false;
		isClosed = false;
		isAdLoad = false;
		isadNotLoad = false;

		AdsCotroller.HideAds ();

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		src = GetComponent<AudioSource>();
		// Get singleton reward based video ad reference.
		rewardBasedVideo = RewardBasedVideoAd.Instance;

		RequestRewardBasedVideo ();
		winningSound = Resources.Load ("win") as AudioClip;
		btnSound = Resources.Load ("btn") as AudioClip;


		// levelcomplete gameobject
		pauseObject = GameObject.Find ("PauseCanvas/bg");

		gameComplete = GameObject.Find ("gamecompleteObject/levelComplete");
		btn_gamecomplete_repeat=GameObject.Find("gamecompleteObject/levelComplete/menubackground/repeat").GetComponent<Button>();
		btn_gamecomplete_next=GameObject.Find("gamecompleteObject/levelComplete/menubackground/next").GetComponent<Button>();
		btn_gamecomplete_mainmenu=GameObject.Find("gamecompleteObject/levelComplete/menubackground/mainmenu").GetComponent<Button>();

		//gameover Ad load gameobject
		gameover_AdLoad = GameObject.Find ("gamecompleteObject/gameover_Adload");
		btn_gameover_Adload_LevelSkip=GameObject.Find("gamecompleteObject/gameover_Adload/menubackground/LevelSkip").GetComponent<Button>();
		btn_gameover_Adload_mainmenu=GameObject.Find("gamecompleteObject/gameover_Adload/menubackground/mainmenu").GetComponent<Button>();
		btn_gameover_Adload_repeat=GameObject.Find("gamecompleteObject/gameover_Adload/menubackground/repeat").GetComponent<Button>();

		finalScore = GameObject.Find ("gamecompleteObject/finalscore").GetComponent<Text>();
		score = GameObject.Find ("gamecompleteObject/finalscore/score").GetComponent<Text>();
		finalTime = GameObject.Find ("gamecompleteObject/finaltime").GetComponent<Text>();
		theTime = GameObject.Find ("gamecompleteObject/finaltime/thetime").GetComponent<Text>();
		bestScore = GameObject.Find ("gamecompleteObject/bestscore").GetComponent<Text>();
		theBestScore = GameObject.Find ("gamecompleteObject/bestscore/thebestscore").GetComponent<Text>();

		//gameover Ad not load gameobject
		gameover_NoAdLoad = GameObject.Find ("gamecompleteObject/gameover_AdNotLoad");
		btn_gameover_AdNotload_mainmenu=GameObject.Find("gamecompleteObject/gameover_AdNotLoad/menubackground/mainmenu").GetComponent<Button>();
		btn_gameover_AdNotload_repeat=GameObject.Find("gamecompleteObject/gameover_AdNotLoad/menubackground/repeat1").GetComponent<Button>();

		//Watch Ad gameobject
		watchAd = GameObject.Find ("gamecompleteObject/bg1");
		btnWatchAdNo=GameObject.Find("gamecompleteObject/bg1/watchAd/no").GetComponent<Button>();
		btnWatchAdYes=GameObject.Find("gamecompleteObject/bg1/watchAd/yes").GetComponent<Button>();

		//Skip level Gameobject
		skipLevelDialog = GameObject.Find ("gamecompleteObject/skipLevel");

		btnSkippedNextLevel=GameObject.Find("gamecompleteObject/skipLevel/watchAd/nextLevel").GetComponent<Button>();

		gameover_AdLoad.SetActive (false);
		gameover_NoAdLoad.SetActive (false);
		skipLevelDialog.SetActive (false);
		watchAd.SetActive (false);
		gameComplete.SetActive (false);
		pauseObject.SetActive (false);
		finalScore.gameObject.SetActive (false);
		finalTime.gameObject.SetActive (false);
		bestScore.gameObject.SetActive (false);
		buttonManage ();

	}

	void Update () {
		if (isadNotLoad && gameOver) {
			Debug.Log ("isAdNotLoad is true,....");
			finalScore.gameObject.SetActive (true);
			finalTime.gameObject.SetActive (true);
			bestScore.gameObject.SetActive (true);
			gameover_NoAdLoad.SetActive (true);
			if (isadNotLoad) {
				isadNotLoad = false;
			}
			gameOver = false;
			isClosed = false;
			isAdLoad = false;
		}
		if(isadNotLoad==false && isAdLoad==false && gameOver){
			Debug.Log ("Ad still not loaded......");
			finalScore.gameObject.SetActive (true);
			finalTime.gameObject.SetActive (true);
			bestScore.gameObject.SetActive (true);
			gameover_NoAdLoad.SetActive (true);
			gameOver = false;
			isClosed = false;
			isadNotLoad = false;
			isAdLoad = false;
		}

		if (isClosed && gameOver) {

			Debug.Log ("isClosed....");
			watchAd.SetActive (false);
			gameover_NoAdLoad.SetActive (true);
			isClosed = false;
			gameOver = false;
			isadNotLoad = false;
			isAdLoad = false;
		}

		if (isAdLoad && gameOver) {
			Debug.Log ("Button Reload off,,,,");
			gameover_AdLoad.SetActive (true);
			if (isAdLoad) {
				isAdLoad = false;
			}
			gameOver = false;
			isClosed = false;
			isadNotLoad = false;
		}


		if(isRewarded){
			Debug.Log ("Rewarded....");
			skipLevelDialog.SetActive (true);
			gameOver = false;
			isClosed = false;
			isadNotLoad = false;
			isAdLoad = false;
		}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Time.timeScale = 1f;
			Application.LoadLevel (0);
		}
		if (PlayerPrefs.GetInt ("soundOnOff") == 1) {
			gameObject.GetComponent<AudioSource>().enabled = true;
		} else {
			gameObject.GetComponent<AudioSource>().enabled = false;
		}
	}

	void FixedUpdate () {
		updateGUITime();
	}

	void updateGUITime() {
		if(gameOver || !beginTimer) {
			return;
		}
		float timeSinceStart = Time.time - startTime;
		int minutes = (int)timeSinceStart / 60;
		int seconds = (int)timeSinceStart % 60;
		int fraction = (int)(timeSinceStart * 100) % 100;
		guiTimeText.text = string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
		calculateScore (minutes, seconds);
	}

	public void pauseResumeGame() {
		playClickSound();
		Debug.Log ("paused");
		gamePaused = !gamePaused;
		StartCoroutine (winAd ());

		if(gamePaused) {
			showHidePausedMenu();
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1f;
			showHidePausedMenu();
		}
	}

	void showHidePausedMenu() {
		playClickSound();
		if(gamePaused) {
			pauseObject.SetActive (true);
		} else {

			pauseObject.SetActive (false);
		}
	}

	public void repeat(){
		Debug.Log ("Reloading Game.....");
		Time.timeScale = 1f;
		playClickSound();
		Application.LoadLevel (Application.loadedLevelName);
	}

	public void goToMainMenu() {
		Time.timeScale = 1f;
		EasyMobile.AdManager.ShowInterstitialAd ();
		AdsCotroller.ShowAds ();
		Application.LoadLevel("mainmenu");
	}
	public void showEveryplay(){
	}

	private void playClickSound() {
		src.PlayOneShot(btnSound, 1.0f);
	}

	IEnumerator winAd() {

		yield return new WaitForSeconds(0.2f);
		EasyMobile.AdManager.ShowInterstitialAd ();
		AdsCotroller.ShowAds ();
		Debug.Log ("Show Intersial Ad...");
	}

	public void showGameOver(bool fallen) {
		Debug.Log ("............"+fallen);

		gameOver = fallen;

		finalScore.gameObject.SetActive (true);
		finalTime.gameObject.SetActive (true);
		bestScore.gameObject.SetActive (true);
		theTime.text = guiTimeText.text;
		if(!fallen) {
			if (Application.loadedLevel != maximumLevels) {
				gameComplete.SetActive (true);
				Debug.Log ("Game Winner");
				finalgameover = true;
				src.PlayOneShot(winningSound, 1.0f);
			} else {
				gameover_NoAdLoad.SetActive (true);
			}
			score.text = "" + endScore;
			scoreKeeper.saveScore(endScore);
		}
		theBestScore.text = "" + scoreKeeper.getScore();
		Debug.Log ("Game....."+winAdCount);
		if (winAdCount == 0) {
			StartCoroutine (winAd ());
			winAdCount++;

		}
	}

	void calculateScore(int minutes, int seconds) {
		int totalSeconds = minutes * 60 + seconds;

		if (totalSeconds < 20) {
			endScore = maximumScore;
		} 

		if (totalSeconds > 20) {
			endScore = maximumScore - 100;
		} 
		if(totalSeconds > 40) {
			endScore = maximumScore - 200;
		} 
		if(totalSeconds > 50) {
			endScore = maximumScore - 300;
		} 
		if(totalSeconds > 60) {
			endScore = maximumScore - 400;
		}
		if(totalSeconds > 70) {
			endScore = maximumScore - 500;
		}
		if(totalSeconds > 90) {
			endScore = maximumScore - 600;
		}
		if(totalSeconds > 100) {
			endScore = maximumScore - 700;
		}
		if(totalSeconds > 110) {
			endScore = maximumScore - 800;
		}
	}

	public void startTimer() {
		if(beginTimer) {
			return;
		}
		beginTimer = true;
		startTime = Time.time;
	}

	public void stopTimer() {
		beginTimer = false;
	}

	public void nextLevel() {
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	public void skipnextLevel(){
		PlayerPrefs.SetInt (Application.loadedLevelName, 1);
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	public void skipLevel(){
		if (PlayerPrefs.GetInt ("skipLevel", 0) < 2) {
			gameComplete.SetActive (false);
			finalScore.gameObject.SetActive (false);
			finalTime.gameObject.SetActive (false);
			bestScore.gameObject.SetActive (false);
			gameover_AdLoad.SetActive (false);
			gameover_NoAdLoad.SetActive (false);
			watchAd.SetActive (true);
			Debug.Log ("Watching Ad...." + rewardBasedVideo.IsLoaded ());
		} else {
			Debug.Log ("Timing Remaining Dialog...");
		}
	}

	public void skipLevelNo(){
		watchAd.SetActive (false);
		finalScore.gameObject.SetActive (true);
		finalTime.gameObject.SetActive (true);
		bestScore.gameObject.SetActive (true);
		gameover_AdLoad.SetActive (false);
		gameover_NoAdLoad.SetActive (true);


	}

	public void skipLevelYes(){
		Debug.Log ("" + rewardBasedVideo.IsLoaded () + " ...Ad is Loaded??... " + PlayerPrefs.GetInt ("skipLevel", 0));

		if (rewardBasedVideo.IsLoaded ()) {
		
			rewardBasedVideo.Show ();
		} else {
			print ("Reward based video ad is not ready yet.");
		}
	}
	public void HandleRewardBasedVideoLoaded(object sender, EventArgs args) {
		isAdLoad = true;
		print("HandleRewardBasedVideoLoaded event received......(SceneController....)");
	}

	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
		print("HandleRewardBasedVideoFailedToLoad event received with message: "+args.Message);
		isadNotLoad = true;
	}

	public void HandleRewardBasedVideoOpened(object sender, EventArgs args) {
		print("HandleRewardBasedVideoOpened event received");
	}

	public void HandleRewardBasedVideoStarted(object sender, EventArgs args) {
		print("HandleRewardBasedVideoStarted event received");
	}

	public void HandleRewardBasedVideoClosed(object sender, EventArgs args) {
		if (!isRewarded) {
			isClosed = true;
		}
		print("HandleRewardBasedVideoClosed event received...."+isRewarded);
	}

	public void HandleRewardBasedVideoRewarded(object sender, Reward args) {
		isRewarded = true;

	}

	public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args) {
		print("HandleRewardBasedVideoLeftApplication event received");
	}

	void OnDestroy () {
		rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdOpening -= HandleRewardBasedVideoOpened;
		rewardBasedVideo.OnAdStarted -= HandleRewardBasedVideoStarted;
		rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
		rewardBasedVideo.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
	}

	void skiplevel1(){
		skipLevelDialog.SetActive (true);

	}

}
