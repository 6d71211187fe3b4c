/*
 * Drives the game's scripts through the Game host and checks what they leave in scene fields,
 * PlayerPrefs, Time and the ad stubs. xUnit builds a new instance for each test, so the
 * constructor resets the shared statics first. The ad counters are never reset, so a test that
 * counts ads reads a baseline.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class GameTests {

	public GameTests () {
		Game.Setup();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Time.deltaTime = 0.02f;
		Screen.width = 1024;
		RewardBasedVideoAd.noFill = false;
	}

	static Rigidbody2D Body (string name) {
		return GameObject.Find(name).GetComponent<Rigidbody2D>();
	}

	/// <summary>
	/// No frame runs after the finish contact; tests that look at the end panels run one more frame
	/// themselves.
	/// </summary>
	static SceneConrtoller Finish (int level, int frames) {
		SceneConrtoller scene = Game.Level(level);
		Game.Touch("Accelerate", true);
		Game.Frames(frames);
		Game.Contact("bike", "finish", true);
		return scene;
	}

	[Fact]
	public void BikeMenuUnlocksByTotalScoreAndSavesTheTappedBike () {
		// Bests of 3000 on levels 1 and 2 make a total of 6000 before the menu's scripts start,
		// which unlocks bike 2 but not bike 3.
		Game.Level(1).scoreKeeper.saveScore(3000);
		Game.Level(2).scoreKeeper.saveScore(3000);
		BikeSelectMenuScript menu = Game.MainMenu();
		// Each tap, on a locked bike too, adds one interstitial.
		int interstitials = EasyMobile.AdManager.interstitialsShown;
		Assert.Equal(1, PlayerPrefs.GetInt("selectedBike"));
		Assert.False(menu.bike2lock.activeSelf || menu.bike2points.activeSelf);
		Assert.True(menu.bike3lock.activeSelf && menu.bike3points.activeSelf);

		menu.selectBike3();
		Assert.Equal(1, PlayerPrefs.GetInt("selectedBike"));
		Assert.True(menu.bike1Selected.activeSelf && !menu.bike3Selected.activeSelf);
		menu.selectBike2();
		Assert.Equal(2, PlayerPrefs.GetInt("selectedBike"));
		Assert.True(menu.bike2Selected.activeSelf && !menu.bike1Selected.activeSelf);
		Assert.Equal(interstitials + 2, EasyMobile.AdManager.interstitialsShown);

		menu = Game.MainMenu();
		Assert.Equal(-100.2174f, menu.bikeSelectionPanel.transform.localPosition.x);
	}

	[Fact]
	public void ControlButtonsDriveTheBike () {
		Game.Level(1);
		Rigidbody2D bike = Body("bike");
		Game.Touch("Accelerate", true);
		Game.Frames(2);
		float speed = bike.velocity.x;
		Game.Frames(1);
		// With the stub's unit-mass AddForce, the velocity rises by the accelerate force every
		// physics step. With no drag, it stays put once the button is released.
		Assert.True(speed > 0 && bike.velocity.x > speed);
		Game.Touch("Accelerate", false);
		speed = bike.velocity.x;
		Game.Frames(1);
		Assert.Equal(speed, bike.velocity.x);

		Game.Touch("Brake", true);
		Game.Frames(1);
		// BikeController's brake force of velocity × -0.5 halves the speed in one step, which lies
		// inside this range.
		Assert.InRange(bike.velocity.x, 0.01f, speed - 0.01f);
		Game.Touch("Brake", false);

		Game.Touch("leanBack", true);
		Game.Frames(1);
		Assert.True(bike.rotation > 0);
		Game.Touch("leanBack", false);
		float rotation = bike.rotation;
		Game.Touch("LeanForward", true);
		Game.Frames(1);
		Assert.True(bike.rotation < rotation);
	}

	[Fact]
	public void ClockStartsOnAccelerateAndTheBestScoreStays () {
		// At 0.5 s a frame, 4 idle frames leave the clock blank. Finish(1, 7) then runs 7 frames,
		// 3.5 s, shown as "00:03:50". The slower second run of 50 frames scores lower and leaves
		// the best at 1200.
		Time.deltaTime = 0.5f;
		SceneConrtoller scene = Game.Level(1);
		Game.Frames(4);
		Assert.Equal("", scene.guiTimeText.text);
		scene = Finish(1, 7);
		Assert.Equal("00:03:50", scene.guiTimeText.text);
		Assert.Equal("1200", scene.score.text);

		scene = Finish(1, 50);
		Assert.Equal("1100", scene.score.text);
		Assert.Equal("1200", scene.theBestScore.text);
	}

	[Fact]
	public void LevelEndShowsItsPanel () {
		SceneConrtoller scene = Finish(1, 5);
		Game.Frames(1);
		Assert.True(scene.gameComplete.activeSelf && scene.finalScore.gameObject.activeSelf);
		Assert.False(scene.gameover_AdLoad.activeSelf || scene.gameover_NoAdLoad.activeSelf);
		Assert.Equal(scene.guiTimeText.text, scene.theTime.text);
		Assert.Equal("1200", scene.theBestScore.text);
		Assert.Equal("win", scene.GetComponent<AudioSource>().played[0].name);

		scene = Finish(18, 5);
		Game.Frames(1);
		Assert.True(scene.gameover_NoAdLoad.activeSelf && !scene.gameComplete.activeSelf && !scene.gameover_AdLoad.activeSelf);

		scene = Game.Level(1);
		// The fall ends the level first, so the later finish contact is ignored; the panel shows
		// only after the next frame.
		Game.Contact("bike", "ground", false);
		Game.Contact("bike", "finish", true);
		Assert.False(scene.gameover_AdLoad.activeSelf);
		Game.Frames(1);
		Assert.True(scene.gameover_AdLoad.activeSelf && !scene.gameComplete.activeSelf);

		// With no fill the rewarded ad fails to load, so the fall gets the no-ad panel.
		RewardBasedVideoAd.noFill = true;
		scene = Game.Level(1);
		Game.Contact("bike", "ground", false);
		Game.Frames(1);
		Assert.True(scene.gameover_NoAdLoad.activeSelf && !scene.gameover_AdLoad.activeSelf);
	}

	[Fact]
	public void PauseStopsTime () {
		SceneConrtoller scene = Game.Level(1);
		scene.pauseResumeGame();
		Assert.True(scene.pauseObject.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		scene.pauseResumeGame();
		Assert.False(scene.pauseObject.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ButtonsAndEscapeLoadScenes () {
		Game.Level(3).btn_gamecomplete_next.onClick.Invoke();
		Assert.Equal(4, Application.loadedLevel);
		SceneConrtoller scene = Game.Level(3);
		Time.timeScale = 0.3f;
		scene.btn_gamecomplete_repeat.onClick.Invoke();
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Game.Level(3).btn_gameover_Adload_mainmenu.onClick.Invoke();
		Assert.Equal("mainmenu", Application.loadedLevelName);
		Game.Level(3).pauseResumeGame();
		// Escape counts for one frame only, since Frames clears it; pressed while paused, it
		// returns to the menu and restores the time scale.
		Input.keyDown = KeyCode.Escape;
		Game.Frames(1);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void RewardedAdSkipsTheLevel () {
		SceneConrtoller scene = Game.Level(2);
		Game.Contact("bike", "ground", false);
		Game.Frames(1);
		scene.btn_gameover_Adload_LevelSkip.onClick.Invoke();
		Assert.True(scene.watchAd.activeSelf && !scene.gameover_AdLoad.activeSelf);
		scene.btnWatchAdNo.onClick.Invoke();
		Assert.True(scene.gameover_NoAdLoad.activeSelf && !scene.watchAd.activeSelf);

		scene.btn_gameover_Adload_LevelSkip.onClick.Invoke();
		// The stub's Show rewards the ad at once, and one frame later the skip dialog is up.
		// Moving on stores 1 under level 2's bare name, the skipped mark, and loads level 3.
		scene.btnWatchAdYes.onClick.Invoke();
		Game.Frames(1);
		Assert.True(scene.skipLevelDialog.activeSelf);
		scene.btnSkippedNextLevel.onClick.Invoke();
		Assert.Equal(1, PlayerPrefs.GetInt("level2"));
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void SoundSettingSwitchesLevelAndMusic () {
		Game.MainMenu();
		SceneConrtoller scene = Game.Level(1);
		AudioSource music = GameObject.Find("music").GetComponent<AudioSource>();
		PlayerPrefs.SetInt("soundOnOff", 1);
		Game.Frames(1);
		Assert.True(scene.GetComponent<AudioSource>().enabled && music.enabled);
		PlayerPrefs.SetInt("soundOnOff", 0);
		Game.Frames(1);
		Assert.False(scene.GetComponent<AudioSource>().enabled || music.enabled);
	}

	[Fact]
	public void TimeZonesSetTheTimeScaleForThePlayer () {
		Game.Level(1);
		// Only the rider sets the scale: the box entering the slow zone leaves it at 1, and a
		// collision with the zone counts as well as a trigger.
		Game.Contact("rider", "slowZone", true);
		Assert.Equal(0.3f, Time.timeScale);
		Game.Contact("rider", "speedZone", true);
		Assert.Equal(1f, Time.timeScale);
		Game.Contact("box", "slowZone", true);
		Assert.Equal(1f, Time.timeScale);
		Game.Contact("rider", "slowZone", false);
		Assert.Equal(0.3f, Time.timeScale);
	}

	[Fact]
	public void TntPushesBoxesWithinItsRadius () {
		Game.Level(1);
		// No frame runs, so the push comes as the level starts. The box is 250 from the TNT at x
		// 500, the far box 1100 and the bike 500.
		Assert.Equal(75000f, Body("box").velocity.x);
		Assert.Equal(0f, Body("farBox").velocity.magnitude);
		Assert.Equal(0f, Body("bike").velocity.magnitude);
	}

	[Fact]
	public void SnowDrawsOnItsLayer () {
		Game.Level(1);
		Assert.Equal("snow", GameObject.Find("snow").GetComponent<Renderer>().sortingLayerName);
	}

	[Fact]
	public void CameraMovesForKnownWidths () {
		Game.Level(1);
		Assert.Equal("(7, 6, -10)", GameObject.Find("camera").transform.localPosition.ToString());
		Screen.width = 1000;
		Game.Level(1);
		Assert.Equal("(0, 0, -10)", GameObject.Find("camera").transform.localPosition.ToString());
	}

	[Fact]
	public void SpinnerTurnsEachPhysicsStep () {
		Game.Level(1);
		Game.Frames(1);
		// One physics step at 0.02 s gives -600 × 0.02 = -12.
		Assert.Equal(-600 * Time.deltaTime, Body("spinner").rotation);
	}
}
