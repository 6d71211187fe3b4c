// The start: plays the main menu and one level as a player would and prints what the screens show.
using System;
using UnityEngine;

public static class Program {

	public static void Main () {
		Game.Setup();
		BikeSelectMenuScript menu = Game.MainMenu();
		menu.selectBike2();
		menu.selectBike1();
		Console.WriteLine("Main menu: bike 2 locked: " + menu.bike2lock.activeSelf + ", bike 3 locked: " + menu.bike3lock.activeSelf + ", selected bike: " + PlayerPrefs.GetInt("selectedBike"));

		SceneConrtoller scene = Game.Level(1);
		Game.Touch("Accelerate", true);
		Game.Frames(300);
		Game.Touch("Accelerate", false);
		Game.Frames(200);
		Game.Contact("bike", "finish", true);
		Game.Frames(1);
		Console.WriteLine(Application.loadedLevelName + " complete: " + scene.gameComplete.activeSelf + ", time " + scene.theTime.text + ", score " + scene.score.text + ", best score " + scene.theBestScore.text);
		scene.btn_gamecomplete_next.onClick.Invoke();
		Console.WriteLine("Next: " + Application.loadedLevelName);
	}
}
