// The start: plays the part of Unity's player for the game's scripts. It builds each scene that the
// code loads, with the objects and components that the scripts look up, and reads the player's
// touches, keys and tilt and the physics' contacts, one command a line, from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	static readonly Color white = new Color(1, 1, 1), grey = new Color(0.5f, 0.5f, 0.5f), red = new Color(1, 0, 0);
	static readonly Color[] car_colors = { new Color(1, 0.9f, 0), new Color(0, 0.3f, 1), new Color(1, 0.5f, 0), new Color(0.6f, 0, 1) };

	public static void Main() {
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				Do(line);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	/// <summary>Makes the objects kept across levels, then loads Menu.</summary>
	public static void Boot() {
		PlayerLoop.Reset();
		PlayerLoop.scenes["Menu"] = Menu;
		PlayerLoop.scenes["Levels"] = Levels;
		PlayerLoop.scenes["Game"] = () => Obj("LOADLvl").AddComponent<LOADLvl>();
		PlayerLoop.scenes["Level_2"] = () => Race(false);
		PlayerLoop.scenes["Level_Hell"] = () => Race(true);
		PlayerLoop.scenes["Settings"] = Settings;
		PlayerLoop.scenes["Bike"] = Bike;
		PlayerLoop.Build(delegate {
			Obj("MApplication").AddComponent<MApplication>().worldViewArea = new Rect(-5, -3, 10, 6);
			Obj("MySounds").AddComponent<MySounds>();
			AdsManager ads = Obj("AdsManager").AddComponent<AdsManager>();
			ads.showInterstitialOnTimer = true;
			ads.interstitialTime = 30;
		});
		Do("load Menu");
	}

	/// <summary>Carries out one command; each but pause, wait and show then runs two frames.</summary>
	public static void Do(string line) {
		string[] w = line.Split(' ');
		switch (w[0]) {
		case "load": Application.LoadLevel(w[1]); break;
		case "tap": PlayerLoop.Send(GameObject.Find(w[1]), "OnMouseDown"); PlayerLoop.Send(GameObject.Find(w[1]), "OnMouseUp"); break;
		case "down": PlayerLoop.Send(GameObject.Find(w[1]), "OnMouseDown"); break;
		case "up": PlayerLoop.Send(GameObject.Find(w[1]), "OnMouseUp"); break;
		case "key": Input.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
		case "axis": Input.axes[w[1]] = Number(w[2]); break;
		case "tilt": Input.acceleration = new Vector3(Number(w[1]), 0, -1); break;
		case "slide": GameObject.Find(w[1]).GetComponent<MSlider>().Drag(Number(w[2])); break;
		case "hit": PlayerLoop.Hit(GameObject.Find(w[1]).GetComponent<Collider>(), GameObject.Find(w[2]).GetComponent<Collider>()); break;
		case "pause": PlayerLoop.SendAll("OnApplicationPause", w[1] == "1"); return;
		case "wait":
			for (int i = (int)Math.Round(Number(w[1]) / PlayerLoop.frame); i > 0; i--)
				PlayerLoop.Frame();
			return;
		case "show": Show(); return;
		default: Console.WriteLine("unknown command: " + line); return;
		}
		PlayerLoop.Frame();
		PlayerLoop.Frame();
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>What the player sees and hears.</summary>
	static void Show() {
		Console.WriteLine("level " + Application.loadedLevelName);
		foreach (GameObject g in PlayerLoop.objects.Where(g => g.activeInHierarchy)) {
			Renderer r = g.GetComponent<Renderer>();
			TextMesh t = g.GetComponent<TextMesh>();
			if ((r && r.enabled) || (t && t.text != ""))
				Console.WriteLine("  " + g.name + " " + g.transform.position + (r && r.enabled ? " " + r.material.color : "") + (t ? " \"" + t.text + "\"" : ""));
		}
		foreach (AudioSource s in UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(s => s.isPlaying))
			Console.WriteLine("  playing " + s.clip.name + " at volume " + s.volume);
	}

	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		if (parent)
			g.transform.parent = parent.transform;
		return g;
	}

	static GameObject Shown(GameObject g, Color color) {
		g.AddComponent<MeshRenderer>().material.color = color;
		return g;
	}

	static GameObject Button(string name, float x, float y, GameObject parent = null) {
		GameObject g = Shown(Obj(name, x, y, 0, parent), white);
		g.AddComponent<MButton>();
		return g;
	}

	static GameObject Text(string name, string text, float x, float y) {
		GameObject g = Obj(name, x, y);
		g.AddComponent<TextMesh>().text = text;
		return g;
	}

	static Transform Prefab(GameObject g) {
		PlayerLoop.Prefab(g);
		return g.transform;
	}

	static GameObject Car(string name, Color color, bool player) {
		GameObject g = Shown(Obj(name), color);
		g.AddComponent<Rigidbody>();
		g.AddComponent<Collider>().size = new Vector3(2, 1.5f, 4);
		g.AddComponent<MoveCar>();
		g.AddComponent<PlayerControl>();
		g.AddComponent<CarBotAI>();
		if (player)
			g.AddComponent<CarUI>();
		return g;
	}

	static void Arrows() {
		Button("Up1Btn", 3, 1);
		Button("Dwn1Btn", -3, 1);
		Button("Up2Btn", 3, -1);
		Button("Dwn2Btn", -3, -1);
		Button("PlayBtn", 0, -4);
	}

	static void Menu() {
		GameObject root = Obj("GarageRoot");
		Obj("car", 0, 0, 0, root).AddComponent<Rigidbody>();
		Shown(Obj("garage", 0, -1, 0, root), grey);
		Garage garage = root.AddComponent<Garage>();
		Transform[][] models = Enumerable.Range(1, 3).Select(m => car_colors.Select((c, i) => Prefab(Car("car" + m + "_" + i, c, true))).ToArray()).ToArray();
		garage.car1_colors = models[0];
		garage.car2_colors = models[1];
		garage.car3_colors = models[2];
		Arrows();
		GameObject ctrl = Button("CtrlBtn", 4, -4);
		ctrl.AddComponent<ControlSetting>();
		Shown(Obj("CtrlArrIcon", 4, -4, 0, Obj("CtrlArrBtn", 4, -4, 0, ctrl)), white);
		Shown(Obj("CtrlRulIcon", 4, -4, 0, Obj("CtrlRulBtn", 4, -4, 0, ctrl)), white);
	}

	static void Levels() {
		Obj("LevelSettings").AddComponent<LevelSettings>();
		Shown(Obj("Lvl1Tick", -2, 2, 0, Button("Lvl1Btn", -2, 2)), white);
		Shown(Obj("Lvl2Tick", 2, 2, 0, Button("Lvl2Btn", 2, 2)), white);
		Arrows();
		Text("PlayersText", "2", 0, 1).AddComponent<LabelUpUi>();
		Text("LapsText", "3", 0, -1).AddComponent<LabelUpUi>();
	}

	static void Race(bool hell) {
		GameObject car = Car("car", white, true);
		Obj("InitCars").AddComponent<InitCars>().bot_car_types = new[] { Prefab(Car("bot", red, false)) };
		Obj("Camera", 0, 10, -13).AddComponent<CameraFollowCar>().target = car.GetComponent<Rigidbody>();
		Text("CenterText", "", 0, 3);
		Text("BestText", "", 0, 5).AddComponent<ShowLabel>();
		Obj("Game").AddComponent<Game>();
		Obj("MyMusic").AddComponent<MyMusic>();
		// Eight markers round a circle of radius 100 that starts and ends at the grid, heading +z.
		for (int i = 1; i <= 8; i++)
			Obj("Mark" + i, 100 * (float)Math.Cos(i * Math.PI / 4) - 100, 0, 100 * (float)Math.Sin(i * Math.PI / 4)).AddComponent<Track>();
		GameObject controls = Obj("Controls");
		controls.AddComponent<InitControl>();
		Button("MoveWheel", -4, -3, controls);
		Button("MoveLeft", -5, -3, controls);
		Button("MoveRight", -3, -3, controls);
		Button("MoveForward", 5, -2);
		Button("MoveBack", 5, -4);
		if (!hell)
			return;
		GameObject light = Obj("Light", 0, 20, 0);
		light.AddComponent<Light>();
		light.AddComponent<LightMercanie>();
		Shown(Obj("Wheel", 10, 5, 30), red).AddComponent<AnimatRot>();
		GameObject ball = Shown(Obj("FireBall", 0, 5, 50), red);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<FireBall>();
		Obj("Watcher", 20, 5, 0).AddComponent<CameraLookAt>().target = ball.transform;
		Obj("Triangle", -10, 0, 20).AddComponent<test>();
	}

	static void Settings() {
		Settings settings = Obj("Settings").AddComponent<Settings>();
		settings.SoundPanel = Shown(Obj("SoundPanel"), grey);
		settings.SoundPanel.AddComponent<MUIComponent>().width = 12;
		settings.mslider = Shown(Obj("MusicSlider", 0, 1), white).AddComponent<MSlider>();
		settings.sslider = Shown(Obj("SoundSlider", 0, -1), white).AddComponent<MSlider>();
		Button("BackBtn", -4, 3);
		Button("MusicBtn", -3, 1);
		Button("SoundBtn", -3, -1);
	}

	static void Bike() {
		Obj("track", 0, -0.5f, 0).AddComponent<Collider>().size = new Vector3(2000, 1, 2000);
		GameObject bike = Shown(Obj("bike", 0, 2, 0), red);
		// The bike's own layer, and those of the mark and the wall, are not in its rays' mask.
		bike.layer = 8;
		bike.AddComponent<Rigidbody>();
		bike.AddComponent<Collider>().size = new Vector3(1, 2, 2);
		bike.AddComponent<BikeControl>().sparks = Prefab(Shown(Obj("sparks"), new Color(1, 0.9f, 0)));
		GameObject finish = Obj("FinishMark", 0, 0, 100);
		finish.layer = 1;
		Collider mark = finish.AddComponent<Collider>();
		mark.isTrigger = true;
		mark.size = new Vector3(40, 10, 1);
		GameObject wall = Shown(Obj("wall", 30, 0, 0), grey);
		wall.layer = 1;
		wall.AddComponent<Collider>().size = new Vector3(1, 5, 2000);
		Text("BestText", "", 0, 5).AddComponent<ShowLabel>();
		Obj("Game").AddComponent<Game>();
	}
}
