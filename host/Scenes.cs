using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes in build order, each built in code with the objects its scripts find by name
/// or tag and the references their fields need. Art is left out: models are empty objects.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.RegisterScene("MainMenu", BuildMainMenu);
		Host.RegisterScene("GunSelection", BuildGunSelection);
		Host.RegisterScene("ModeAndLevelSelection", BuildModeAndLevelSelection);
		Host.RegisterScene("LevelSelection", BuildLevelSelection);
		for (int level = 1; level <= 20; level++) Host.RegisterScene("Scene" + level, BuildGameplay);
		Host.RegisterScene("ObjectiveScene", BuildObjectiveScene);

		GameObject bullet = Obj("Bullet", null, "Bullet");
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<BulletDestroyer>();
		Host.RegisterResource("Bullet", Host.Prefab(bullet));
	}

	static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		var g = new GameObject(name);
		if (tag != null) g.tag = tag;
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static GameObject Button(string name, GameObject parent, string tag = null)
	{
		GameObject g = Obj(name, parent, tag);
		g.AddComponent<Button>();
		return g;
	}

	static Slider Slider(string name, GameObject parent, float value = 0)
	{
		Slider s = Obj(name, parent).AddComponent<Slider>();
		s.value = value;
		return s;
	}

	static GameObject Hidden(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	// Gives every sound field of a script a placeholder clip of the field's name.
	static T Sounds<T>(T script) where T : Component
	{
		foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(script, new AudioClip { name = f.Name });
		return script;
	}

	static T Script<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject g = Obj(name);
		g.AddComponent<AudioSource>();
		return Sounds(g.AddComponent<T>());
	}

	static void BuildMainMenu()
	{
		Obj("GamePreferancesLoad").AddComponent<GamePreferancesLoad>();
		MainMenu menu = Script<MainMenu>("MainMenu");
		menu.HUDCamera = Obj("HUDCamera").AddComponent<Camera>();
		menu.buttoncanvas = Obj("Canvas").AddComponent<Canvas>();
		GameObject canvas = menu.buttoncanvas.gameObject;
		menu.text = Label("Title", canvas, "Shooting Range");
		foreach (string name in new[] { "Next", "RateUs", "MoreApps", "Settings" }) Button(name, canvas);
		menu.soundOn = Button("SoundOn", canvas);
		menu.soundOff = Button("SoundOff", canvas);
		menu.backButtonPopup = Obj("ExitPopup", canvas);
		Label("ExitText", menu.backButtonPopup, "Exit the game?");
		Button("Yes", menu.backButtonPopup);
		Button("No", menu.backButtonPopup);
		menu.senstivityPopup = Obj("SettingsPopup", canvas);
		menu.senstivitySlider = Slider("SenstivitySlider", menu.senstivityPopup);
		Button("Cancel", menu.senstivityPopup);
		Obj("AppPaused").AddComponent<AppPaused>();
		ConsentAvailability consent = Obj("ConsentAvailability").AddComponent<ConsentAvailability>();
		consent.PrivacyStatusBtn = Hidden(Button("Privacy", canvas));
		consent.PrivacyPolicyURL = "https://example.com/privacy";
	}

	static void BuildGunSelection()
	{
		GunSelection shop = Script<GunSelection>("GunSelection");
		GameObject canvas = Obj("Canvas");
		shop.currencyText = Label("CurrencyText", canvas);
		shop.gunNameText = Label("GunName", canvas);
		shop.buyButton = Button("BuyButton", canvas);
		shop.gunPriceText = Label("PriceText", shop.buyButton);
		shop.selectButton = Button("SelectButton", canvas);
		Button("Back", canvas);
		// The script turns off its "right" button on the first gun, so that field holds the arrow
		// that steps back, and "left" the one that steps on.
		shop.right = Button("LeftArrow", canvas).GetComponent<Button>();
		shop.left = Button("RightArrow", canvas).GetComponent<Button>();
		shop.guns = new GameObject[0];
		shop.gunsModel = new[] { "PistolModel", "ShotgunModel", "AK47Model", "M4A1Model", "UMP45Model" }.Select(n => Obj(n)).ToArray();
		shop.gunsPower = new[] { "Attack", "Reloading", "Stability", "Accuracy", "Clip" }.Select(n => Slider(n, canvas)).ToArray();
	}

	static void BuildModeAndLevelSelection()
	{
		ModeAndLevelSelection s = Script<ModeAndLevelSelection>("ModeAndLevelSelection");
		GameObject canvas = Obj("Canvas");
		s.taskNumberText = Label("TaskNumber", canvas);
		s.currencyText = Label("CurrencyText", canvas);
		s.modeNumberText = Label("ModeNumber", canvas);
		s.totalKillText = Label("TotalKills", canvas);
		s.headShotsText = Label("HeadShots", canvas);
		s.loadingImage = Obj("Loading", canvas);
		s.modeLeftArrow = Button("ModeLeftArrow", canvas);
		s.modeRightArrow = Button("ModeRightArrow", canvas);
		s.modeLock = Obj("ModeLock", canvas);
		s.unLockPopup = Obj("UnlockPopup", canvas);
		Button("OK", s.unLockPopup);
		foreach (string name in new[] { "UnlockButton", "Play", "Back" }) Button(name, canvas);
		s.modesArray = Enumerable.Range(1, 4).Select(n =>
		{
			GameObject mode = Button("ModeButton" + n, canvas);
			Obj("Selected", mode);
			Obj("Lock", mode);
			return mode;
		}).ToArray();
		GameObject[] panels = Enumerable.Range(1, 4).Select(n => Obj("Mode" + n, canvas)).ToArray();
		s.mode1 = panels[0]; s.mode2 = panels[1]; s.mode3 = panels[2]; s.mode4 = panels[3];
		s.tasksArray = Enumerable.Range(1, 20).Select(n =>
		{
			GameObject task = Button("Task" + n, panels[(n - 1) / 10]);
			Hidden(Obj("Marker", task));
			Obj("Number", task);
			Obj("Lock", task);
			return task;
		}).ToArray();
		s.modesImages = Enumerable.Range(1, 5).Select(n => Hidden(Obj("ModeImage" + n, canvas))).ToArray();
		foreach (GameObject image in s.modesImages) image.AddComponent<Image>();
	}

	static void BuildLevelSelection()
	{
		Levels levels = Script<Levels>("Levels");
		GameObject canvas = Obj("Canvas");
		levels.HUDCamera = Obj("HUDCamera").AddComponent<Camera>();
		levels.Level = Obj("Level", canvas);
		levels.LevelsArray = Enumerable.Range(1, 11).Select(n =>
		{
			GameObject b = Button("Level" + n, levels.Level, n.ToString());
			Obj("Lock", b);
			typeof(Levels).GetField("Level" + n).SetValue(levels, b);
			return b;
		}).ToArray();
		levels.hoverArray = levels.LevelsArray.Select(b => Hidden(Obj("Hover", b))).ToArray();
		for (int n = 1; n <= 10; n++) typeof(Levels).GetField("hover" + n).SetValue(levels, levels.hoverArray[n - 1]);
		levels.Loading = Hidden(Obj("Loading", canvas));
		levels.backButton = Button("Back", canvas);
		levels.selectButton = Button("Select", canvas);
	}

	static void BuildObjectiveScene()
	{
		ShowObjectives objectives = Script<ShowObjectives>("ShowObjectives");
		GameObject canvas = Obj("Canvas");
		objectives.text = Label("ObjectiveText", canvas);
		objectives.playButton = Button("Play", canvas);
		Button("Back", canvas);
		objectives.loading = Obj("Loading", canvas);
	}

	static void BuildGameplay()
	{
		GameController game = Script<GameController>("GameController");
		game.LevelFailSound = Obj("LevelFailSound", game.gameObject).AddComponent<AudioSource>();
		game.LevelCompleteSound = Obj("LevelCompleteSound", game.gameObject).AddComponent<AudioSource>();
		game.gamepauseSound = Obj("PauseSound", game.gameObject).AddComponent<AudioSource>();

		GameObject ui = Obj("UI");
		Button("ReloadButton", ui);
		Label("ReloadingText", ui, "Reload");
		Obj("Blast", ui);
		foreach (string name in new[] { "PauseButton", "Settings", "MiniMap" }) Button(name, ui);
		game.minimapPressedAgain = Hidden(Button("MiniMapPressedAgain", ui));
		GameObject timer = Obj("Timer", ui);
		timer.AddComponent<Timer>().timer = timer.AddComponent<Text>();
		GameObject kills = Obj("KillCounter", ui);
		kills.AddComponent<KillCounter>().killText = kills.AddComponent<Text>();
		GameObject heads = Obj("HeadShotCounter", ui);
		heads.AddComponent<HeadShotCounter>().killText = heads.AddComponent<Text>();
		PlayerHealth health = Obj("PlayerHealth", ui).AddComponent<PlayerHealth>();
		health.healthSlider = Slider("HealthSlider", health.gameObject, 10);
		health.damageImage = Obj("DamageImage", ui).AddComponent<Image>();
		health.damageImage.color = Color.clear;
		Image crosshair = Obj("Crosshair", ui).AddComponent<Image>();
		GameObject headShot = Obj("HeadShot", ui);
		headShot.AddComponent<Animation>();
		Text message = Label("Message", ui);
		GameObject zoomImage = Obj("ZoomImage", ui);
		zoomImage.AddComponent<Image>();
		GameObject zoomIn = Button("ZoomButton", ui), zoomOut = Button("ZoomOutButton", ui);

		GameObject controls = Obj("Player Controls");
		GameObject fire = Button("FireButton", controls);
		Button("GunChange", controls);
		game.joyStick = Obj("JoyStick");
		game.zoomedImage = zoomImage;
		game.HudCamera = Obj("HudCamera");
		game.HudCamera.AddComponent<Camera>();
		GameObject minimap = Obj("MiniMapCam");
		minimap.transform.position = new Vector3(0, 100, 0);
		game.minimapCamera = minimap.AddComponent<Camera>();
		game.minimapCamera.orthographicSize = 167.2343f;
		game.minimapCamera.rect = new Rect(0.75f, 0.7f, 0.24f, 0.28f);
		Obj("PlayerMarker").AddComponent<MinimapPlayerPosition>();

		GameObject pause = Obj("PauseBg");
		foreach (string name in new[] { "ResumButton", "HomeButtonPause", "RetryButtonPause" }) Button(name, pause);
		game.soundOn = Button("SoundOn", pause);
		game.soundOff = Button("SoundOff", pause);
		game.senstivityPopup = Obj("SettingsPopup");
		game.senstivitySlider = Slider("SenstivitySlider", game.senstivityPopup);
		Button("Cancel", game.senstivityPopup);
		GameObject complete = Obj("LevelCompleteBg"), fail = Obj("LevelFailBg");
		foreach (string name in new[] { "Next", "HomeButton", "RetryButton" }) Button(name, complete);
		foreach (string name in new[] { "HomeButton", "RetryButton" }) Button(name, fail);

		GameObject player = Obj("Player", null, "Player");
		player.AddComponent<BoxCollider>().size = new Vector3(1, 3.2f, 1);
		player.AddComponent<AudioSource>();
		player.AddComponent<SmoothRotationScript>();
		PlayerController pc = Sounds(player.AddComponent<PlayerController>());
		GameObject eye = Obj("PlayerCamera", player, "MainCamera");
		pc.playerCam = pc.NormalCamera = eye.AddComponent<Camera>();
		pc.bulletPosition = eye.transform;
		pc.Ump45Sound = Obj("UmpSound", player).AddComponent<AudioSource>();
		GameObject[] guns = new[] { "Pistol", "AK47", "UMP", "M4A1", "ShotGun" }.Select(n => Obj(n, eye, "gun")).ToArray();
		foreach (GameObject gun in guns) gun.AddComponent<Animation>();
		pc.pistol = guns[0]; pc.Ak47 = guns[1]; pc.UMP = guns[2]; pc.M4A1 = guns[3]; pc.ShotGun = guns[4];
		Obj("Spark", eye, "Spark").AddComponent<ParticleSystem>();
		Obj("Muzzle", eye, "Muzzle").AddComponent<ParticleSystem>();
		player.transform.position = new Vector3(0, 1.6f, 0);
		pc.headShotAnimation = headShot;
		pc.crossAir = crosshair.gameObject;
		pc.zoomImage = zoomImage;
		pc.zoomPressed = zoomIn;
		pc.zoomUnpressed = zoomOut;
		pc.messageText = message;
		pc.fireButton = fire.GetComponent<Button>();
		pc.fireExplosion = Obj("FireExplosion");
		pc.fireExplosion1 = Obj("FireExplosion1");
		pc.boardHitPrefab = Host.Prefab(new GameObject("BoardHit"));
		pc.groundHitPrefab = Host.Prefab(new GameObject("GroundHit"));
		pc.bloodPrefab = Host.Prefab(new GameObject("Blood"));
		for (int n = 1; n <= 4; n++) Obj("PlayerPositions" + n).transform.position = new Vector3(0, 1.6f, -2 * n);
		GameObject ground = Obj("Ground");
		ground.transform.position = new Vector3(0, -0.5f, 0);
		ground.AddComponent<BoxCollider>().size = new Vector3(400, 1, 400);

		LevelManager levels = Obj("LevelManager").AddComponent<LevelManager>();
		levels.LevelsEnemyPositionsArray = Enumerable.Range(1, 20).Select(n =>
		{
			GameObject layout = Obj("Level" + n + "Positions");
			for (int p = 0; p < 16; p++)
				Obj("Position", layout, "Position").transform.position = new Vector3(-22.5f + 3 * p, 0, 25 + n % 4 * 5);
			return layout;
		}).ToArray();
		levels.board1 = Board(1);
		levels.board2 = Board(2);
		levels.board3 = Board(3);
	}

	static GameObject Board(int k)
	{
		GameObject root = Obj("Board" + k, null, "Board" + k);
		root.AddComponent<Animation>();
		BoardScript script = root.AddComponent<BoardScript>();
		GameObject board = Obj("Board", root, "Board");
		GameObject head = Obj("Head", board, "Board" + k + "Head");
		head.transform.localPosition = new Vector3(0, 2.2f, 0);
		head.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 0.2f);
		GameObject body = Obj("Body", board, "Board" + k + "Body");
		body.transform.localPosition = new Vector3(0, 1, 0);
		body.AddComponent<BoxCollider>().size = new Vector3(1, 1.6f, 0.2f);
		script.health = Obj("Health", root).AddComponent<TextMesh>();
		script.health.transform.localPosition = new Vector3(0, 3, 0);
		return Host.Prefab(root);
	}
}
