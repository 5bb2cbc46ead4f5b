// The Unity player's part: builds the menu (scene 0) and level 1 (scene 1) as their scene files
// would, then plays them at 60 frames a second, pressing what a player would press.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	static MenuCanvas menu;
	static GameObject truck, destination;
	static GUISkin levelSkin;
	static readonly string[] watchedPrefs = { "Sound Status", "NextLevel", "UnlockedLevel2", "UnityAd" };
	static string[] prefsBefore;

	static void Main()
	{
		Screen.width = 1280;
		Screen.height = 720;
		Engine.sceneLoader = n =>
		{
			Console.WriteLine("scene " + n + " loaded");
			if (n == 0) BuildMenu(); else if (n == 1) BuildLevel1();
		};
		prefsBefore = watchedPrefs.Select(Pref).ToArray();
		Engine.LoadScene(0);
		Step("menu opens", 1);
		menu.PlayClick();
		Step("Play", 0.5f);
		menu.Level1Grasss();
		Step("Level1Grasss", 0.1f);
		Step("intro, until the controls come on", 9);
		truck.SendMessage("OnTriggerEnter", destination.GetComponent<Collider>());
		Step("drive into the destination", 0.5f);
		ClickButton(levelSkin.customStyles[(int)Buttons.Button01]);
		Step("deliver", 1);
		ClickButton(levelSkin.customStyles[4]);
		Step("level clear: Next", 1 / 60f);
		Step("menu opens on level selection", 0.5f);
	}

	/// <summary>Runs the frames of one step and prints what it shows and changed.</summary>
	static void Step(string name, float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Frame(1 / 60f);
		var shown = menu != null
			? new[] { menu.MainMenu, menu.LevelSelection, menu.QuitSelection, menu.Level2LockBtn }.Where(o => o.activeInHierarchy).Select(o => o.name)
			: Engine.drawn.Where(d => d.kind == "Label" || d.kind == "Button" && d.style.name == "Button01" || d.style.name == "LevelClear").Select(d => d.kind == "Label" ? d.text : d.style.name);
		var prefs = watchedPrefs.Select(Pref).ToArray();
		var changed = watchedPrefs.Where((key, i) => prefs[i] != prefsBefore[i]).Select(key => key + "=" + Pref(key)).ToArray();
		prefsBefore = prefs;
		Console.WriteLine(name + ": on screen [" + string.Join(", ", shown) + "]; prefs changed [" + string.Join(", ", changed) + "]");
	}

	static string Pref(string key)
	{
		return key == "Sound Status" ? PlayerPrefs.GetString(key) : PlayerPrefs.GetInt(key).ToString();
	}

	static void ClickButton(GUIStyle style)
	{
		var rect = Engine.drawn.First(d => d.kind == "Button" && d.style == style).rect;
		Engine.Click(new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2));
	}

	static GameObject Make(string name, bool active = true, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.SetActive(active);
		return go;
	}

	static void BuildMenu()
	{
		menu = Make("MenuCanvas").AddComponent<MenuCanvas>();
		menu.MainMenu = Make("MainMenu");
		menu.LevelSelection = Make("LevelSelection", false);
		menu.QuitSelection = Make("QuitSelection", false);
		menu.SondOffBtn = Make("SondOffBtn");
		menu.SondONBtn = Make("SondONBtn");
		menu.Level2LockBtn = Make("Level2LockBtn");
		menu.Level3LockBtn = Make("Level3LockBtn");
		menu.Level4LockBtn = Make("Level4LockBtn");
		menu.Level5LockBtn = Make("Level5LockBtn");
		menu.Level6LockBtn = Make("Level6LockBtn");
		menu.Level7LockBtn = Make("Level7LockBtn");
		menu.Level8LockBtn = Make("Level8LockBtn");
		foreach (var button in new[] { menu.Level2LockBtn, menu.Level3LockBtn, menu.Level4LockBtn, menu.Level5LockBtn, menu.Level6LockBtn, menu.Level7LockBtn, menu.Level8LockBtn })
			button.transform.SetParent(menu.LevelSelection.transform);
		menu.BackgroundMusic = Make("BackgroundMusic");
		menu.BackgroundMusic.AddComponent<AudioSource>();
		var camera = Make("MenuCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<MenuCamRotation>().speed = 5;
	}

	static void BuildLevel1()
	{
		menu = null;
		var names = new[] { "Sheet", "Button", "Box", "LevelClearBox", "Next", "Resume", "Menu", "Restart", "Pause", "Timer",
			"PausedTitle", "LevelClear", "MissionFailed", "Style13", "Style14", "Style15", "Style16", "TimerText", "Mode1", "Mode2",
			"Mode3", "LightsOff", "LightsOn", "Banner", "Continue", "Forward", "Reverse" };
		names[(int)Buttons.Button01] = "Button01";
		levelSkin = new GUISkin { customStyles = names.Select(n => new GUIStyle { name = n }).ToArray() };
		var click = new AudioClip { name = "btn_click" };

		var animationCam = Make("AnimationCam").AddComponent<Camera>();
		var carCam = Make("CarCam").AddComponent<Camera>();
		carCam.enabled = false;
		var uiCam = Make("UICam", false);

		truck = Make("Truck", tag: "Player");
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<AudioSource>();
		truck.AddComponent<CheckPoint>();
		truck.AddComponent<ArrowPointerDestroy>();
		var pick = truck.AddComponent<PlayerPick>();
		pick.guiSkin = levelSkin;
		pick.RecivedChar1 = Make("RecivedChar1", false);
		pick.RecivedChar2 = Make("RecivedChar2", false);
		pick.GrassCrats = Make("GrassCrats");
		pick.DestinationPoint = destination = Make("DestinationPoint", tag: "Destination");
		destination.AddComponent<BoxCollider>();
		pick.FireworkPrefab = Make("Fireworks");
		pick.FireworkPoint = Make("FireworkPoint");
		pick.FireworkSound = new AudioClip { name = "fireworks" };
		pick.MissionEndAnimations = Make("MissionEndAnimations", false);
		var end = pick.MissionEndAnimations.AddComponent<Level1EndAnimations>();
		end.AnimationCam = animationCam;
		end.CarCam = carCam;
		end.UICam = uiCam;
		end.Gas = Make("Gas");
		end.Brake = Make("Brake");
		end.Right = Make("Right");
		end.Left = Make("Left");
		end.Handbrake = Make("Handbrake");
		end.KMH = Make("KMH");
		end.RPM = Make("RPM");

		var manager = Make("GameManager");
		manager.AddComponent<AudioSource>();
		var run = manager.AddComponent<GameManagerzz>();
		run.guiSkin = levelSkin;
		run.btn_click = click;
		run.timer = 300;
		run.SaveContinueTime = 120;
		run.PlayerPos = truck;
		run.CameraPos = carCam.gameObject;
		run.PlayerResetPoint = Make("PlayerResetPoint");

		var positions = Make("ObjectsPositions").AddComponent<Level1ObjectsPositions>();
		var straws = Enumerable.Range(1, 4).Select(i => Make("Straw" + i)).ToArray();
		foreach (var straw in straws)
		{
			straw.AddComponent<Rigidbody>();
			straw.AddComponent<ObjectsDrop>();
		}
		positions.Straw1 = straws[0];
		positions.Straw2 = straws[1];
		positions.Straw3 = straws[2];
		positions.Straw4 = straws[3];
		positions.Straw1Pos = Make("Straw1Pos");
		positions.Straw2Pos = Make("Straw2Pos");
		positions.Straw3Pos = Make("Straw3Pos");
		positions.Straw4Pos = Make("Straw4Pos");

		var intro = Make("CamAnimations").AddComponent<Level1CamAnimations>();
		intro.AnimationCam = animationCam;
		intro.CarCam = carCam;
		intro.UICam = uiCam;
		intro.Character1 = Make("Character1");
		intro.Character2 = Make("Character2");
		intro.DriverCharacter = Make("DriverCharacter");
	}
}
