using UnityEngine;
using com.dev.util.lib.Pathfinding;

/// <summary>
/// The Gameplay scene as the editor holds it: the level builder "Cube" with a wave prefab per level, the player "Rambo"
/// with the camera behind him, the HUD, the end / pause screens, the tutorial, the bomb, a coin and a rolling barrel.
/// Rambo runs from z = -6 to his cover at z = 0; the enemies walk their paths between z = 9 and z = 20 in front of him.
/// </summary>
public static partial class Scenes
{
	// the prefabs the enemies of every wave share
	private class EnemyArt
	{
		public GameObject corpse, corpseBan, bulletThat, bulletGia, ring;
	}

	private static readonly string[] EnemyTags = { "Enemy", "Enemyhippo", "Enemymonkey" };

	public static void Gameplay()
	{
		// ---- level builder and sound hub
		GameObject cube = Build.Obj("Cube");
		cube.transform.position = new Vector3(0, 1, -3);
		cube.AddComponent<AudioSource>();
		Control control = cube.AddComponent<Control>();
		control.headshot = Build.Clip("headshot");
		control.tho = Build.Clip("tho");
		control.reload = Build.Clip("reload");
		control.nhanvatchet = Build.Clip("nhanvatchet");
		control.set = Build.Clip("set");
		control.chuotchet = Build.Clip("chuotchet");
		control.click = Build.Clip("click");
		control.achievement = Build.Clip("achievement");
		control.tiengsungluc1 = Build.Clip("tiengsungluc1");
		control.tiengsungshotgun2 = Build.Clip("tiengsungshotgun2");
		control.baove = Build.Clip("baove");
		control.tiengsungkip3 = Build.Clip("tiengsungkip3");
		control.tiengbazoka = Build.Clip("tiengbazoka");
		control.sung31 = Build.Clip("sung31");
		control.sungtia = Build.Clip("sungtia");
		control.sungtia1 = Build.Clip("sungtia1");
		control.glock18 = Build.Clip("glock18");
		control.sung43 = Build.Clip("sung43");
		control.nhacthang = Build.Clip("nhacthang");
		control.nhacthua = Build.Clip("nhacthua");
		control.skybox1 = Build.Mat("skybox1");
		control.skybox2 = Build.Mat("skybox2");
		control.skybox3 = Build.Mat("skybox3");
		control.skybox4 = Build.Mat("skybox4");
		control.skybox5 = Build.Mat("skybox5");
		control.map1 = Map("map1");
		control.map2 = Map("map2");
		control.map3 = Map("map3");
		control.map4 = Map("map4");
		control.map5 = Map("map5");

		// the VIP strike: a spinning flash that goes after a second
		GameObject effVip = Build.Obj("eff_vip");
		Xoay spin = effVip.AddComponent<Xoay>();
		spin.y = 360;
		effVip.AddComponent<xoa>().time = 1f;
		control.eff_vip = Build.Prefab(effVip);

		// the floating "+money" text
		GameObject text111 = Build.Obj("text111");
		GameObject textMesh = Build.Obj("text", text111);
		textMesh.AddComponent<TextMesh>();
		text111.AddComponent<Text>().text = textMesh;
		control.text111 = Build.Prefab(text111);

		// ---- the waves
		EnemyArt art = MakeEnemyArt();
		control.quailvs = new GameObject[50];
		for (int level = 1; level <= 50; level++)
			control.quailvs[level - 1] = LevelWave(level, art);
		control.quai0 = TutorialWave(art);

		// ---- music and effect sounds
		GameObject ms = Build.Obj("ms");
		ms.AddComponent<AudioSource>();
		MusicControl music = ms.AddComponent<MusicControl>();
		music.meobiban = Build.Clip("meobiban");
		music.dandichtrungrao = Build.Clip("dandichtrungrao");
		music.dandichtrungrao2 = Build.Clip("dandichtrungrao2");
		music.oto_no = Build.Clip("oto_no");
		music.nembom = Build.Clip("nembom");
		music.nhay = Build.Clip("nhay");
		music.vongtronden = Build.Clip("vongtronden");
		music.chimbay = Build.Clip("chimbay");
		music.anvatpham = Build.Clip("anvatpham");
		music.giaithoatcontin = Build.Clip("giaithoatcontin");
		music.continchet = Build.Clip("continchet");
		music.bossban = Build.Clip("bossban");
		music.dichban = Build.Clip("dichban");
		music.nhiptim = Build.Clip("nhiptim");
		music.moman = Build.Clip("moman");

		// ---- light
		GameObject light = Build.Obj("Directional light");
		light.transform.rotation = Quaternion.Euler(50, -30, 0);
		light.AddComponent<Light>();
		light.AddComponent<LensFlare>().enabled = false;

		// ---- the player, with the camera over his shoulder
		GameObject rambo = Build.Obj("Rambo");
		rambo.transform.position = new Vector3(0, 0, -6);
		rambo.AddComponent<AudioSource>();
		rambo.AddComponent<Animator>();
		Clothers clothers = rambo.AddComponent<Clothers>();
		clothers.mt_rambo = Build.Mat("mt_rambo");
		clothers.clothes = new Texture[13];
		for (int i = 0; i < 13; i++) clothers.clothes[i] = Build.Tex("clothes" + i);
		GameObject hand = Build.Obj("tay", rambo);
		hand.transform.localPosition = new Vector3(0.3f, 1.3f, 0.4f);
		SungControl guns = rambo.AddComponent<SungControl>();
		guns.sung = new GameObject[30];
		for (int i = 0; i < 30; i++)
		{
			GameObject gun = Build.Obj("sung" + i, hand, false);
			gun.transform.localPosition = Vector3.zero;
			guns.sung[i] = gun;
		}
		GameObject flash = Build.Obj("hieuungnongsung", hand);
		flash.transform.localPosition = new Vector3(-0.2f, 0, 0);
		flash.AddComponent<XoayHieuungnongsung>();
		guns.hieuungnongsung = flash;
		PlayerMove runner = rambo.AddComponent<PlayerMove>();
		runner.move = true;
		runner.stop_z = 0;
		TouchScreen touch = rambo.AddComponent<TouchScreen>();

		GameObject cam = Build.Obj("Main Camera", rambo);
		cam.tag = "MainCamera";
		cam.transform.localPosition = new Vector3(0, 1.6f, -3);
		cam.transform.rotation = Quaternion.identity;
		Camera camera = cam.AddComponent<Camera>();
		camera.fieldOfView = 60;
		cam.AddComponent<AudioSource>();
		cam.AddComponent<CameraControl>();

		// a spent shell flung off at the start (nothing in the code spawns one)
		GameObject shell = Build.Obj("vodan");
		shell.transform.position = new Vector3(0.4f, 1.3f, -5.5f);
		shell.AddComponent<Rigidbody>().mass = 20;
		shell.AddComponent<VodanControl>();

		// ---- HUD
		GameObject hud = Build.Obj("gui_gameplay");
		hud.AddComponent<GuiGameplayControl>();
		GuiControl gui = hud.AddComponent<GuiControl>();
		Label("sodan", hud, 620, 420, "0");
		Label("sovang", hud, 330, 10, "0");
		Label("somang", hud, 130, 10, "X 0");
		Label("score", hud, 520, 10, "0");
		Label("Number_grenade", hud, 250, 440, "0");
		Label("numbersheild", hud, 330, 440, "0");
		Label("timesheild", hud, 330, 410, "");
		Label("numbervip", hud, 410, 440, "0");
		Button("luudan", hud, 220, 400, "Vector Smart Object copy 3");
		gui.luudansang = Button("luudansang", hud, 220, 400, "Vector Smart Object copy 4").gameObject;
		Button("sung", hud, 150, 400, "Vector Smart Object copy 7");
		gui.sungsang = Button("sungsang", hud, 150, 400, "Vector Smart Object copy 8").gameObject;
		Button("Bt_sheild", hud, 300, 400, "Vector Smart Object copy 60");
		Button("Bt_vip", hud, 380, 400, "Vector Smart Object copy 5");
		Button("btnaptien", hud, 420, 10, "naptien");
		Button("btnapmau", hud, 60, 10, "napmau");
		touch.bt_jump = Button("Bt_jump", hud, 700, 380, "jump", false).gameObject;
		Button("Bt_Pause", hud, 740, 10, "pause");
		dfSprite headIcon = Sprite("IconHeadshot", hud, 350, 120, "headshot");
		headIcon.Opacity = 0;
		headIcon.gameObject.AddComponent<IconHeadShotControl>();
		dfSprite combo = Sprite("combo", hud, 900, 120, "combo");
		Build.Tween(combo.gameObject, combo, "RelativePosition", new Vector3(900, 120, 0), new Vector3(620, 120, 0), 0.3f);
		dfLabel comboNumber = Label("combonumber", hud, 900, 160, "0");
		comboNumber.gameObject.AddComponent<comboControl>();
		Build.Tween(comboNumber.gameObject, comboNumber, "RelativePosition", new Vector3(900, 160, 0), new Vector3(700, 160, 0), 0.3f);
		Sprite("khungmau", hud, 10, 10, "khungmau").gameObject.AddComponent<khungmauControl>();
		Sprite("hienthimau", hud, 14, 14, "mau").Width = 111;
		Sprite("IconMission", hud, 10, 60, "mission").gameObject.AddComponent<anchu>().time_an = 1f;
		Label("MissionNumber", hud, 50, 60, "0");
		Sprite("RoundNumber", hud, 380, 60, "1").gameObject.AddComponent<RoundNumberControl>();

		// the tutorial: its steps run until the tutorial is done; after that its Start removes it
		GameObject tutorial = Build.Obj("Tutorial", hud);
		TutorialControl tut = tutorial.AddComponent<TutorialControl>();
		tut.bantay = Sprite("bantay", tutorial, 0, 0, "hand").gameObject;
		tut.text = Label("text", tutorial, 0, 0, "").gameObject;
		tut.text1 = Label("text1", tutorial, 200, 200, "").gameObject;

		// ---- end, pause and purchase screens: their buttons dispatch to GameOver_Control on the root
		GameObject screens = Build.Obj("GuiScreens");
		ScreenControl screen = screens.AddComponent<ScreenControl>();
		screens.AddComponent<GameOver_Control>();
		screen.gui_gameplay = hud;

		GameObject pause = Panel("gui_pause", screens, false);
		Button("Bt_Continue_pause", pause, 300, 150, "continue");
		Button("Bt_menu_pause", pause, 300, 210, "menu");
		Button("Bt_restart_pause", pause, 300, 270, "restart");
		screen.gui_pause = pause;

		// complete before over, so that the host's `show Score` finds the complete screen's count-up first
		GameObject complete = Panel("gui_complete", screens, false);
		Sprite("Star1", complete, 300, 80, "star");
		Sprite("Star2", complete, 360, 80, "star");
		Sprite("Star3", complete, 420, 80, "star");
		Label("Score", complete, 350, 150, "0");
		Label("Number_dola_complete", complete, 350, 190, "0 $");
		Button("Bt_Continue", complete, 250, 300, "continue");
		Button("btarchievement", complete, 450, 300, "achievement");
		screen.gui_complete = complete;

		GameObject over = Panel("gui_over", screens, false);
		Label("Score", over, 350, 150, "0");
		Button("Bt_restart", over, 250, 300, "restart");
		Button("Bt_menu", over, 350, 300, "menu");
		Button("Bt_rank", over, 450, 300, "rank");
		screen.gui_over = over;

		GameObject saveMe = Panel("SaveMe", screens, false);
		Label("textsaveme", saveMe, 300, 200, "Save me?");
		screen.guisave_me = saveMe;

		GameObject buyBullet = Panel("BuyBullet", screens, false);
		Button("Bt_yesbullet", buyBullet, 300, 250, "yes");
		Button("Bt_nobullet", buyBullet, 420, 250, "no");
		touch.buybullet = buyBullet;

		GameObject recom = SlidingPanel("Recom", screens, new Vector3(-1000, 100, 0), new Vector3(200, 100, 0));
		Button("BT_yesrecomend", recom, 100, 200, "yes");
		Button("BT_norecomend", recom, 250, 200, "no");
		SlidingPanel("IAB_dola", screens, new Vector3(200, -600, 0), new Vector3(200, 80, 0));
		SlidingPanel("IAB_mang", screens, new Vector3(200, -600, 0), new Vector3(200, 80, 0));

		// ---- achievement notice, off screen until thongbao moves it in
		GameObject achievement = Build.Obj("Achievement");
		Achievement_Gameplay notice = achievement.AddComponent<Achievement_Gameplay>();
		notice.panel = Build.Control<dfPanel>("thongbao", achievement, -1000, 0, 300, 80);
		notice.panel.gameObject.AddComponent<Tatthongbao>();
		notice.text = Label("textachievement", notice.panel.gameObject, 10, 10, "");
		notice.reward = Label("rewardachievement", notice.panel.gameObject, 10, 45, "");

		// ---- the bomb: type its code on the keypad, then Enter
		// (the bomb itself stands apart from its panel, which DefuseBoom hides on success while the bomb removes itself)
		GameObject bombPanel = Panel("BombPanel", null, true);
		bombPanel.AddComponent<DefuseBoom>().bombPanel = bombPanel;
		GameObject bombObj = Build.Obj("Bomb");
		bombObj.transform.position = new Vector3(-2, 0, 2);
		bombObj.AddComponent<Bomb>().label = Label("BombCode", bombPanel, 300, 100, "");
		for (int i = 0; i < 10; i++)
			Button("Button " + i, bombPanel, 300 + (i % 5) * 50, 200 + (i / 5) * 50, i + "");
		Button("Button Enter", bombPanel, 300, 300, "Enter");

		// ---- a coin that collects itself, with its sparkle
		GameObject sparkle = Build.Obj("hieuungbanvang");
		sparkle.AddComponent<xoa>().time = 1f;
		GameObject coin = Build.Obj("coin");
		coin.transform.position = new Vector3(-1, 0.5f, 4);
		coin.AddComponent<CoinControl>().hieuungbanvang = Build.Prefab(sparkle);

		// ---- a barrel that rolls at a running Rambo
		GameObject barrel = Build.Obj("thunglan");
		barrel.transform.position = new Vector3(1.5f, 0, 3);
		barrel.AddComponent<Rigidbody>().useGravity = false;
		barrel.AddComponent<ThunglanControl>();
		BoxCollider barrelBox = barrel.AddComponent<BoxCollider>();
		barrelBox.center = new Vector3(0, 0.4f, 0);
		barrelBox.size = new Vector3(0.8f, 0.8f, 0.8f);
	}

