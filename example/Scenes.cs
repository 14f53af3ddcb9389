// The four scenes and the Resources, stand-ins for the game's Unity scenes and prefabs: built in code
// with the objects, names, tags, children and wiring that the scripts look up. Art is blank.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Scenes
{
	// The track is a ring of waypoints; the bikes ride a tube around it, their roll taking them round the tube.
	const float TrackRadius = 300f;
	/// <summary>
	/// Sixty waypoints sit 6 degrees apart on the ring.
	/// </summary>
	const int WayCount = 60;
	/// <summary>
	/// The bike bodies, their GORadius and GOTargetPoint children and the prefab colliders all use
	/// this offset, so they meet at one height below the ring line.
	/// </summary>
	static readonly Vector3 TubeFloor = new Vector3(0, -10f, 0);

	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		// Without a parent the object is a scene root, and Engine.Open kills it on the next scene
		// change unless it is kept.
		if (parent)
			go.transform.parent = parent.transform;
		return go;
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	static Text Label(string name, GameObject parent, string text)
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	static Button Btn(string name, GameObject parent, GameObject target, string tag = "Untagged")
	{
		GameObject go = Make(name, parent, tag);
		go.AddComponent<Image>();
		// The click host reads this entry, so a tap on the button can reach scripts on the target
		// object; most buttons here target their own parent.
		Program.targets[go] = target;
		return go.AddComponent<Button>();
	}

	static MySound Sound(string name, GameObject parent)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<AudioSource>();
		return go.AddComponent<MySound>();
	}

	/// <summary>
	/// The sprites carry only a name, which the show command prints for buttons.
	/// </summary>
	static Sprite Art(string name) { return new Sprite { name = name }; }

	static Texture[] Textures(string name)
	{
		// The textures are named name0 to name3, for example body0 to body3.
		Texture[] textures = new Texture[4];
		for (int i = 0; i < 4; i++)
			textures[i] = new Texture { name = name + i };
		return textures;
	}

	/// <summary>Setting's music and sound buttons, on the menu and on the pause panel.</summary>
	static void Settings(GameObject parent)
	{
		Setting setting = parent.AddComponent<Setting>();
		// Both buttons target the object that holds Setting, so a click reaches Setting's methods.
		setting.btnMusic = Btn("btnMusic", parent, parent);
		setting.btnSound = Btn("btnSound", parent, parent);
		setting.music_on_sprite = Art("music_on");
		setting.music_off_sprite = Art("music_off");
		setting.sound_on_sprite = Art("sound_on");
		setting.sound_off_sprite = Art("sound_off");
	}

	public static void MenuScene()
	{
		GameObject menu = Make("Menu");
		menu.AddComponent<Menu>();
		Btn("btnPlay", menu, menu);
		Btn("btnReviewApp", menu, menu);
		Btn("btnMoreGames", menu, menu);
		// MyMusic takes the AudioSource from its own object, so both must sit on the same "Music"
		// root.
		Add<AudioSource>("Music").gameObject.AddComponent<MyMusic>();
		Settings(Make("Setting"));
	}

	public static void LoadScene()
	{
		Load load = Make("Load").AddComponent<Load>();
		load.sliderLoadingProgress = Add<Slider>("sliderLoadingProgress");
		load.textProgressLoad = Add<Text>("textProgressLoad");
	}

	public static void SelecMotoScene()
	{
		GameObject scene = Make("SelecMoto");
		scene.AddComponent<SelecMoto>();
		Btn("btnBack", scene, scene);
		GameObject moto = Make("Moto");
		SelectMotoColorControl control = moto.AddComponent<SelectMotoColorControl>();
		// The control turns its own object, which is also the parent of the buttons below.
		control.TMoto = moto.transform;
		control.MatBody = new Material { name = "body" };
		control.MatWheel = new Material { name = "wheel" };
		control.TextureBody = Textures("body");
		control.TextureWheel = Textures("wheel");
		Btn("btnNext", moto, moto);
		Btn("btnPrevious", moto, moto);
		control.PlayBtn = Btn("PlayBtn", moto, moto);
		// PlayBtnText is a child of the play button, not of Moto.
		control.PlayBtnText = Add<Text>("PlayBtnText", control.PlayBtn.gameObject);
		control.CoinText = Add<Text>("CoinText", moto);
	}

	public static void GameScene()
	{
		// The prefabs are registered first; Resources.Add unlists each GameObject, so it stays out
		// of the scene and is woken only when it is copied.
		Prefabs();
		GameObject map = Make("Map", null, "Map");
		Bezie bezie = map.AddComponent<Bezie>();
		bezie.TargetPoints = new List<Transform>();
		bezie.BizePoint = new List<Vector3>();
		bezie.Ways = Make("Ways", map).transform;
		// Bezie takes the children last to first, so the bikes ride toward falling angles.
		for (int i = 0; i < WayCount; i++)
		{
			// The angle grows with i: way15 has a = π/2 and lies at (0, 0, 300).
			float a = 2 * System.MathF.PI * i / WayCount;
			Transform way = Make("way" + i, bezie.Ways.gameObject).transform;
			way.localPosition = new Vector3(TrackRadius * System.MathF.Cos(a), 0, TrackRadius * System.MathF.Sin(a));
			// The forward vector is the negative tangent (sin a, 0, −cos a): way0 at (300, 0, 0)
			// faces (0, 0, −1), toward falling angles.
			way.localRotation = Quaternion.LookRotation(new Vector3(System.MathF.Sin(a), 0, -System.MathF.Cos(a)));
		}
		MapColorControl mapColor = map.AddComponent<MapColorControl>();
		mapColor.MRs = new Material { name = "track" };
		mapColor.Texture = Textures("track");

		SoundController sounds = Add<SoundController>("SoundController");
		sounds.SND_Click = Sound("click", sounds.gameObject);
		sounds.SND_Coins = SoundGroup("coin", sounds.gameObject);
		sounds.SNDs_Crash = SoundGroup("crash", sounds.gameObject);
		sounds.SNDs_Hit = SoundGroup("hit", sounds.gameObject);

		// The bikes start on the first waypoint, spread round the tube.
		Transform start = bezie.Ways.GetChild(WayCount - 1);
		// The start is way59, at 354 degrees, near (298.4, 0, −31.4). Rolls of 0 for the player
		// and 90, 180 and 270 for the three AIs put the bikes a quarter turn apart round the tube.
		PlayerControl player = Bike<PlayerControl>("Player", start, 0, sounds);
		// The gauges are scene roots, not children of the bike.
		player.sliderHealth = Gauge("sliderHealth");
		player.sliderNitro = Gauge("sliderNitro");
		for (int i = 1; i <= 3; i++)
			Bike<AIControl>("AI" + i, start, 90 * i, sounds);

		GameObject controller = Make("GameController");
		Joystick joystick = controller.AddComponent<Joystick>();
		joystick.Moto = player;
		// The move buttons are tagged Control_UI and target the GameController, so clicks reach
		// Joystick.
		joystick.BtnMoveLeft = Btn("BtnMoveLeft", null, controller, "Control_UI").gameObject;
		joystick.BtnMoveRight = Btn("BtnMoveRight", null, controller, "Control_UI").gameObject;
		Add<GameMotoColorSet>("GameMotoColorSet");

		PlayerPosControl hud = Add<PlayerPosControl>("PlayerPosControl");
		hud.TextCoin = Add<Text>("TextCoin", hud.gameObject);
		hud.TextPos = Add<Text>("TextPos", hud.gameObject);
		hud.TextLap = Add<Text>("TextLap", hud.gameObject);
		hud.TextTime = Add<Text>("TextTime", hud.gameObject);
		hud.srFinish = Add<SpriteRenderer>("srFinish", hud.gameObject);
		hud.srFinishLastLap = Add<SpriteRenderer>("srFinishLastLap", hud.gameObject);
		GameObject panel = Make("Finish");
		hud.Finish = panel.AddComponent<MyFinish>();
		hud.Finish.TitleFinish = Label("TitleFinish", panel, "finish!").gameObject;
		hud.Finish.TitleCrash = Label("TitleCrash", panel, "crash!").gameObject;
		// The crash title starts hidden; MyFinish.Die swaps it in for the finish title.
		hud.Finish.TitleCrash.SetActive(false);
		hud.Finish.TextPos = Label("FinishPos", panel, "");
		hud.Finish.TextBestTime = Label("FinishBestTime", panel, "");
		hud.Finish.TextCoins = Label("FinishCoins", panel, "");
		// With the panel inactive, Open does not wake it or its children; they wake only when the
		// panel is activated.
		panel.SetActive(false);

		// The countdown label starts at "3" and carries its two start sounds as children.
		StartText countdown = Label("StartText", null, "3").gameObject.AddComponent<StartText>();
		countdown.SND_Start_0 = Sound("start0", countdown.gameObject);
		countdown.SND_Start_1 = Sound("start1", countdown.gameObject);

		GameObject cam = Make("Camera");
		// The camera starts 5 units up and 30 behind the player, measured in the start waypoint's
		// frame, so it looks along the direction of travel.
		cam.transform.position = player.transform.position + start.rotation * new Vector3(0, 5, -30);
		MoveCam follow = cam.AddComponent<MoveCam>();
		follow.moveObj = cam;
		follow.targetObj = player.gameObject;
		Game game = cam.AddComponent<Game>();
		game.VACA = cam.AddComponent<VignetteAndChromaticAberration>();
		game.CCC = cam.AddComponent<ColorCorrectionCurves>();
		game.B = cam.AddComponent<BloomOptimized>();
		game.CMB = cam.AddComponent<CameraMotionBlur>();
		// The pause button targets the camera, so a click reaches the Game script there.
		Btn("btnPause", null, cam, "Control_UI");
		game.panelPause = PausePanel(game);
	}

	static Transform SoundGroup(string name, GameObject parent)
	{
		GameObject group = Make(name, parent);
		// Each group holds two sounds, for example coin1 and coin2, and SoundController receives
		// the group's Transform.
		Sound(name + "1", group);
		Sound(name + "2", group);
		return group.transform;
	}

	static MySlider Gauge(string name)
	{
		MySlider slider = Add<MySlider>(name);
		// Four images, for example sliderHealth0 to sliderHealth3, are children of the gauge.
		slider.imageArray = new Image[4];
		for (int i = 0; i < 4; i++)
			slider.imageArray[i] = Add<Image>(name + i, slider.gameObject);
		return slider;
	}

	static T Bike<T>(string name, Transform start, float roll, SoundController sounds) where T : MotoMove, new()
	{
		// The root is tagged Player, which makes the show command list it as a bike.
		GameObject bike = Make(name, null, "Player");
		bike.transform.position = start.position;
		// The roll is about the waypoint's forward (z) axis, so it places the bike round the tube.
		bike.transform.rotation = start.rotation * Quaternion.Euler(0, 0, roll);
		Make("GORadius", bike).transform.localPosition = TubeFloor;
		Make("GOTargetPoint", bike).transform.localPosition = TubeFloor;
		// MotoCollision reads MotoMove from transform.parent, so this body must stay a direct
		// child of the bike root.
		GameObject body = Make("motorcycle", bike, "Motocycle");
		body.transform.localPosition = TubeFloor;
		body.AddComponent<BoxCollider>().size = new Vector3(4, 4, 12);
		body.AddComponent<MotoCollision>();
		GameObject meshs = Make("Meshs", body);
		foreach (string part in new[] { "moto", "console2", "slaves", "wheel1", "wheel2" })
			Add<MeshRenderer>(part, meshs);
		Add<ParticleSystemRenderer>("Particle_System", meshs);
		// The MotoMove subclass is added after the children exist, and it is woken only after the
		// whole scene is built.
		T moto = bike.AddComponent<T>();
		// Every bike gets its own motor sound but shares the one SoundController.
		moto.SNDMotor = Sound(name + "Motor", bike);
		moto.SNDs = sounds;
		return moto;
	}

	static GameObject PausePanel(Game game)
	{
		GameObject panel = Make("panelPause");
		panel.AddComponent<PanelPause>();
		Settings(panel);
		Btn("btnMenu", panel, panel);
		// PanelSettings sits on the same panel as PanelPause and Setting, so the panel's buttons
		// reach all three.
		PanelSettings settings = panel.AddComponent<PanelSettings>();
		settings.mainGameScript = game;
		settings.on_sprite = Art("on");
		settings.off_sprite = Art("off");
		settings.BtnVACA = Btn("BtnVACA", panel, panel);
		settings.BtnCCC = Btn("BtnCCC", panel, panel);
		settings.BtnBloom = Btn("BtnBloom", panel, panel);
		settings.BtnCMB = Btn("BtnCMB", panel, panel);
		settings.BtnQuality = Btn("BtnQuality", panel, panel);
		settings.BtnParticleSystem = Btn("BtnParticleSystem", panel, panel);
		settings.BtnACC = Btn("BtnACC", panel, panel);
		// Hidden at build, so PanelPause's OnEnable runs only when the panel is shown.
		panel.SetActive(false);
		return panel;
	}

	/// <summary>The Resources the game loads, as the project's assets would be.</summary>
	static void Prefabs()
	{
		// The coin's collider is 6 wide and tagged Coin, which MotoCollision takes as a pickup.
		Resources.Add("prefabs/coin", Box(Make("coin", null, "Coin"), 6));
		for (int i = 1; i <= 4; i++)
		{
			// The four walls are 12 wide and tagged Wall, which costs 2 health.
			GameObject wall = Box(Make("wall" + i, null, "Wall"), 12);
			wall.AddComponent<WallRotation>();
			Resources.Add("prefabs/wall" + i, wall);
			foreach (string part in new[] { "body", "wheel", "particle" })
				Resources.Add("models/motorcycle/Materials/" + part + i, new Material { name = part + i });
		}
		for (int i = 1; i <= 2; i++)
		{
			GameObject big = Make("big_" + i);
			big.AddComponent<ParticleSystem>();
			big.AddComponent<CFX_AutoDestructShuriken>();
			Resources.Add("prefabs/effects/big/big_" + i, big);
		}
	}

	static GameObject Box(GameObject go, float width)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		// The centre is shifted by TubeFloor, so a prefab placed on the ring line has its box at
		// the same height as a bike body.
		box.center = TubeFloor;
		box.size = new Vector3(width, 6, 12);
		return go;
	}
}
