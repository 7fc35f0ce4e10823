// The start: does the engine's part for the game's scripts on the stand-in in stubs/. It builds the
// scenes "mainMenu" and "desert" as the editor would, loads the menu, then runs one command a line
// from standard input, one frame after each (see the README). The argument "offline" leaves the ad
// ids empty, so that no ad loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

bool offline = args.Contains ("offline");
EngineHost.RegisterScene ("mainMenu", BuildMenu);
EngineHost.RegisterScene ("desert", BuildDesert);
SceneManager.LoadScene ("mainMenu");
EngineHost.Frame ();
for (string line; (line = Console.ReadLine ()) != null;) {
	if (line.Trim () == "")
		continue;
	Console.WriteLine ("> " + line.Trim ());
	try {
		Run (line.Trim ().Split (' ', 2));
	} catch (Exception e) {
		e = e.InnerException ?? e;
		Console.WriteLine ("error: " + e.GetType ().Name + ": " + e.Message);
	}
	EngineHost.Frame ();
}
// The engine saves PlayerPrefs when the app quits.
PlayerPrefs.Save ();

void Run (string[] command)
{
	string arg = command.Length > 1 ? command [1] : null;
	switch (command [0]) {
	case "show":
		Show ();
		return;
	case "wait":
		// The frame after the command is the last of them.
		for (long n = (long)Math.Round (double.Parse (arg) / EngineHost.FrameSeconds); n > 1; n--)
			EngineHost.Frame ();
		return;
	case "level":
		// A level button carries two handlers: player.Awake reads OverallLevel, PlayUI reads CurrentLevel.
		int level = int.Parse (arg);
		mainMenu menu = (mainMenu)Active (typeof (mainMenu));
		if (!menu.Mode1Button [level - 1].interactable) {
			Console.WriteLine ("level " + level + " is locked");
			return;
		}
		menu.OverAllCurrentLevel (level);
		menu.Mode1LevelSelected (level);
		return;
	case "hit":
		// The car drives to the object and into its trigger.
		GameObject target = EngineHost.Objects.FirstOrDefault (g => g.name == arg) ?? throw new ArgumentException ("no active object " + arg);
		GameObject car = ((player)Active (typeof (player))).gameObject;
		car.transform.position = target.transform.position;
		if (!EngineHost.Enter (car, target))
			Console.WriteLine (arg + " has no enabled trigger");
		return;
	}
	// Type.Method [arg]: what a button does.
	string[] name = command [0].Split ('.');
	Type type = typeof (GameManager).Assembly.GetType (name [0]) ?? throw new ArgumentException ("no type " + name [0]);
	MethodInfo method = type.GetMethod (name [name.Length - 1]) ?? throw new ArgumentException ("no method " + command [0]);
	object[] parameters = arg == null ? new object[0]
		: new[] { method.GetParameters () [0].ParameterType == typeof (int) ? int.Parse (arg) : (object)arg };
	object result = method.Invoke (Active (type), parameters);
	if (result != null)
		Console.WriteLine (result);
}

UnityEngine.Object Active (Type type)
{
	return UnityEngine.Object.FindObjectOfType (type) ?? throw new ArgumentException ("no active " + type.Name);
}

// The loaded scene, the time scale and each active object, one a line.
void Show ()
{
	Console.WriteLine ("scene " + EngineHost.SceneName + ", timeScale " + Time.timeScale);
	foreach (GameObject g in EngineHost.Objects) {
		string line = g.name;
		if (g.GetComponent<Text> () is Text text)
			line += " text \"" + text.text.Replace ("\n", "\\n") + "\"";
		if (g.GetComponent<Button> () is Button button)
			line += " interactable " + button.interactable + (button.image.sprite ? " sprite " + button.image.sprite.name : "");
		if (g.GetComponent<AudioSource> () is AudioSource audio)
			line += " volume " + audio.volume;
		if (g.GetComponent<MonoBehaviour> () != null)
			line += " at " + g.transform.position + " rotation " + g.transform.rotation.eulerAngles;
		Console.WriteLine (line);
	}
}

GameObject Make (string name, bool active = true, GameObject parent = null)
{
	GameObject g = new GameObject (name);
	g.SetActive (active);
	g.transform.SetParent (parent?.transform);
	return g;
}

// Makes each GameObject field of the component an object of the field's name.
Dictionary<string, GameObject> MakeFields (Component owner, params string[] shown)
{
	Dictionary<string, GameObject> made = new Dictionary<string, GameObject> ();
	foreach (FieldInfo f in owner.GetType ().GetFields ().Where (f => f.FieldType == typeof (GameObject)))
		f.SetValue (owner, made [f.Name] = Make (f.Name, shown.Contains (f.Name)));
	return made;
}