	// ---- waves

	/// <summary>Level N: 1-3 enemies by its place in the band of ten, tagged by band; boss levels (9, 10, 19, ...) a bear and a helper.</summary>
	private static GameObject LevelWave(int level, EnemyArt art)
	{
		GameObject wave = Build.Obj("quailv" + level);
		int inBand = (level - 1) % 10;
		int band = (level - 1) / 10;
		if (inBand >= 8)
		{
			Bear(wave, "Bear" + level, 0, art);
			Mouse(wave, "Enemy" + level + "_1", EnemyTags[band % 3], 1, art);
		}
		else
		{
			int count = 1 + inBand / 3;
			for (int i = 0; i < count; i++)
				Mouse(wave, "Enemy" + level + "_" + (i + 1), EnemyTags[(band + i) % 3], i, art);
		}
		return Build.Prefab(wave);
	}

	/// <summary>The tutorial wave quai0: Dich11 to Dich15 and Enemy_hama13 (a hippo).</summary>
	private static GameObject TutorialWave(EnemyArt art)
	{
		GameObject wave = Build.Obj("quai0");
		for (int i = 1; i <= 5; i++)
			Mouse(wave, "Dich1" + i, "Enemy", i - 1, art);
		Mouse(wave, "Enemy_hama13", "Enemyhippo", 5, art);
		return Build.Prefab(wave);
	}

