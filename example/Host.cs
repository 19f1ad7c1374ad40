// Does Unity's part for the scripts in src/: builds the scenes they run in (with blank placeholders
// for art), calls Awake, Start and Update, and takes typed button clicks and keys.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	public static string scene;
	// The object holding the scene's script, which takes the button clicks.
	public static GameObject script;
	public static readonly List<GameObject> objects = new List<GameObject>();
	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> {
		["Truck Selection"] = TruckSelection, ["Game Play"] = GamePlay, ["Game Over"] = GameOverScene,
	};

	// Builds a scene that the example holds and calls Awake, then Start; false for any other.
	public static bool Load(string name)
	{
		if (!scenes.TryGetValue(name, out var build))
			return false;
		scene = name;
		objects.Clear();
		build();
		foreach (var o in objects)
			o.SendMessage("Awake");
		foreach (var o in objects)
			o.SendMessage("Start");
		return true;
	}

	// Runs one frame with these keys held; gives the name of a scene asked for that the example does not hold.
	public static string Frame(params KeyCode[] keys)
	{
		Time.deltaTime = 1 / 60f;
		Input.held.UnionWith(keys);
		foreach (var o in objects)
			if (o.activeSelf)
				o.SendMessage("Update");
		Input.held.Clear();
		var asked = SceneManager.requested;
		SceneManager.requested = null;
		return asked == null || Load(asked) ? null : asked;
	}

	static GameObject Make(string name, float x = 0, float y = 0, bool shown = true, bool ui = false)
	{
		var o = new GameObject(name);
		if (ui)
			o.AddComponent<RectTransform>();
		o.transform.position = new Vector3(x, y);
		o.SetActive(shown);
		objects.Add(o);
		return o;
	}

	static void TruckSelection()
	{
		script = Make("Main Camera");
		script.AddComponent<Camera>();
		script.AddComponent<AudioSource>();
		var car = script.AddComponent<CarChange>();
		car.vehicleList = new Transform[3];
		car.details = new Image[3];
		car.prices = new Transform[3];
		for (int i = 0; i < 3; i++) {
			car.vehicleList[i] = Make("truck " + (i + 1), i * 10, 0, i == 0).transform;
			car.details[i] = Make("detail " + (i + 1), shown: i == 0).AddComponent<Image>();
			car.prices[i] = Make("price " + (i + 1), shown: i == 0).transform;
		}
		car.rightButton = Make("rightButton");
		car.leftButton = Make("leftButton");
		car.selectButton = Make("selectButton");
		car.selectButton.AddComponent<Button>();
		car.buybutton = Make("buybutton");
		car.lockSprite = Make("lockSprite");
		car.insuficientCash = Make("insuficientCash", -10000, ui: true);
		car.netWorkpb = Make("netWorkpb", -2000, ui: true);
		car.totalEarningTxt = Make("totalEarningTxt", ui: true).AddComponent<Text>();
		car.cameraOffset = new Vector3(0, 3);
		car.click = new AudioClip();
	}

	static void GamePlay()
	{
		script = Make("GamePlayManager");
		var manager = script.AddComponent<GamePlayManager>();
		manager.spawn_Points_Holder = Make("spawn points");
		manager.parking_Points_Holder = Make("parking points");
		for (int i = 1; i <= 20; i++)
			foreach (var holder in new[] { manager.spawn_Points_Holder, manager.parking_Points_Holder }) {
				var point = Make(holder.name.Split(' ')[0] + " " + i, i * 10, holder == manager.spawn_Points_Holder ? 0 : 50).transform;
				point.rotation = System.Numerics.Quaternion.CreateFromYawPitchRoll(i * 0.3f, 0, 0);
				point.SetParent(holder.transform);
			}
		manager.vehicleList = new Transform[3];
		for (int i = 0; i < 3; i++)
			manager.vehicleList[i] = Make("truck " + (i + 1), shown: false).transform;
	}

	static void GameOverScene()
	{
		script = Make("GameOver");
		var over = script.AddComponent<GameOver>();
		over.crash = Make("crash", shown: false);
		over.timeUp = Make("timeUp", shown: false);
		over.levelComplete = Make("levelComplete", shown: false);
		over.loading = Make("loading", shown: false);
		over.nextButton = Make("nextButton", ui: true);
		over.nextButton.AddComponent<Button>().interactable = false;
		over.nextButton.AddComponent<Image>();
		over.restartButton = Make("restartButton", ui: true);
		over.restartButton.AddComponent<Button>();
		foreach (var button in new[] { over.nextButton, over.restartButton })
			button.AddComponent<bubbleEffect>().enabled = false;
		over.netWorkpb = Make("netWorkpb", -2000, -185, ui: true);
		over.totalEarningTxt = Make("totalEarningTxt", ui: true).AddComponent<Text>();
		over.timeTxt = Make("timeTxt", ui: true).AddComponent<Text>();
		over.source = script.AddComponent<AudioSource>();
		over.clip = new AudioClip();
	}

	static void Print()
	{
		Console.WriteLine("== " + scene);
		foreach (var o in objects) {
			var t = o.transform;
			var line = o.name + ": " + (o.activeSelf ? "shown " : "hidden ") + t.position;
			if (!t.rotation.IsIdentity)
				line += " rotation " + t.rotation;
			if (o.GetComponent<Text>() is Text text)
				line += " \"" + text.text + "\"";
			if (o.GetComponent<Button>() is Button button)
				line += button.interactable ? " interactable" : " not interactable";
			if (t.localScale.x != 1)
				line += " scale " + t.localScale.x.ToString("0.###");
			Console.WriteLine(line);
		}
	}

	// Loads the scene named (Truck Selection when none is), then takes one line of input at a time:
	// a method of the scene's script is a click, Escape holds that key, an empty line clicks nothing.
	public static void Main(string[] args)
	{
		var name = args.Length > 0 ? args[0] : "Truck Selection";
		if (!Load(name)) {
			Console.WriteLine("Scene not held by the example: " + name);
			return;
		}
		Frame();
		Print();
		string input;
		while ((input = Console.ReadLine()) != null) {
			var keys = input == "Escape" ? new[] { KeyCode.Escape } : new KeyCode[0];
			if (input != "" && input != "Escape")
				script.SendMessage(input);
			for (int i = 0; i < 60; i++)
				if (Frame(i == 0 ? keys : new KeyCode[0]) is string asked) {
					Console.WriteLine("Scene asked for: " + asked);
					return;
				}
			Print();
		}
	}
}
