/*
 * Shows which of three bikes is chosen and which are unlocked, using the total score from
 * scoreKeeper and the "selectedBike" key in PlayerPrefs. Start reads the score once, hides the
 * lock and points markers of unlocked bikes and restores the saved choice. The select methods show
 * an interstitial ad and write a new choice back.
 */
using UnityEngine;

public class BikeSelectMenuScript : MonoBehaviour {
	
	public ScoreKeeperScript scoreKeeper;
	public GameObject bike1Selected, bike2Selected, bike3Selected;
	public GameObject bike2lock, bike3lock;
	public GameObject bike2points, bike3points;
	/// <summary>
	/// Both thresholds are compared with &gt;=, so a total of exactly 5000 unlocks bike 2 and 8000
	/// unlocks bike 3.
	/// </summary>
	private int unlockBike2Points=5000, unlockBike3Points=8000;
	public RectTransform bikeSelectionPanel;
	private int totalScore;

	// Use this for initialization
	void Start () {
		// The score is read only here, so points gained while this menu stays open unlock nothing
		// until Start runs again.
		totalScore = scoreKeeper.getTotalScore();
		if (totalScore >= unlockBike2Points) {
			bike2points.SetActive (false);
			bike2lock.SetActive (false);
		}
		if (totalScore >= unlockBike3Points) {
			bike3points.SetActive (false);
			bike3lock.SetActive (false);
		}
		if(PlayerPrefs.HasKey("selectedBike")) {
			// This is a copy of the position, so only x is changed below and y and z stay as they
			// were.
			Vector3 panelPosition = bikeSelectionPanel.transform.localPosition;
			int selectedBike = PlayerPrefs.GetInt ("selectedBike");
			if(selectedBike == 1) {
				bike1Selected.SetActive(true);
				bike2Selected.SetActive(false);
				bike3Selected.SetActive(false);
			}
			if(selectedBike == 2) {
				bike1Selected.SetActive(false);
				bike2Selected.SetActive(true);
				bike3Selected.SetActive(false);
				panelPosition.x = -100.2174f;
				bikeSelectionPanel.transform.localPosition = panelPosition;
			}
			if(selectedBike == 3) {
				bike1Selected.SetActive(false);
				bike2Selected.SetActive(false);
				bike3Selected.SetActive(true);
				panelPosition.x = -234.5015f;
				bikeSelectionPanel.transform.localPosition = panelPosition;
			}
		} else {
			// With no saved choice, bike 1 is stored as the default, and the highlight objects
			// keep their scene state.
			PlayerPrefs.SetInt("selectedBike", 1 );
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void selectBike1() {
		PlayerPrefs.SetInt ("selectedBike", 1);
		bike1Selected.SetActive(true);
		bike2Selected.SetActive(false);
		bike3Selected.SetActive(false);
		EasyMobile.AdManager.ShowInterstitialAd ();
	}
	
	public void selectBike2() {
		EasyMobile.AdManager.ShowInterstitialAd ();
		if (totalScore >= unlockBike2Points) {
			PlayerPrefs.SetInt ("selectedBike", 2);
			bike1Selected.SetActive(false);
			bike2Selected.SetActive(true);
			bike3Selected.SetActive(false);
		}

	}

	public void selectBike3() {
		EasyMobile.AdManager.ShowInterstitialAd ();
		if (totalScore >= unlockBike3Points) {
			PlayerPrefs.SetInt ("selectedBike", 3);
			bike1Selected.SetActive (false);
			bike2Selected.SetActive (false);
			bike3Selected.SetActive (true);
		}
	}
}