	// lane x of an enemy slot: 0, -3, 3, then between
	private static float LaneX(int slot)
	{
		float[] lanes = { 0f, -3f, 3f, -1.5f, 1.5f, 4.5f };
		return lanes[slot % lanes.Length];
	}

	// waypoint 0 is the spawn point at the back, 3 the firing spot in front of Rambo (both enemy scripts fire at waypoint 0's turn)
	private static Path MakePath(GameObject wave, string name, int slot)
	{
		float x = LaneX(slot);
		float z = 9 + (slot % 2) * 1.5f;
		GameObject route = Build.Obj(name, wave);
		Path path = route.AddComponent<Path>();
		path.waypointList = new Waypoint[]
		{
			new Waypoint { waypointPos = new Vector3(x, 0, 20) },
			new Waypoint { waypointPos = new Vector3(x + 2, 0, 16) },
			new Waypoint { waypointPos = new Vector3(x - 2, 0, 12.5f) },
			new Waypoint { waypointPos = new Vector3(x, 0, z) },
		};
		return path;
	}

	private static GameObject Mouse(GameObject wave, string name, string tag, int slot, EnemyArt art)
	{
		Path path = MakePath(wave, "Path_" + name, slot);
		GameObject enemy = Build.Obj(name, wave);
		enemy.tag = tag;
		enemy.AddComponent<Animator>();
		BoxCollider body = enemy.AddComponent<BoxCollider>();
		body.center = new Vector3(0, 0.5f, 0);
		body.size = new Vector3(0.8f, 1f, 0.8f);
		body.enabled = false;
		WaypointAgent agent = enemy.AddComponent<WaypointAgent>();
		agent.path = path;
		agent.chuotgia = tag == "Enemy" ? art.corpse : art.corpseBan;
		// hidden until the spawn gate lets it in; the head is part of the model, so it can't be hit while hidden
		agent.xuong = Build.Obj("xuong", enemy, false);
		agent.model = Build.Obj("model", enemy, false);
		Head(agent.model, enemy, 1.2f, 0.5f);
		EnemyScrip shooter = enemy.AddComponent<EnemyScrip>();
		shooter.waypointAttack = 0;
		shooter.vitriban = Build.Obj("vitriban", enemy);
		shooter.vitriban.transform.localPosition = new Vector3(0, 0.8f, 0.3f);
		shooter.bulletthat = art.bulletThat;
		shooter.bulletgia = art.bulletGia;
		shooter.vongtron = art.ring;
		// placed last: a child made after this would keep its world origin as an offset
		enemy.transform.position = path.waypointList[0].waypointPos;
		return enemy;
	}

