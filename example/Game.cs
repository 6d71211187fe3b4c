// The engine's part, which Unity plays in the game: builds the scenes in code, wired as the
// inspector would, runs the frames and delivers touches and contacts.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Game {

	/// <summary>
	/// Fills the build list in order: index 0 is "mainmenu" and 1 to 18 are "level1" to "level18",
	/// so levelCount is 19. Clearing it first lets the setup run again, as each test's constructor
	/// does, without doubling the list.
	/// </summary>
	public static void Setup () {
		Application.scenesInBuild.Clear();
		Application.scenesInBuild.Add("mainmenu");
		for (int level = 1; level <= 18; level++) {
			Application.scenesInBuild.Add("level" + level);
		}
	}

	/// <summary>
	/// Loading index 0 first drops every object that is not kept through loads. The menu is then
	/// wired, and Begin sends Awake and Start only after every field is set, so the scripts see
	/// their references. Only bike 1's marker stays active.
	/// </summary>
	public static BikeSelectMenuScript MainMenu () {
		Application.LoadLevel("mainmenu");
		BikeSelectMenuScript menu = Make("BikeMenu").AddComponent<BikeSelectMenuScript>();
		menu.scoreKeeper = menu.gameObject.AddComponent<ScoreKeeperScript>();
		// The RectTransform takes the place of the panel's Transform and keeps its parent. It is
		// added before the bike objects are made, so they hang under it and their positions add up
		// through it.
		menu.bikeSelectionPanel = Make("BikeMenu/panel").AddComponent<RectTransform>();
		menu.bike1Selected = Make("BikeMenu/panel/bike1/selected");
		menu.bike2Selected = Make("BikeMenu/panel/bike2/selected");
		menu.bike3Selected = Make("BikeMenu/panel/bike3/selected");
		menu.bike2Selected.SetActive(false);
		menu.bike3Selected.SetActive(false);
		menu.bike2lock = Make("BikeMenu/panel/bike2/lock");
		menu.bike3lock = Make("BikeMenu/panel/bike3/lock");
		menu.bike2points = Make("BikeMenu/panel/bike2/points");
		menu.bike3points = Make("BikeMenu/panel/bike3/points");
		GameObject music = new GameObject("music");
		music.AddComponent<AudioSource>();
		music.AddComponent<backgroundMusic>();
		Begin();
		return menu;
	}

	/// <summary>
	/// Loads by build index, so Level(1) is "level1". Every panel, button, text and body is made
	/// before Begin. Bodies sit along x: bike 0, slowZone 100, speedZone 200, tnt 500, box 750,
	/// farBox 1600, spinner 2000 and finish 3000.
	/// </summary>
	public static SceneConrtoller Level (int level) {
		Application.LoadLevel(level);
		Make("PauseCanvas/bg");
		foreach (string button in new[] { "levelComplete/menubackground/repeat", "levelComplete/menubackground/next", "levelComplete/menubackground/mainmenu", "gameover_Adload/menubackground/LevelSkip", "gameover_Adload/menubackground/mainmenu", "gameover_Adload/menubackground/repeat", "gameover_AdNotLoad/menubackground/mainmenu", "gameover_AdNotLoad/menubackground/repeat1", "bg1/watchAd/no", "bg1/watchAd/yes", "skipLevel/watchAd/nextLevel" }) {
			Make("gamecompleteObject/" + button).AddComponent<Button>();
		}
		foreach (string text in new[] { "finalscore", "finalscore/score", "finaltime", "finaltime/thetime", "bestscore", "bestscore/thebestscore" }) {
			Make("gamecompleteObject/" + text).AddComponent<Text>();
		}
		SceneConrtoller scene = Make("SceneController").AddComponent<SceneConrtoller>();
		scene.gameObject.AddComponent<AudioSource>();
		scene.scoreKeeper = scene.gameObject.AddComponent<ScoreKeeperScript>();
		scene.guiTimeText = Make("HUD/time").AddComponent<Text>();

		GameObject bike = Body("bike", "bikebody", 0);
		bike.AddComponent<BikeController>().sceneController = scene;
		Body("bike/rider", "player", 0);
		// One button per action, named after the enum value, which is the name Touch looks up.
		foreach (ControlButtonScript.myAction action in Enum.GetValues<ControlButtonScript.myAction>()) {
			Make("Controls/" + action).AddComponent<ControlButtonScript>().action = action;
		}
		Body("finish", "finish", 3000);
		Body("ground", "ground", 0);
		Body("slowZone", "Untagged", 100).AddComponent<SlowOrSpeedTime>().slowTime = true;
		Body("speedZone", "Untagged", 200).AddComponent<SlowOrSpeedTime>();
		Body("tnt", "Untagged", 500).AddComponent<TNTScript>();
		Body("box", "box", 750);
		Body("farBox", "box", 1600);
		GameObject snow = Make("snow");
		snow.AddComponent<ParticleSystem>();
		snow.AddComponent<Renderer>();
		snow.AddComponent<SnowFallScript>();
		Make("camera").AddComponent<camMove>().transform.localPosition = new Vector3 (0, 0, -10);
		Body("spinner", "Untagged", 2000).AddComponent<piderrotatetest>();
		Begin();
		return scene;
	}

	// Makes the object at the path, and its parents where they are missing.
	static GameObject Make (string path) {
		// Example: "BikeMenu/panel/bike1" splits at its last slash into the name "bike1" and the
		// parent path "BikeMenu/panel". That path recurses down to "BikeMenu", whose slash index
		// is -1, so it gets no parent. A found object is reused and its parent is set again.
		int slash = path.LastIndexOf('/');
		GameObject made = GameObject.Find(path) ?? new GameObject(path.Substring(slash + 1));
		if (slash > 0) {
			made.transform.parent = Make(path.Substring(0, slash)).transform;
		}
		return made;
	}

	static GameObject Body (string path, string tag, float x) {
		GameObject body = Make(path);
		body.tag = tag;
		body.transform.localPosition = new Vector3 (x, 0, 0);
		body.AddComponent<Rigidbody2D>();
		body.AddComponent<Collider2D>();
		return body;
	}

	static void Begin () {
		Send("Awake");
		Send("Start");
	}

	static void Send (string message, object value = null) {
		// A copy is walked, so objects made while a message runs don't break the loop; they miss
		// that message. Inactive objects and those under an inactive parent are skipped.
		foreach (GameObject o in GameObject.sceneObjects.ToArray()) {
			if (o.activeInHierarchy) {
				o.SendMessage(message, value);
			}
		}
	}

	// The physics step runs only while time moves; Update runs every frame.
	public static void Frames (int count) {
		// Time.time grows by the whole deltaTime whatever the positive scale is, so 300 frames at
		// 0.02 add 6 seconds. Clearing keyDown after Update makes a key set by the caller count
		// for one frame only.
		for (int frame = 0; frame < count; frame++) {
			if (Time.timeScale > 0) {
				Time.time += Time.deltaTime;
				Send("FixedUpdate");
			}
			Send("Update");
			Input.keyDown = KeyCode.None;
		}
	}

	public static void Touch (string button, bool down) {
		ControlButtonScript control = GameObject.Find("Controls/" + button).GetComponent<ControlButtonScript>();
		if (down) {
			control.OnPointerDown(new PointerEventData());
		} else {
			control.OnPointerUp(new PointerEventData());
		}
	}

	// Both objects get the contact: a trigger's enter with the other's collider, or a collision.
	public static void Contact (string first, string second, bool trigger) {
		GameObject a = GameObject.Find(first), b = GameObject.Find(second);
		if (trigger) {
			a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
			b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
		} else {
			a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
			b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a });
		}
	}
}
