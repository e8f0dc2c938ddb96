// The two scenes, built in code as plainly as they can be (the Unity scene files are not written; nothing is drawn).
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float z = 0, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		if (parent != null)
			o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, 0, z);
		o.transform.localRotation = Quaternion.identity;
		return o;
	}

	static GameObject Label(string name, GameObject parent, string text = null)
	{
		GameObject o = Obj(name, parent);
		o.AddComponent<Text>().text = text ?? name;
		return o;
	}

	static Button Btn(string name, GameObject parent, UnityAction action)
	{
		Button b = Obj(name, parent).AddComponent<Button>();
		if (action != null)
			b.onClick.AddListener(action);
		return b;
	}

	static GameObject Col(GameObject o, float radius, bool trigger = false)
	{
		Collider c = o.AddComponent<CapsuleCollider>();
		c.radius = radius;
		c.isTrigger = trigger;
		return o;
	}

	public static void MainMenu()
	{
		GameObject menu = Obj("GamePlayManger");
		var m = menu.AddComponent<GamePlayManger>();
		menu.AddComponent<AudioSource>();
		m.MainPlayPanel = Obj("MainPlayPanel");
		foreach (string action in new[] { "Play", "Setting", "RateUs", "Exit" })
			Btn(action, m.MainPlayPanel, () => m.ButtonAction(action));
		m.SettingPanel = Obj("SettingPanel");
		m.slider = Obj("Volume", m.SettingPanel).AddComponent<Slider>();
		m.slider.value = 1;
		m.SliderValue = Label("VolumeText", m.SettingPanel).GetComponent<Text>();
		m.SettingBackBtn = Btn("Back", m.SettingPanel, () => m.ButtonAction("Back")).gameObject;

		GameObject screen = m.LevelGunPlayPanel = Obj("LevelGunPlayPanel");
		screen.AddComponent<Image>();
		m.LevelsButn = Btn("Levels", screen, () => m.ButtonAction("Levels"));
		m.GunsButn = Btn("GunPanel", screen, () => m.ButtonAction("GunPanel"));
		m.SettingBtn = Btn("Setting2", screen, () => m.ButtonAction("Setting"));
		Btn("Back2", screen, () => m.ButtonAction("Back"));
		Button start = Btn("Start", screen, () => m.ButtonAction("GamePlayScene"));
		LoadLevelOnClick load = start.gameObject.AddComponent<LoadLevelOnClick>();
		start.onClick.AddListener(load.onclick);
		m.LevelSlectionPanel = Obj("LevelSlectionPanel", screen);
		m.SceneLevelButn = new[] { Btn("Level1", m.LevelSlectionPanel, () => m.ButtonAction("Level1")), Btn("Level2", m.LevelSlectionPanel, () => m.ButtonAction("Level2")) };
		m.LevelButtons1 = Obj("LevelButtons1", screen);
		m.SceneLevel1Btn = Enumerable.Range(1, 10).Select(n => Btn("L" + n, m.LevelButtons1, () => m.SceneLevel1(n)).gameObject).ToArray();
		m.LevelButtons2 = Obj("LevelButtons2", screen);
		m.SceneLevel2Btn = new GameObject[0];
		m.GunsPanel = Obj("GunsPanel", screen);
		m.GunsButon = Enumerable.Range(1, 4).Select(n => Btn("Gun" + n, m.GunsPanel, () => m.GunSlection(n)).gameObject).ToArray();
		Obj("AdmobMIRETRAInterstitialObject").AddComponent<AdmobMIRETRA_Interstitial>();
	}

	// An enemy's body: a solid collider hit by the player's bullets, its HP, hit sound and animations.
	static GameObject Enemy(string name, GameObject parent, float x, float z, float yaw, GameObject hitEffect, float damageMult = 1)
	{
		GameObject e = Col(Obj(name, parent, x, z), 0.5f);
		e.transform.localRotation = Quaternion.Euler(0, yaw, 0);
		var body = e.AddComponent<HitBody2>();
		body.RootObject = e;
		body.HitEffect = hitEffect;
		body.DamageMult = damageMult;
		e.AddComponent<DamangeManagerEnemy>();
		e.AddComponent<AudioSource>();
		e.AddComponent<Animation>();
		return e;
	}

	static GameObject Zombie(string name, GameObject parent, float x, float z, GameObject hitEffect, bool awake, float damageMult = 1)
	{
		GameObject e = Enemy(name, parent, x, z, 270, hitEffect, damageMult);
		e.AddComponent<SimpleZombiAI>();
		var attack = e.AddComponent<AttackScriptes>();
		attack.enabled = awake;
		attack.AttackDistance = 2;
		attack.StartRay = Obj("StartRay", e).transform;
		Col(Obj("Reach", e, 0, 0.7f, "Enemys"), 0.5f, true);
		var hud = e.AddComponent<bl_Hud>();
		hud.HudInfo.Hud = Label("HudLabel", e, name);
		hud.HudInfo.Hud.SetActive(false);
		return e;
	}

	public static void GamePlay()
	{
		GameObject manager = Obj("GameManagr");
		var gm = manager.AddComponent<GameManager>();
		manager.AddComponent<AudioSource>();
		GameObject hud = Obj("Canvas");
		gm.ShowTime = Label("Time", hud).GetComponent<Text>();
		gm.LevelNum = Label("LevelNum", hud).GetComponent<Text>();
		gm.Sliders = Obj("ZoomSlider", hud);
		gm.Sliders.AddComponent<Slider>();
		gm.zoomSliderHide = Btn("Zoom", hud, null).gameObject;
		gm.RedImage = Label("RedImage", hud);
		gm.RedImage.AddComponent<Image>();
		gm.xyz = new[] { Label("xyz1", hud), Label("xyz2", hud) };
		gm.iVal = 2;
		GameObject health = Obj("Health", hud, tag: "Slider");
		health.AddComponent<Slider>().maxValue = 100;
		health.GetComponent<Slider>().value = 100;
		Btn("Pause", hud, gm.Paused);
		gm.PausePanel = Obj("PausePanel", hud);
		Btn("Resume", gm.PausePanel, gm.Resume);
		Btn("MainMenu", gm.PausePanel, gm.MainMenu);
		gm.LevelCompltePanel = Obj("CompletePanel", hud);
		Btn("Next", gm.LevelCompltePanel, gm.NextBtn);
		Btn("MainMenu2", gm.LevelCompltePanel, gm.MainMenu);
		gm.LevelFalled = Obj("FailedPanel", hud);
		Btn("Replay", gm.LevelFalled, gm.Reply);
		Btn("MainMenu3", gm.LevelFalled, gm.MainMenu);
		foreach (GameObject panel in new[] { gm.PausePanel, gm.LevelCompltePanel, gm.LevelFalled })
			panel.SetActive(false);
		var touch = Obj("TouchScreen", hud).AddComponent<TouchScreenVal>();
		touch.ImgBG = Label("TouchBG", touch.gameObject);
		touch.ImgButton = Label("TouchButtons", touch.gameObject);
		touch.ImgBG.AddComponent<Image>();
		touch.ImgButton.AddComponent<Image>();
		Obj("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();
		Col(Obj("Building", null, 87, 14, "Building"), 1);
		Col(Obj("Building", null, 15, 20, "Building"), 2);
		Col(Obj("Building", null, 45, 20, "Building"), 2);

		// Prefabs lie under an inactive holder, so they don't run, as assets don't.
		GameObject prefabs = Obj("Prefabs");
		prefabs.SetActive(false);
		GameObject hitEffect = Obj("HitEffect", prefabs), spark = Obj("Spark", prefabs);
		GameObject enemyBullet = Col(Obj("EnemyBullet", prefabs, tag: "Bullet"), 0.2f, true);
		enemyBullet.AddComponent<EnemyBullet>().BulletObject = enemyBullet;
		GameObject bullet = Obj("AS_Bullet", prefabs);
		bullet.AddComponent<AS_Bullet>();

		GameObject player = Obj("Player", prefabs, tag: "Player");
		player.AddComponent<CharacterController>();
		player.AddComponent<InputSlectionDevice>();
		player.AddComponent<FPSInputController>();
		player.AddComponent<FPSInputControllerMobile>();
		player.AddComponent<PlayerHit>();
		GameObject view = Obj("AS_ActionCamera", player);
		view.AddComponent<AS_ActionCamera>();
		view.AddComponent<bl_RayHelper>();
		for (int n = 1; n <= 4; n++)
		{
			var gun = Obj("Gun" + n, view).AddComponent<Gun>();
			gun.GunNumber = n;
			gun.Bullet = bullet;
			gun.gameObject.AddComponent<AudioSource>();
			gun.CrosshairImg = Label("Crosshair" + n, gun.gameObject, "+");
			gun.CrosshairZoom = Label("ZoomCrosshair" + n, gun.gameObject, "(+)");
		}
		Obj("EnemyTarget", player, tag: "EnemyTag");
		Col(Obj("Cube", player, tag: "Cube"), 1);

		var hudSpawner = Obj("HudSpawner", null, 0, 50).AddComponent<bl_InstantiateHud>();
		hudSpawner.Point = hudSpawner.transform;
		hudSpawner.Hud = new[] { Label("HudLabel", prefabs, "label") };
		Btn("SpawnHud", hud, hudSpawner.Instantiate);

		// Four zombie groups, 30 units apart; each zone lies 10 units ahead of its level's spawn point.
		var groups = Enumerable.Range(0, 4).Select(k => Obj("ZombieGroup" + (k + 1), null, 30 * k)).ToArray();
		GameObject[] Pair(GameObject g) { return new[] { Zombie("Zombie", g, 2.5f, 9.5f, hitEffect, false), Zombie("Zombie", g, 2.5f, 10.5f, hitEffect, false) }; }
		Col(Obj("Zone", groups[0], 0, 10), 1.5f, true).AddComponent<OntriggerZombiAttack>().zombies = Pair(groups[0]);
		Col(Obj("Zone", groups[1], 0, 10), 1.5f, true).AddComponent<LevelTwoTrigger>().Zombie = Pair(groups[1]);
		Col(Obj("Zone", groups[2], 0, 10), 1.5f, true).AddComponent<TriggerZombieLevel3>().Zombie = new[] { Zombie("Zombie", groups[2], 2.5f, 10, hitEffect, false) };
		Col(Obj("Zone", groups[3], 0, 10), 1.5f, true).AddComponent<TriggerLevel6>().Zombie = Pair(groups[3]);
		var soldier = Enemy("Soldier", groups[1], -8, 10, 180, hitEffect).AddComponent<EnemyRunAttack>();
		soldier.BulletSpawn = soldier.ParticaleEfetPoint = Obj("Muzzle", soldier.gameObject, 0, 0.8f);
		soldier.GetRotation = soldier.BulletSpawn.transform;
		soldier.BulletPrefab = enemyBullet;
		soldier.BulletEffect = spark;
		soldier.EnemyDistanceValue = 12;
		soldier.TargetFirePosition = new[] { Obj("FirePosition1", groups[1], -8, 6).transform, Obj("FirePosition2", groups[1], -4, 10).transform };
		Col(Obj("TriggerCollder1", groups[1], 0, 5), 0.5f, true).AddComponent<TriggerCollder>();
		Col(Obj("TriggerCollder2", groups[1], 0, 7), 0.5f, true).AddComponent<TriggerCollder>();
		var sentry = Enemy("Sentry", groups[3], -6, 14, 90, hitEffect).AddComponent<LookAttack>();
		sentry.BulletSpawn = sentry.ParticaleEfetPoint = sentry.GetRotationPoint = Obj("Muzzle", sentry.gameObject, 0, 0.8f);
		sentry.BulletPrefab = enemyBullet;
		sentry.BulletEffect = spark;
		sentry.PlayerDistance = 10;
		foreach (GameObject g in groups)
			g.SetActive(false);

		// Level n: the player's spawn point, and its zombie spawn points 16 units ahead and on.
		var lm = Obj("LevelManager").AddComponent<LevelManager>();
		lm.Player = player;
		lm.Zombie = new[] { Zombie("Zombie1", prefabs, 0, 0, hitEffect, true), Zombie("Zombie2", prefabs, 0, 0, hitEffect, true, 2) };
		lm.LevelsZombieActive = groups;
		lm.ZombiPositionLevel = new Transform[0];
		float[] spawnX = { 0, 30, 60, 120, 150, 90, 30, 0, 60, 90 };
		int[] spawnPoints = { 0, 1, 4, 5, 6, 7, 8, 7, 9, 4 };
		for (int n = 1; n <= 10; n++)
		{
			float x = spawnX[n - 1], z = n > 6 ? -3 : 0;
			typeof(LevelManager).GetField("PlayerPositionLevl" + n).SetValue(lm, Obj("PlayerPositionLevl" + n, null, x, z).transform);
			typeof(LevelManager).GetField("ZombiLevel" + n).SetValue(lm, Enumerable.Range(0, spawnPoints[n - 1]).Select(i => Obj("ZombiLevel" + n, null, x + 2.5f, z + 16 + 2 * i).transform).ToArray());
		}
	}
}