	private static GameObject Bear(GameObject wave, string name, int slot, EnemyArt art)
	{
		Path path = MakePath(wave, "Path_" + name, slot);
		GameObject bear = Build.Obj(name, wave);
		bear.tag = "Enemy";
		bear.AddComponent<Animator>();
		BoxCollider body = bear.AddComponent<BoxCollider>();
		body.center = new Vector3(0, 1f, 0);
		body.size = new Vector3(1.2f, 2f, 1.2f);
		WaypointBear walker = bear.AddComponent<WaypointBear>();
		walker.path = path;
		Build.Obj("model", bear);
		Head(bear, bear, 2.3f, 0.7f);
		EnemyBearScrip shooter = bear.AddComponent<EnemyBearScrip>();
		shooter.waypointAttack = 0;
		shooter.vitriban = Build.Obj("vitriban", bear);
		shooter.vitriban.transform.localPosition = new Vector3(0, 1.5f, 0.5f);
		shooter.bulletthat = art.bulletThat;
		shooter.bulletgia = art.bulletGia;
		shooter.vongtron = art.ring;
		bear.transform.position = path.waypointList[0].waypointPos;
		return bear;
	}

	private static void Head(GameObject parent, GameObject enemy, float height, float size)
	{
		GameObject head = Build.Obj("head", parent);
		head.transform.localPosition = new Vector3(0, height, 0);
		head.AddComponent<HeadControl>().enemy = enemy;
		head.AddComponent<BoxCollider>().size = new Vector3(size, size, size);
	}