void BuildMenu ()
{
	GameObject manager = Make ("GameManager");
	manager.AddComponent<AudioSource> ();
	manager.AddComponent<GameManager> ();

	AdsManager ads = Make ("AdsManager").AddComponent<AdsManager> ();
	foreach (string id in new[] { "BannerAdId", "InterstitialAdId", "RewardedVideoId", "UnityAdId" })
		typeof (AdsManager).GetField (id, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (ads, offline ? "" : "test-" + id);
	ads.Banner_Size = AdsManager.BannerSize.Smart;
	ads.Banner_Position = AdsManager.BannerAt.Bottom;

	mainMenu menu = Make ("menu").AddComponent<mainMenu> ();
	Dictionary<string, GameObject> made = MakeFields (menu, "mainPanel", "img1", "car1Btn", "fwdBtn1", "backBtn1");
	void Under (string parent, string children)
	{
		foreach (string child in children.Split (' '))
			made [child].transform.SetParent (made [parent].transform);
	}
	Under ("mainPanel", "Adbtn soundOnBtn soundOffBtn");
	Under ("selectJeebPanel", "fwdBtn1 fwdBtn2 fwdBtn3 fwdBtn4 backBtn1 backBtn2 backBtn3 backBtn4 img1 img2 img3 img4 car2Price car3Price car4Price");
	// Each car's select and buy buttons sit on its picture.
	Under ("img1", "car1Btn");
	Under ("img2", "car2Btn carBuy2");
	Under ("img3", "car3Btn carBuy3");
	Under ("img4", "car4Btn carBuy4");
	menu.totalCoins = Make ("coins").AddComponent<Text> ();
	menu.RewardedByAdOrNotText = Make ("adText", true, menu.RewardedByAdOrNotPanel).AddComponent<Text> ();
	menu.Mode1Button = Enumerable.Range (1, 15).Select (n => Make ("btn" + n, true, menu.checkPointModePanel).AddComponent<Button> ()).ToArray ();
	foreach (Button b in menu.Mode1Button)
		b.interactable = false;
}

void BuildDesert ()
{
	PlayUI ui = Make ("UI").AddComponent<PlayUI> ();
	MakeFields (ui);
	ui.nextBtn = Make ("nextBtn", true, ui.levelCompletePanel).AddComponent<Button> ();
	ui.timertextLevel = Make ("timer", true, ui.playPanel).AddComponent<Text> ();
	GameObject timerImg = Make ("timerImg", true, ui.playPanel);
	Text hudCoins = Make ("hudCoins", true, ui.playPanel).AddComponent<Text> ();
	ui.Arrows = new Sprite { name = "Arrows" };
	ui.Steering = new Sprite { name = "Steering" };
	ui.ChangeControlBtn = Make ("controlBtn", true, ui.playPanel).AddComponent<Button> ();
	ui.ChangeControlBtn.image.sprite = ui.Steering;

	// Level n starts at x = 1000 n: three checkpoints to the left and right in turn, two coins.
	ui.Mode1Levels = new GameObject[15];
	Transform[] starts = new Transform[15];
	GameObject Thing (string name, string tag, bool active, GameObject level, float x, float z)
	{
		GameObject g = Make (name, active, level);
		g.tag = tag;
		g.AddComponent<BoxCollider> ();
		g.transform.position = new Vector3 (level.transform.position.x + x, 0, z);
		return g;
	}
	for (int n = 1; n <= 15; n++) {
		GameObject level = ui.Mode1Levels [n - 1] = Make ("L" + n, false);
		level.transform.position = new Vector3 (1000 * n, 0, 0);
		starts [n - 1] = Make ("start", true, level).transform;
		starts [n - 1].position = level.transform.position;
		level.AddComponent<CheckPointsScript> ().CheckPoints = Enumerable.Range (1, 3)
			.Select (k => Thing ("cp" + k, "CheckPointTrophy", false, level, k % 2 == 1 ? 100 : -100, 200 * k)).ToArray ();
		for (int k = 1; k <= 2; k++)
			Thing ("coin" + k, "Coin", true, level, 0, 200 * k - 100);
	}

	// The camera starts where it follows the car, 3 above the start spot.
	LookAt look = Make ("camera").AddComponent<LookAt> ();
	look.transform.position = new Vector3 (1000 * GameManager.OverallLevel, 3, 0);
	for (int k = 1; k <= 4; k++) {
		GameObject car = Make ("P" + k, PlayerPrefs.GetInt ("Car1") == k);
		typeof (LookAt).GetField ("P" + k).SetValue (look, car);
		player p = car.AddComponent<player> ();
		p.timerImg = timerImg;
		p.timerText = ui.timertextLevel.gameObject;
		p.PlayerLevelPositions = starts;
		p.totalCoins = hudCoins;
	}
}
