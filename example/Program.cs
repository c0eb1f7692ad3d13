// The console host: does the engine's part for the game's scripts on the stand-in in stubs/. It builds
// the scenes the code loads, registers the assets it loads, steps frames and takes typed commands.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Host
{
	public const float Frame = 0.02f;
	public static readonly string[] Animals = { "Deer", "Boar", "Bear", "Wolf" };

	public static void Main(string[] args)
	{
		if (Array.IndexOf(args, "--android") >= 0)
			Application.platform = RuntimePlatform.Android;
		Setup();
		Run("load MainMenu");
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			Run(line);
		}
	}

	public static void Setup()
	{
		foreach (string t in new[] { "GamePlay/timebar_clock", "GamePlay/timebar", "GamePlay/timebar_back", "Images/Gameplay/zoomgear1", "Images/Gameplay/zoomgear2",
			"Images/Gameplay/Fire", "Images/Gameplay/Zoom", "Images/Gameplay/Reload", "Images/Gameplay/left arrow", "Images/Gameplay/right arrow" })
			Engine.RegisterAsset(t, new Texture2D(100, 100));
		Engine.RegisterAsset("GUISkins/TimeFont", new GUISkin());
		foreach (string s in new[] { "Button Click2", "NearExplosionA", "Slow Bullet shoot sound effect1", "Gun Loading", "Gun Loading1", "countdown", "EnvironmentSound", "GamePlayBackgroundMusic", "level failed", "level complete" })
			Engine.RegisterAsset("Sound/" + s, new AudioClip());
		foreach (string w in Enum.GetNames(typeof(WeaponSelectionScript.WeaponType))) {
			Engine.RegisterAsset("Sound/" + w + "Starting", new AudioClip());
			Engine.RegisterAsset("Sound/" + w + "Reloading", new AudioClip());
		}
		Engine.RegisterAsset("Prefabs/Loading", new GameObject("Loading"));
		GameObject bullet = new GameObject("Bullet");
		bullet.AddComponent<Bullet>();
		bullet.AddComponent<Rigidbody>();
		Make("BulletCamera", bullet).SetActive(false);
		Engine.RegisterAsset("Models/Bullet", bullet);
		foreach (string e in new[] { "impactDirt", "impactWater", "impactBlood" }) {
			GameObject g = new GameObject(e);
			g.AddComponent<ParticleSystem>();
			Engine.RegisterAsset("Models/BulletImpacts/Resources/effects/" + e, g);
		}
		Engine.RegisterScene("MainMenu", BuildMainMenu);
		Engine.RegisterScene("MoreScene", BuildMoreScene);
		Engine.RegisterScene("LoadingForGame", () => Make("Loading").AddComponent<LoadingForGame>());
		Engine.RegisterScene("LevelSelectionScene", () => { });
		Engine.RegisterScene("WeaponSelectionScene", () => { });
		for (int i = 1; i <= 20; i++) {
			int level = i;
			Engine.RegisterScene("Level" + level, () => BuildLevel(level));
		}
	}

	public static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	static GameObject Button(string name, GameObject parent = null, int tagging = 0, string tag = "Untagged")
	{
		GameObject g = Make(name, parent, tag);
		g.AddComponent<DialogButton>().Tagging = tagging;
		g.AddComponent<SpriteRenderer>();
		return g;
	}

	static GameObject Text(string name, GameObject parent = null)
	{
		GameObject g = Make(name, parent);
		g.AddComponent<TextMesh>();
		return g;
	}

	static void BuildMainMenu()
	{
		Make("SceneSwitcher").AddComponent<SceneSwitcher>();
		foreach (string b in new[] { "PlayButton", "MoreButton", "RateUsButton", "StoreButton", "FBlike", "GameCenter", "Achievements" })
			Button(b, null, 0, "Button");
		Button("OkButton", Make("LockedMissionDialog"));
		GameObject rating = Make("RatingDialog");
		rating.AddComponent<RatingDialog>();
		foreach (string b in new[] { "button_likeit", "button_notnow", "button_bug" })
			Button(b, rating);
		GameObject camera = Make("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<MainMenuTouchScript>().mainCamera = camera.transform;
		Make("MainMenu").AddComponent<MainMenuScript>();
	}

	static void BuildMoreScene()
	{
		Make("SceneSwitcher").AddComponent<SceneSwitcher>();
		Text("text_total_cash");
		Text("text_total_rank");
		Button("Back Btn");
		Make("HUDCamera", null, "HUDCamera").AddComponent<Camera>();
		GameObject offers = Make("OfferButtons");
		for (int i = 1; i <= 5; i++)
			Button("offer" + i, offers, i);
		Make("MoreScene").AddComponent<MoreScene>().offerButtons = offers;
	}

	public static void BuildLevel(int level)
	{
		GameConstants.levelNo = level;
		Make("CameraParams").AddComponent<CameraParams>();
		GameObject pause = Make("GamePauseDialog");
		pause.AddComponent<GamePauseDialog>();
		foreach (string b in new[] { "pause_resume_button", "pause_quit_button", "pause_restart_button" })
			Button(b, pause);
		Text("pause_objective_text", pause);
		GameObject over = Make("GameOverDialog");
		over.AddComponent<GameOverDialog>();
		Make("gameover_failed_bg", over);
		Make("gameover_complete_bg", over);
		foreach (string b in new[] { "gameover_button_quit", "gameover_button_restart", "gameover_button_next", "gameover_button_mainmenu" })
			Button(b, over);
		foreach (string t in new[] { "text_headshot_value", "text_reward_value", "text_target_objective", "text_total_points_value" })
			Text(t, over);
		GameObject objective = Make("ObjectiveDialog", null, "GameObjectiveDialog");
		Make("bg", objective);
		Button("BeginButton", objective);
		Text("ObjectiveDialogText", objective);
		Text("ObjectivePrice", objective);
		foreach (string t in new[] { "ObjectiveText", "Text_Kill", "Text_Level", "Text_Score", "Text_Time", "Level_Num", "Bullet_Num", "Current_Bullet_Num" })
			Text(t);
		Make("HeadshotText").AddComponent<MeshRenderer>();
		Button("PauseButton");
		Make("Timer").AddComponent<GameTimer>();
		Make("TimeBar");
		Make("Scope").AddComponent<MeshRenderer>();
		GameObject muzzle = Make("Muzzle");
		for (int i = 0; i < 10; i++)
			Make("HealthBar" + i, null, "HealthBar");
		GameObject ground = Make("Dirt", null, "Dirt");
		ground.layer = 9;
		BoxCollider box = ground.AddComponent<BoxCollider>();
		box.center = new Vector3(0, -0.5f, 0);
		box.size = new Vector3(400, 1, 400);

		GameObject rig = Make("Player");
		rig.transform.position = new Vector3(0, 1.5f, 0);
		GameObject camera = Make("Main Camera", rig, "MainCamera");
		camera.AddComponent<Camera>();
		GameObject[] weapons = new GameObject[5];
		foreach (WeaponSelectionScript.WeaponType type in Enum.GetValues(typeof(WeaponSelectionScript.WeaponType))) {
			GameObject weapon = Make(type.ToString(), camera);
			weapon.AddComponent<AudioSource>();
			weapon.AddComponent<Animation>();
			FPS fps = weapon.AddComponent<FPS>();
			fps.nosel = Make("nosel", weapon).transform;
			fps.muzzlePrefab = muzzle;
			fps.crosshair = new Texture2D(64, 64);
			fps.crosshair2 = new Texture2D(64, 64);
			fps.gunPower = 5;
			weapon.SetActive(false);
			weapons[(int)type] = weapon;
		}
		Make("GamePlay").AddComponent<GamePlay>().playerWeaponsArray = weapons;

		string target = LevelSelection.targetNames[level - 1];
		int count = Math.Max(LevelSelection.normalKill[level - 1], Math.Max(LevelSelection.headshotKill[level - 1], LevelSelection.headshotRowKill[level - 1]));
		List<Enemy> animals = new List<Enemy>();
		for (int i = 0; i <= count; i++)
			animals.Add(Animal(i < count ? target + (i + 1) : Array.Find(Animals, a => a != target), new Vector3(6 * i - 3 * count, 0, 20)));
		GameObject area = Make("Area", null, "Area");
		area.AddComponent<Area>().animals = animals.ToArray();
		DeerMovementScript movement = Make("deer movement").AddComponent<DeerMovementScript>();
		movement.doAlert = level == 3;
		movement.deers = animals.ConvertAll(a => a.transform).ToArray();

		GameObject helicopter = Make("helicopter");
		helicopter.AddComponent<AudioSource>();
		helicopter.AddComponent<ItweenMoveTest>();
		iTweenPath path = Make("helipath").AddComponent<iTweenPath>();
		path.pathName = "helipath";
		path.nodes.AddRange(new[] { new Vector3(-50, 30, 60), new Vector3(50, 30, 60), new Vector3(50, 30, 120) });
		GameObject fire = Make("fire");
		fire.AddComponent<ParticleSystem>().startColor = new Color(1, 1, 1, 0.2f);
		fire.AddComponent<Light>();
		fire.AddComponent<AudioSource>();
		fire.AddComponent<FireAudio>();
		ParticleHelper helper = fire.AddComponent<ParticleHelper>();
		helper.varyAlpha = helper.varyIntensity = true;
		helper.alphaRate = 0.1f;
		helper.intensityRate = 0.5f;
		fire.AddComponent<Fire>().particles = new List<ParticleHelper> { helper };
		GameObject glow = Make("glow");
		glow.AddComponent<MeshRenderer>();
		glow.AddComponent<GlowScript>().speed = 1;
		Make("oil tank").AddComponent<OilTank>();
		Make("ambience").AddComponent<FadeInAudio>().fade = 1;
		GameObject logo = Make("logo");
		logo.AddComponent<GUITexture>().pixelInset = new Rect(10, 10, 100, 50);
		logo.AddComponent<MultiresolutionObject>();
	}

	static Enemy Animal(string name, Vector3 position)
	{
		GameObject root = Make(name, null, "Deer");
		root.transform.position = position;
		root.transform.eulerAngles = new Vector3(0, 180, 0);
		Enemy enemy = root.AddComponent<Enemy>();
		GameObject model = Make("model", root);
		model.AddComponent<Animation>();
		model.AddComponent<GravityScript>().canUseGravity = true;
		GameObject head = Make("Head", model, "DeerCollider");
		head.transform.localPosition = new Vector3(0, 1.6f, 0.8f);
		head.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
		GameObject body = Make("Body", model, "DeerCollider");
		body.transform.localPosition = new Vector3(0, 1, 0);
		body.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 1.6f);
		GameObject bar = Make("health bar", root);
		HealthLook look = bar.AddComponent<HealthLook>();
		look.sizeOffset = 10;
		look.yOffset = 2.5f;
		Make("health", bar).AddComponent<DinoHealth>();
		bar.SetActive(false);
		return enemy;
	}

	// Any object by name, active or not.
	public static GameObject Get(string name) { return Engine.All().Find(g => g.name == name); }

	public static void Wait(float seconds)
	{
		for (float t = 0; t < seconds - 1e-4f; t += Frame)
			Engine.Step(Frame);
	}

	public static void Run(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, 2);
		string arg = w.Length > 1 ? w[1] : "";
		switch (w[0]) {
		case "load": Application.LoadLevel(arg); Engine.Step(Frame); Engine.Step(Frame); break;
		case "tap":
			if (Get(arg) == null || !Get(arg).activeInHierarchy)
				Console.WriteLine(arg + " is not shown");
			else
				Get(arg).SendMessage("OnMouseDown");
			Engine.Step(Frame);
			break;
		case "send":
			string[] m = arg.Split(' ');
			GameObject to = Named(m[0]);
			if (m[1].Contains("Purchase"))
				Console.WriteLine("a purchase result comes from billing only");
			else if (to != null)
				to.SendMessage(m[1], m.Length > 2 ? m[2] : null);
			Engine.Step(Frame);
			break;
		case "key":
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), arg);
			Input.keysHeld.Add(key);
			Input.keysUp.Add(key);
			Engine.Step(Frame);
			Input.keysHeld.Clear();
			Input.keysUp.Clear();
			Engine.Step(Frame);
			break;
		case "press": Press(arg); break;
		case "release": Phase(TouchPhase.Ended); Input.mouseHeld = false; Engine.Step(Frame); Input.touches.Clear(); break;
		case "aim": AimAt(arg); Engine.Step(Frame); break;
		case "wait": Wait(float.Parse(arg)); break;
		case "show": Show(arg); break;
		case "pref": Console.WriteLine(arg + " = " + (PlayerPrefs.HasKey(arg) ? PlayerPrefs.GetString(arg, PlayerPrefs.GetInt(arg) + "") : "(unset)")); break;
		case "weapon": PlayerPrefs.SetString("Selected Gun", arg); GameConstants.SelectedWeaponName = arg; Console.WriteLine("[weapon] " + arg); break;
		case "pause": Engine.Broadcast("OnApplicationPause", true); break;
		case "resume": Engine.Broadcast("OnApplicationResume", null); break;
		case "quit": Engine.Broadcast("OnApplicationQuit", null); break;
		case "": break;
		default: Console.WriteLine("commands: load SCENE, tap NAME, key KEY, press X Y, release, aim NAME [head], wait S, show NAME, pref KEY, weapon NAME, send NAME METHOD [ARG], pause, resume, quit"); break;
		}
	}

	static void Press(string arg)
	{
		string[] p = arg.Split(' ');
		Vector3 at = new Vector3(float.Parse(p[0]), float.Parse(p[1]), 0);
		if (Application.platform == RuntimePlatform.Android)
			Input.touches.Add(new Touch { position = new Vector2(at.x, at.y), phase = TouchPhase.Began });
		else {
			Input.mousePosition = at;
			Input.mouseDown = Input.mouseHeld = true;
		}
		Engine.Step(Frame);
		Input.mouseDown = false;
		Phase(TouchPhase.Stationary);
	}

	// Every touch held goes on in the phase, as on a device from one frame to the next.
	static void Phase(TouchPhase phase)
	{
		for (int i = 0; i < Input.touches.Count; i++)
			Input.touches[i] = new Touch { position = Input.touches[i].position, phase = phase };
	}

	// The object NAME; when it is not in the scene, says so and gives null.
	static GameObject Named(string name)
	{
		GameObject g = Get(name);
		if (g == null)
			Console.WriteLine(name + " is not in the scene");
		return g;
	}

	// "NAME" aims at the object's body, one unit above its origin; "NAME head" at its Head collider.
	static void AimAt(string arg)
	{
		string[] w = arg.Split(' ');
		GameObject target = Named(w[0]);
		if (target == null)
			return;
		if (w.Length > 1 && w[1] == "head") {
			GameObject head = Engine.All().Find(g => g.name == "Head" && g.transform.root == target.transform);
			if (head == null)
				Console.WriteLine(w[0] + " has no head");
			else
				Aim(head.transform.position);
		} else
			Aim(target.transform.position + new Vector3(0, 1, 0));
	}

	// Turns the main camera so that the crosshair's ray (the FPS viewport point) passes through the point.
	public static void Aim(Vector3 point)
	{
		Camera camera = Camera.main;
		GameObject weapon = Get(GameConstants.SelectedWeaponName);
		FPS fps = weapon.GetComponent<FPS>();
		camera.transform.LookAt(point);
		Quaternion look = camera.transform.rotation;
		camera.transform.rotation = Quaternion.identity;
		Vector3 dir = camera.ViewportPointToRay(new Vector3(fps.xFac, fps.yFac, 0)).direction;
		Quaternion offset = Quaternion.Euler((float)(-Math.Asin(dir.y) * 180 / Math.PI), (float)(Math.Atan2(dir.x, dir.z) * 180 / Math.PI), 0);
		camera.transform.rotation = look * Quaternion.Inverse(offset);
	}

	static void Show(string name)
	{
		GameObject g = Named(name);
		if (g == null)
			return;
		TextMesh text = g.GetComponent<TextMesh>();
		Console.WriteLine(name + ": " + (g.activeInHierarchy ? "shown" : "hidden") + (text != null ? " \"" + text.text + "\"" : ""));
	}
}