	/// <summary>The prefabs the enemies share: the corpses, the two bullets and the warning ring.</summary>
	private static EnemyArt MakeEnemyArt()
	{
		EnemyArt art = new EnemyArt();

		// a mouse blown up: flung, spinning, then lying (than) with stars over it, gone after 4 s
		GameObject corpse = Build.Obj("chuotgia");
		corpse.AddComponent<Rigidbody>().mass = 10;
		corpse.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
		GameObject than = Build.Obj("than", corpse, false);
		Build.Obj("saochet", than).AddComponent<saochetControl>();
		corpse.AddComponent<ChuotgiaNoControl>().than = than;
		art.corpse = Build.Prefab(corpse);

		// a hippo or monkey shot down: lies there 4 s
		GameObject corpseBan = Build.Obj("chuotgiaban");
		Build.Obj("saochet", corpseBan).AddComponent<saochetControl>();
		corpseBan.AddComponent<ChuotgiaBanControl>();
		art.corpseBan = Build.Prefab(corpseBan);

		GameObject that = Build.Obj("bulletthat");
		that.AddComponent<BulletScripDichThat>();
		Build.Obj("vongtrondan", that).AddComponent<vongtrondandich>();
		art.bulletThat = Build.Prefab(that);

		GameObject gia = Build.Obj("bulletgia");
		gia.AddComponent<BulletScripDichGia>();
		Build.Obj("vongtrondan", gia).AddComponent<vongtrondandich>();
		art.bulletGia = Build.Prefab(gia);

		// the warning ring flies from the camera to the shooter, then goes
		GameObject ring = Build.Obj("vongtron");
		ring.AddComponent<VongTronControl>();
		ring.AddComponent<xoa>().time = 1.5f;
		art.ring = Build.Prefab(ring);
		return art;
	}

