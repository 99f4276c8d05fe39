// The start: the host's part, building the scenes in code.
using System;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.Application;
using static UnityEngine.PlayerLoop;
using static UnityEngine.PlayerPrefs;

// Load fixes the level list and applies the load inside its own frame, which clears the scene, so
// the menu objects have to be built after it, as the next line does.
Scenes.Load("Main Menu");
// Click puts the mouse on the button's position, and Physics.Raycast here hits only a collider at
// exactly that point, so each button needs its own x.
Scenes.Click(Scenes.Menu().playButton);
Console.WriteLine("Play loads " + loadedLevelName);
// Set before Level 1 loads so that the level's first frame sees vehicle 2, which the tests show
// leaves only Car2 active.
SetInt("Vehicle", 2);
Scenes.Load("Level 1");
ManagerScript level = Scenes.Level();
// Half a second lets Start run before any coin arrives.
Frame(0.5f);
// Each pass sends a fresh coin collider to Car2 and advances half a second; the loop stops once a
// level load changes the loaded name.
while (loadedLevelName == "Level 1")
{
	level.Car2.SendMessage("OnTriggerEnter", new GameObject("coin").AddComponent<Collider>());
	Frame(0.5f);
}
Console.WriteLine(level.scorebar.text + "; " + loadedLevelName + " loads; GameOver " + GetString("GameOver") + ", Earning " + GetInt("Earning") + ", TotalEarning " + GetInt("TotalEarning") + ", Levels " + GetInt("Levels") + ", Time " + GetInt("Time"));

public static class Scenes
{
	public static void Load(string level)
	{
		// LoadLevel by name looks the name up in this array, so its order sets the indices; a name
		// not listed resolves to -1 and nothing loads.
		levels = new[] { "Main Menu", "Vehicle Selection", "Level 1", "Game Over" };
		LoadLevel(level);
		Frame(0f);
	}

	public static void Click(GameObject target)
	{
		Input.mousePosition = target.transform.position;
		Input.mouseUp = true;
		Frame(0.02f);
	}

	public static MainMenu Menu()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		MainMenu menu = new GameObject("Menu").AddComponent<MainMenu>();
		menu.playButton = Button(1f);
		menu.moreappsButton = Button(2f);
		menu.feedbackButton = Button(3f);
		menu.exitDialogYesButton = Button(4f);
		menu.exitDialogNoButton = Button(5f);
		menu.exitDialog = new GameObject("Exit Dialog");
		menu.exitDialog.transform.position.y = -15f;
		menu.trans = Hidden();
		return menu;
	}

	public static ManagerScript Level()
	{
		ManagerScript manager = new GameObject("Manager").AddComponent<ManagerScript>();
		manager.coinTarget = 3;
		manager.timebar = Label();
		manager.scorebar = Label();
		manager.Target = Label();
		manager.Coin = Label();
		manager.pop = Label();
		manager.popup = new GameObject("Popup");
		manager.pause = new GameObject("Pause");
		manager.restart = Hidden();
		manager.resume = Hidden();
		manager.menu = Hidden();
		manager.background = Hidden();
		manager.Car1 = Car(manager);
		manager.Car2 = Car(manager);
		manager.Car3 = Car(manager);
		return manager;
	}

	private static GameObject Button(float x)
	{
		GameObject button = new GameObject("Button");
		button.transform.position.x = x;
		button.AddComponent<Collider>();
		return button;
	}

	private static Text Label() => new GameObject("Text").AddComponent<Text>();

	private static GameObject Hidden()
	{
		GameObject panel = new GameObject("Panel");
		panel.SetActive(false);
		return panel;
	}

	private static GameObject Car(ManagerScript manager)
	{
		GameObject car = new GameObject("Car");
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		ScoreCounter counter = car.AddComponent<ScoreCounter>();
		counter.Scorer = manager;
		counter.Clip = new AudioClip();
		car.AddComponent<MoreScore>().moreScore = manager;
		car.AddComponent<Damaged>();
		car.AddComponent<waterFloat>();
		return car;
	}
}
