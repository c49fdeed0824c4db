// The game's scenes, built in code as the Unity scenes would hold them: objects, the game's
// components and their inspector values. Every texture, sprite and audio clip is a blank
// placeholder named after its field, so what the GUI draws can be told apart.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Every scene the game loads.
	/// </summary>
	public static readonly string[] Names = { "mymenu", "setup", "Modern", "Classic", "Invasion", "selectlv", "mainmenu" };

	public static void RegisterAll ()
	{
		Engine.RegisterScene("mymenu", Menu);
		Engine.RegisterScene("setup", Setup);
		// The three missions share one scene.
		Engine.RegisterScene("Modern", Mission);
		Engine.RegisterScene("Classic", Mission);
		Engine.RegisterScene("Invasion", Mission);
		Engine.RegisterScene("selectlv", SelectLevel);
		Engine.RegisterScene("mainmenu", MainMenu);
	}

	// ---------- helpers ----------

	/// <summary>
	/// A new object, under parent (if any) at local position pos, with tag (if any).
	/// </summary>
	public static GameObject Obj (string name, GameObject parent = null, Vector3 pos = default(Vector3), string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent)
			go.transform.SetParent(parent.transform);
		go.transform.localPosition = pos;
		go.transform.localRotation = Quaternion.identity;
		if (tag != null)
			go.tag = tag;
		return go;
	}

	/// <summary>
	/// A child that starts inactive.
	/// </summary>
	public static GameObject Hidden (string name, GameObject parent, Vector3 pos = default(Vector3))
	{
		GameObject go = Obj(name, parent, pos);
		go.SetActive(false);
		return go;
	}

	public static Texture2D Tex (string name) { return new Texture2D(64, 64) { name = name }; }
	public static Sprite Spr (string name) { return new Sprite { name = name }; }
	public static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// Gives every unset public Texture2D, Sprite, AudioClip and AudioClip[] field of c a blank
	/// placeholder named after the field (arrays get two clips). Returns c.
	/// </summary>
	public static T Art<T> (T c) where T : Component
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object v = f.GetValue(c);
			if (f.FieldType == typeof(Texture2D) && !(Object)v)
				f.SetValue(c, Tex(f.Name));
			else if (f.FieldType == typeof(Sprite) && !(Object)v)
				f.SetValue(c, Spr(f.Name));
			else if (f.FieldType == typeof(AudioClip) && !(Object)v)
				f.SetValue(c, Clip(f.Name));
			else if (f.FieldType == typeof(AudioClip[]) && (v == null || ((AudioClip[])v).Length == 0))
				f.SetValue(c, new[] { Clip(f.Name + "1"), Clip(f.Name + "2") });
		}
		return c;
	}

	/// <summary>
	/// Adds a component with its placeholder art.
	/// </summary>
	public static T Add<T> (GameObject go) where T : Component
	{
		return Art(go.AddComponent<T>());
	}

	public static GameObject Label (string name, GameObject parent, string text = "")
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<Text>().text = text;
		return go;
	}

	public static GameObject Picture (string name, GameObject parent, Sprite sprite = null)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<Image>().sprite = sprite ? sprite : Spr(name);
		return go;
	}

	/// <summary>
	/// A sphere collider (the stand-in has no other shape).
	/// </summary>
	public static Collider Col (GameObject go, float radius, bool trigger = false)
	{
		Collider c = go.AddComponent<Collider>();
		c.radius = radius;
		c.isTrigger = trigger;
		return c;
	}

	/// <summary>
	/// The GameObject fields of c that are named like children of root (searched at any depth).
	/// </summary>
	public static void Wire (Component c, GameObject root)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.FieldType != typeof(GameObject))
				continue;
			Transform t = FindChild(root.transform, f.Name);
			if (t)
				f.SetValue(c, t.gameObject);
		}
	}

	public static Transform FindChild (Transform t, string name)
	{
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			if (child.name == name)
				return child;
			Transform deeper = FindChild(child, name);
			if (deeper)
				return deeper;
		}
		return null;
	}

	// ---------- mymenu ----------

	static void Menu ()
	{
		GameObject menu = Obj("Menu");
		MenuStart start = Add<MenuStart>(menu);
		Add<TouchEvent>(menu);
		menu.AddComponent<StartGame>();
		menu.AddComponent<AudioSource>();

		Obj("UpgradS", menu);
		Obj("SettingS", menu);
		Label("GoldenText", menu);

		GameObject select = Obj("SelectMisionG", menu);
		Label("AttackText", select);
		Obj("AttackLock", select);

		GameObject ties = Obj("SelectTieALL", menu);
		Picture("SelectMainImg", ties);
		for (int i = 0; i <= 5; i++)
		{
			GameObject tie = Hidden("SelectTie" + i, ties);
			if (i > 0)
				Obj("Tie" + i + "Lockimg", tie);
		}

		GameObject diff = Obj("DiffcultG", menu);
		Label("Diffmain", diff);
		Hidden("EasyBut", diff);
		Hidden("NormalBut", diff);
		Obj("HardLockImg", Hidden("HardBut", diff));
		Obj("SuperLockImg", Hidden("SuperBut", diff));

		GameObject mission = Hidden("mission", menu);
		Label("MissionText", mission);
		Picture("MissionImg", mission);

		GameObject lockInfo = Hidden("TieLockInfo", menu);
		Picture("TieLockImg", lockInfo);
		Label("TieLockTxt", lockInfo);

		Hidden("CalibrateObj", menu);
		Wire(start, menu);

		// The background battle: rebels against the Empire.
		start.BackEnemySpawn = Engine.Asset(Spawner("BackEnemySpawn", "Enemy", RebelFighters()));
		start.BackFriendSpawn = Engine.Asset(Spawner("BackFriendSpawn", "Friend", EmpireFighters()));
	}

	// ---------- setup ----------

	static void Setup ()
	{
		GameObject setup = Obj("Setup");
		SetupStart start = Add<SetupStart>(setup);
		TouchEvent touch = Add<TouchEvent>(setup);
		setup.AddComponent<StartGame>();
		setup.AddComponent<AudioSource>();

		GameObject ui = Obj("AllUI", setup);
		Label("TileText", ui);
		Label("GoldenText", Obj("Goldimg", ui));

		GameObject g1 = Obj("SettingG1", ui);
		Picture("CType_Img", Obj("CType_But", g1));
		GameObject sensitivity = Obj("Slider", g1);
		sensitivity.AddComponent<Slider>();

		GameObject g2 = Obj("SettingG2", ui);
		Picture("XReverse_Img", Obj("XReverse_But", g2));
		Picture("YReverse_Img", Obj("YReverse_But", g2));

		GameObject g3 = Obj("SettingG3", ui);
		GameObject volume = Obj("vSlider", g3);
		// As the scene's slider event: the volume applies while the slider moves.
		volume.AddComponent<Slider>().onValueChanged.AddListener(v => touch.vSlider_Change());

		GameObject upgrade = Obj("UpgradeG", ui);
		Picture("PlaneImg", upgrade);
		Label("PLV", upgrade);
		Label("MLV", upgrade);
		Label("LLV", upgrade);
		Label("HLV", upgrade);

		// The demo ships sweep between these points.
		Obj("TieLeft", setup, new Vector3(-200, -50, 0));
		Obj("TieRight", setup, new Vector3(200, -50, 0));
		Obj("TieDown", setup, new Vector3(300, -150, 0));
		Obj("TieUp", setup, new Vector3(300, 150, 0));

		Wire(start, setup);
		Wire(touch, setup);
	}

	// ---------- selectlv, mainmenu ----------

	static void SelectLevel ()
	{
		GameObject go = Obj("SelectLV");
		go.AddComponent<AudioSource>();
		Add<SelectLV>(go);
	}

	static void MainMenu ()
	{
		Add<Mainmeu>(Obj("Mainmeu"));
		GameObject ship = Obj("DemoShip", null, new Vector3(0, 0, 100));
		ship.AddComponent<Rigidbody>();
		ship.AddComponent<FlightScript>();
	}

	// ---------- ships ----------

	/// <summary>
	/// A laser bolt: its renderer shows after a moment (LaserOld), its trail child switches on at
	/// once (LaserChoice) and lengthens later (LaserNew).
	/// </summary>
	static GameObject LaserBolt ()
	{
		GameObject bolt = Obj("LaserBolt");
		bolt.AddComponent<Renderer>().enabled = false;
		bolt.AddComponent<LaserOld>();
		GameObject trail = Hidden("LaserNew", bolt);
		trail.AddComponent<LaserNew>().lasertrail = trail.AddComponent<TrailRenderer>();
		bolt.AddComponent<LaserChoice>().LaserNew = trail;
		return Engine.Asset(bolt);
	}

	static WeaponLauncher Launcher (GameObject plane, string name, GameObject missile, Vector3 pos)
	{
		WeaponLauncher l = Add<WeaponLauncher>(Obj(name, plane, pos));
		l.Missile = missile;
		return l;
	}

	/// <summary>
	/// A fighter flown by an AIController that hunts targetTags. No bolt: no weapon.
	/// </summary>
	static GameObject Fighter (string name, string tag, string[] targetTags, GameObject bolt, int hp = 100)
	{
		GameObject f = Obj(name, null, Vector3.zero, tag);
		f.AddComponent<Rigidbody>();
		Col(f, 5);
		DamageManager damage = f.AddComponent<DamageManager>();
		damage.HP = damage.HPmax = hp;
		if (bolt)
		{
			WeaponLauncher l = Launcher(f, "Laser", bolt, new Vector3(0, 0, 8));
			l.InfinityAmmo = true;
			l.FireRate = 0.5f;
			l.Damage = 5;
			f.AddComponent<WeaponController>().WeaponLists = new[] { l };
		}
		f.AddComponent<FlightSystem>();
		f.AddComponent<Plane_AI>();
		f.GetComponent<AIController>().TargetTag = targetTags;
		return f;
	}

	/// <summary>
	/// A rebel fighter: hunts the player and what the player protects; scores when the player kills it.
	/// </summary>
	static GameObject Rebel (string name, GameObject bolt, int hp = 100, string[] targetTags = null)
	{
		GameObject f = Fighter(name, "Enemy", targetTags ?? new[] { "User", "Friend" }, bolt, hp);
		f.AddComponent<EnemyDead>();
		return f;
	}

	/// <summary>
	/// An Empire fighter on the player's side. target: losing it can fail the stage.
	/// </summary>
	static GameObject Imperial (string name, GameObject bolt, bool target = false)
	{
		GameObject f = Fighter(name, "Friend", new[] { "Enemy" }, bolt);
		f.AddComponent<TargetDead>().is_Target_Tie = target;
		return f;
	}

	/// <summary>
	/// The spawners' five rebel fighters, as assets. Enemy_Select picks them by index: A-Wing
	/// (stage 1), B-Wing (enemy_type 1), X-Wing (2), Y-Wing (3); the last only at the last stage.
	/// </summary>
	static GameObject[] RebelFighters ()
	{
		GameObject bolt = LaserBolt();
		List<GameObject> list = new List<GameObject>();
		foreach (string name in new[] { "A-Wing", "B-Wing", "X-Wing", "Y-Wing", "E-Wing" })
			list.Add(Engine.Asset(Rebel(name, bolt)));
		return list.ToArray();
	}

	static GameObject[] EmpireFighters ()
	{
		GameObject bolt = LaserBolt();
		List<GameObject> list = new List<GameObject>();
		foreach (string name in new[] { "TIE Fighter", "TIE Interceptor", "TIE Bomber", "TIE Advanced", "TIE Defender" })
			list.Add(Engine.Asset(Imperial(name, bolt)));
		return list.ToArray();
	}

	static GameObject Spawner (string name, string tag, GameObject[] fighters, GameObject parent = null, Vector3 pos = default(Vector3))
	{
		GameObject go = Obj(name, parent, pos);
		XwingEnemySpawner s = go.AddComponent<XwingEnemySpawner>();
		s.Tag = tag;
		s.Type = tag;
		s.EnemyNormal = fighters;
		return go;
	}

	/// <summary>
	/// A group of fighters under parent; hidden: starts inactive.
	/// </summary>
	static GameObject Group (string name, GameObject parent, Vector3 pos, bool hidden, params GameObject[] fighters)
	{
		GameObject g = Obj(name, parent, pos);
		for (int i = 0; i < fighters.Length; i++)
		{
			fighters[i].transform.SetParent(g.transform);
			fighters[i].transform.localPosition = new Vector3(i * 30 - fighters.Length * 15, 0, 0);
		}
		if (hidden)
			g.SetActive(false);
		return g;
	}

	// ---------- mission ----------

	static void Mission ()
	{
		GameObject bolt = LaserBolt();
		GameObject[] rebels = RebelFighters();
		GameObject[] empire = EmpireFighters();

		// The rebels come from ahead of the player, the friends fly behind.
		GameObject enemyG = Spawner("EnemyG", "Enemy", rebels, null, new Vector3(0, 0, -1000));
		GameObject friendG = Spawner("FriendG", "Friend", empire, null, new Vector3(0, 0, 300));

		GameObject player = Player(bolt, enemyG, friendG);

		GameObject joystick = Obj("Move_Turn_Joystick");
		EasyJoystick stick = Add<EasyJoystick>(joystick);
		stick.joystickPosition = new Vector2(150, 150);
		stick.receiver = player;

		GameObject gm = Obj("GameManager");
		GameManager game = Add<GameManager>(gm);
		GameUI ui = Add<GameUI>(gm);
		gm.AddComponent<UIButton>();
		FlightView view = gm.AddComponent<FlightView>();
		gm.AddComponent<AudioSource>();
		view.ThirdCamera = Obj("ThirdCamera", gm, new Vector3(0, 10, 30));
		view.ThirdCamera.AddComponent<Camera>();
		ui.audioL = view.ThirdCamera.AddComponent<AudioListener>();
		foreach (string button in new[] { "S_Cam_But", "S_Wep_But", "SpeedUp_But", "SpeedDn_But", "SpeedUp2_But", "SpeedDn2_But", "Fire_But", "Pause_But" })
			Obj(button, gm);
		Wire(ui, gm);
		// The weapon and fire buttons show the current weapon's icon.
		Sprite icon = player.GetComponent<WeaponController>().WeaponLists[0].Icon;
		Picture("S_Wep_Img", ui.S_Wep_But, icon);
		Picture("Fire_Img", ui.Fire_But, icon);
		PlayerController pilot = player.GetComponent<PlayerController>();
		pilot.S_Wep_But = ui.S_Wep_But;
		pilot.Fire_But = ui.Fire_But;

		game.UserObj = player;
		Wire(game, player);
		StagePrefabs(game, bolt);

		// Escorts already in space; GameManager removes them in stages without friends.
		game.PreTie1 = Imperial("PreTie1", bolt, true);
		game.PreTie1.transform.position = new Vector3(-40, 0, -20);
		game.PreTie1.transform.rotation = player.transform.rotation;
		game.PreTie2 = Imperial("PreTie2", bolt, true);
		game.PreTie2.transform.position = new Vector3(40, 0, -20);
		game.PreTie2.transform.rotation = player.transform.rotation;
	}

	/// <summary>
	/// The player at the origin, facing the stage targets (-z).
	/// </summary>
	static GameObject Player (GameObject bolt, GameObject enemyG, GameObject friendG)
	{
		GameObject player = Obj("Player", null, Vector3.zero, "User");
		player.transform.rotation = Quaternion.Euler(0, 180, 0);
		player.AddComponent<Rigidbody>();
		Col(player, 5);
		player.AddComponent<DamageManager>();

		WeaponLauncher laser = Launcher(player, "LaserLauncher", bolt, new Vector3(0, 0, 8));
		laser.InfinityAmmo = true;
		laser.FireRate = 0.15f;
		laser.Icon = Spr("laser_icon");
		GameObject missile = Obj("Missile");
		missile.AddComponent<Renderer>();
		WeaponLauncher rocket = Launcher(player, "MissileLauncher", Engine.Asset(missile), new Vector3(0, -1, 8));
		rocket.AmmoMax = rocket.Ammo = 10;
		rocket.FireRate = 0.5f;
		rocket.ReloadTime = 3;
		rocket.Damage = 60;
		rocket.Speed = 300;
		rocket.Icon = Spr("missile_icon");
		player.AddComponent<WeaponController>().WeaponLists = new[] { laser, rocket };

		player.AddComponent<FlightSystem>();
		ModernIndicator hud = Add<ModernIndicator>(player);
		player.AddComponent<Plane_Player>();
		Add<FlightOnHit>(player);
		CameraShake shake = player.AddComponent<CameraShake>();

		// The six fighters; GameManager shows the chosen one.
		List<Camera> cockpits = new List<Camera>();
		List<Transform> shaken = new List<Transform>();
		foreach (string name in new[] { "XWingObj", "YWingObj", "AWingObj", "BWingObj", "Tie4Obj", "Tie5Obj" })
		{
			GameObject fighter = Obj(name, player);
			GameObject cockpit = Obj(name + "_Cockpit", fighter, new Vector3(0, 1, 2));
			cockpit.AddComponent<Camera>().enabled = false;
			cockpit.AddComponent<AudioListener>().enabled = false;
			cockpit.AddComponent<AudioSource>();
			Add<R2d2Sound>(cockpit).thiscamera = cockpit;
			GameObject back = Obj(name + "_Back", fighter, new Vector3(0, 5, -20));
			back.AddComponent<Camera>().enabled = false;
			cockpits.Add(cockpit.GetComponent<Camera>());
			shaken.Add(cockpit.transform);
			shaken.Add(back.transform);
		}
		hud.CockpitCamera = cockpits.ToArray();
		shake.camWTransformF = shaken[0];
		shake.camWTransformB = shaken[1];
		shake.camYTransformF = shaken[2];
		shake.camYTransformB = shaken[3];
		shake.camATransformF = shaken[4];
		shake.camATransformB = shaken[5];
		shake.camBTransformF = shaken[6];
		shake.camBTransformB = shaken[7];
		shake.cam4TransformF = shaken[8];
		shake.cam4TransformB = shaken[9];

		Art(player.GetComponent<RadarSystem>());
		PlayerController pilot = Art(player.GetComponent<PlayerController>());
		pilot.EnemyG = enemyG;
		pilot.FriendG = friendG;

		// Sees and hears the end after the player is gone.
		GameObject outside = Obj("ExternalCamera", null, new Vector3(0, 50, 100));
		outside.AddComponent<Camera>().enabled = false;
		outside.AddComponent<AudioListener>().enabled = false;
		player.GetComponent<PlayerDead>().ExternalAudio = outside;
		return player;
	}

	/// <summary>
	/// The objects GameManager places for each stage, as assets. AddScore compares the names of
	/// killed objects with their names in the scene: a copy's root ends with "(Clone)", its
	/// children keep their names, so target children are named with "(Clone)" themselves.
	/// </summary>
	static void StagePrefabs (GameManager game, GameObject bolt)
	{
		game.asteroid = Obj("asteroid", null, Vector3.zero, "Scene");
		Col(game.asteroid, 50);
		game.sun = Obj("sun");
		game.planet3 = Obj("planet3");
		game.planet4 = Obj("planet4");
		game.planet5 = Obj("planet5");
		game.DeathPlane = Obj("DeathPlane");

		game.starDestroyer1 = StarDestroyer(bolt);

		game.Transport = Obj("Transport");
		GameObject bridge = Part("Bridge(Clone)", game.Transport, new Vector3(0, 30, -100), 300, 20);
		bridge.AddComponent<EnemyDead>().TransportObj = game.Transport;
		bridge.GetComponent<EnemyDead>().isTransport = true;

		game.Tie1_Rescue = Imperial("TIE Interceptor", bolt, true);
		game.Tie2_Rescue = Imperial("TIE Bomber", bolt, true);
		game.Tie3_Rescue = Imperial("TIE Advanced", bolt, true);
		game.Tie5_Rescue = Imperial("Slave I", bolt, true);

		game.Ion_Cannon = Part("Ion Cannon", null, Vector3.zero, 300, 30);
		game.Ion_Cannon.AddComponent<EnemyDead>();
		game.ProtonObj = Part("Proton Cannon", null, Vector3.zero, 300, 30);
		game.ProtonObj.AddComponent<EnemyDead>();

		game.Falcon = Rebel("Falcon", bolt, 400);
		game.Skywaler = Rebel("Skywalker", bolt, 200);

		game.FalconEscape = Part("Falcon", null, Vector3.zero, 400, 10, "Enemy");
		game.FalconEscape.AddComponent<EnemyDead>();
		Falcon escape = game.FalconEscape.AddComponent<Falcon>();
		escape.is_escape = true;
		escape.FalconObj = game.FalconEscape;

		// Flies for the Death Star, unarmed; reaching it fails the stage.
		game.FalconInto = Fighter("Falcon(Into)", "Enemy", new[] { "DeathStar" }, null, 400);
		game.FalconInto.GetComponent<FlightSystem>().Speed = 100;
		game.FalconInto.AddComponent<EnemyDead>();
		game.FalconInto.AddComponent<Falcon>().is_into_deathstar = true;

		game.Corvette = Corvette();
		game.Frigate = Frigate();

		game.TieDock = Obj("TIE Dock");
		for (int i = 0; i < 6; i++)
			Part("Dock" + i, game.TieDock, new Vector3(i * 40 - 100, 0, 0), 200, 15, "Friend").AddComponent<TargetDead>().is_Target_Dock = true;
		game.WingDock = Obj("X-Wing Dock");
		for (int i = 0; i < 5; i++)
			Part("Wing Dock" + i, game.WingDock, new Vector3(i * 40 - 80, 0, 0), 200, 15, "Enemy").AddComponent<EnemyDead>();

		game.ShuttleObj = Part("Shuttle", null, Vector3.zero, 100, 10, "Friend");
		game.ShuttleObj.AddComponent<ShuttleMove>();
		game.ShuttleObj.AddComponent<TargetDead>().is_Target_Shuttle = true;

		game.DeathStar = Obj("DeathStar", null, Vector3.zero, "DeathStar");
		Col(game.DeathStar, 1000, true);
		game.DeathStarSurface = DeathStarSurface();

		foreach (GameObject prefab in new[] { game.asteroid, game.sun, game.planet3, game.planet4, game.planet5, game.DeathPlane,
			game.Transport, game.Tie1_Rescue, game.Tie2_Rescue, game.Tie3_Rescue, game.Tie5_Rescue, game.Ion_Cannon, game.ProtonObj,
			game.Falcon, game.Skywaler, game.FalconEscape, game.FalconInto, game.TieDock, game.WingDock, game.ShuttleObj,
			game.DeathStar })
			Engine.Asset(prefab);
	}

	/// <summary>
	/// Something that can be shot: a collider and hit points.
	/// </summary>
	static GameObject Part (string name, GameObject parent, Vector3 pos, int hp, float radius, string tag = null)
	{
		GameObject go = Obj(name, parent, pos, tag);
		Col(go, radius);
		DamageManager damage = go.AddComponent<DamageManager>();
		damage.HP = damage.HPmax = hp;
		return go;
	}

	static GameObject StarDestroyer (GameObject bolt)
	{
		GameObject ship = Obj("Star Destroyer", null, Vector3.zero, "BigShip");
		StarDestroy sd = ship.AddComponent<StarDestroy>();

		// The deflector shield generators and the reactor are the Empire's to protect.
		sd.Shield1 = Part("Shield1", ship, new Vector3(-80, 150, 200), 300, 25, "Friend");
		TargetDead t1 = sd.Shield1.AddComponent<TargetDead>();
		t1.DeflectorShield1 = true;
		t1.SolorReactor = ship;
		sd.Shield2 = Part("Shield2", ship, new Vector3(80, 150, 200), 300, 25, "Friend");
		TargetDead t2 = sd.Shield2.AddComponent<TargetDead>();
		t2.DeflectorShield2 = true;
		t2.SolorReactor = ship;
		sd.Shield11 = Obj("Shield11", ship, new Vector3(-80, 120, 200));
		sd.Shield22 = Obj("Shield22", ship, new Vector3(80, 120, 200));
		sd.ShieldPatrick = Obj("ShieldPatrick", ship);

		GameObject reactor = Part("Reactor", ship, new Vector3(0, -60, 0), 500, 30, "Friend");
		reactor.GetComponent<DamageManager>().Shield = true;
		TargetDead rt = reactor.AddComponent<TargetDead>();
		rt.isSolorReactor = true;
		rt.StarDestoryObj = ship;

		// Rebels going for the generators (stage 3) and for the reactor (stage 14).
		string[] ship_targets = { "Friend" };
		sd.EnemyG1 = Group("EnemyG1", ship, new Vector3(0, 150, 1200), false,
			Rebel("X-Wing", bolt, 100, ship_targets), Rebel("X-Wing", bolt, 100, ship_targets));
		sd.EnemyG2 = Group("EnemyG2", ship, new Vector3(0, -60, 1200), false,
			Rebel("Y-Wing", bolt, 100, ship_targets), Rebel("Y-Wing", bolt, 100, ship_targets));

		// Its escort wakes while the player is near.
		GameObject area = Obj("BigShipArea", ship);
		Col(area, 1500, true);
		BigShipEnemy big = area.AddComponent<BigShipEnemy>();
		big.EnemyG = Group("AreaEnemyG", ship, new Vector3(0, 300, -600), true, Rebel("X-Wing", bolt), Rebel("X-Wing", bolt));
		big.FriendG = Group("AreaFriendG", ship, new Vector3(0, 300, 600), true, Imperial("TIE Fighter", bolt), Imperial("TIE Fighter", bolt));
		return Engine.Asset(ship);
	}

	static GameObject Corvette ()
	{
		GameObject ship = Obj("Corvette", null, Vector3.zero, "BigShip");
		Corvette c = ship.AddComponent<Corvette>();
		c.CorvetteObj = ship;
		c.Effect = Engine.Asset(Obj("Explosion"));
		foreach (float x in new[] { -20f, 20f })
		{
			EnemyDead tower = Part("Laser_Tower(Clone)", ship, new Vector3(x, 20, 50), 200, 10).AddComponent<EnemyDead>();
			tower.is_Corvette_Tower = true;
			tower.CorvetteObj = ship;
		}
		foreach (Vector3 p in new[] { new Vector3(-25, 10, -30), new Vector3(25, 10, -30), new Vector3(-25, 10, -80), new Vector3(25, 10, -80) })
			Part("Turbolaser(Clone)", ship, p, 150, 10).AddComponent<EnemyDead>();
		return Engine.Asset(ship);
	}

	static GameObject Frigate ()
	{
		GameObject ship = Obj("Frigate", null, Vector3.zero, "BigShip");
		GameObject sensor = Part("Sensor Unit(Clone)", ship, new Vector3(0, 40, 0), 300, 15);
		sensor.AddComponent<Frigate>().ShieldPatrick = Obj("ShieldPatrick", sensor);
		sensor.GetComponent<DamageManager>().Shield = true;
		EnemyDead unit = sensor.AddComponent<EnemyDead>();
		unit.is_Sensor_Unit = true;
		unit.FrigateObj = ship;
		foreach (Vector3 p in new[] { new Vector3(-30, 20, 60), new Vector3(30, 20, 60), new Vector3(0, 20, -60) })
		{
			EnemyDead tower = Part("Turbolaser(Clone)", ship, p, 150, 10).AddComponent<EnemyDead>();
			tower.isFrigateTower = true;
			tower.SensorUnitObj = sensor;
		}
		return Engine.Asset(ship);
	}

	/// <summary>
	/// The station's inside. GameManager places it at (-2930, 8, -6500); Into_DeathStar puts the
	/// player at (0, -2, -6533), here at Entry. From there flying on 250 leaves the exit area
	/// (back to space), climbing 60 leaves the trench (fatal).
	/// </summary>
	static GameObject DeathStarSurface ()
	{
		Vector3 entry = new Vector3(0, -2, -6533) - new Vector3(-2930, 8, -6500);
		GameObject surface = Obj("DeathStarSurface");
		surface.AddComponent<DeathStarInside>().Shidle = Hidden("Shidle", surface);

		Col(Obj("Exit", surface, entry, "Exit"), 250, true);
		Col(Obj("TrenchArea", surface, entry + new Vector3(0, -1000, 0), "TrenchArea"), 1060, true);
		Col(Obj("Blackhole", surface, entry + new Vector3(150, 0, -60), "Blackhole"), 50, true);
		Col(Obj("NoG_Area", surface, entry + new Vector3(-150, 0, -60), "NoG_Area"), 50, true);

		GameObject trench = Obj("Trench", surface, entry + new Vector3(0, 0, -300));
		TrenchHide hide = trench.AddComponent<TrenchHide>();
		hide.hide_distance = 3000;
		List<GameObject> segments = new List<GameObject>();
		for (int i = 0; i < 4; i++)
			segments.Add(Hidden("TrenchSegment" + i, trench, new Vector3(0, 0, -200 * i)));
		hide.TrenchObj = segments.ToArray();
		hide.DelObj = Obj("DelObj", trench);
		hide.Wall = Hidden("Wall", trench, new Vector3(0, 0, -900));

		// The towers stage 28 protects, on the way from the player's start to the trench.
		Vector3 towers = new Vector3(0, -100, -2500) - new Vector3(-2930, 8, -6500);
		foreach (float x in new[] { -150f, 150f })
			Part("Laser Tower", surface, towers + new Vector3(x, 0, 0), 300, 15, "Friend").AddComponent<TargetDead>().isDeathTower = true;
		return Engine.Asset(surface);
	}
}