	// ---- small scene helpers

	private static GameObject Map(string name)
	{
		GameObject map = Build.Obj(name);
		Build.Obj("ground", map);
		return map;
	}

	private static dfLabel Label(string name, GameObject parent, float x, float y, string text)
	{
		dfLabel label = Build.Control<dfLabel>(name, parent, x, y, 100, 30);
		label.Text = text;
		return label;
	}

	private static dfButton Button(string name, GameObject parent, float x, float y, string sprite, bool active = true)
	{
		dfButton button = Build.Control<dfButton>(name, parent, x, y, 60, 60, active);
		button.BackgroundSprite = sprite;
		return button;
	}

	private static dfSprite Sprite(string name, GameObject parent, float x, float y, string sprite)
	{
		dfSprite s = Build.Control<dfSprite>(name, parent, x, y, 60, 60);
		s.SpriteName = sprite;
		return s;
	}

	private static GameObject Panel(string name, GameObject parent, bool active)
	{
		return Build.Control<dfPanel>(name, parent, 0, 0, 800, 480, active).gameObject;
	}

	// a panel that waits off screen; its tween brings it in
	private static GameObject SlidingPanel(string name, GameObject parent, Vector3 from, Vector3 to)
	{
		dfPanel panel = Build.Control<dfPanel>(name, parent, from.x, from.y, 400, 300);
		Build.Tween(panel.gameObject, panel, "RelativePosition", from, to, 0.5f);
		return panel.gameObject;
	}
}
