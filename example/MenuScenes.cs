using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scenes as the editor would hold them, made in code: every scene the game loads is registered here; the menu-side
/// ones are built here (Gameplay in GameplayScene.cs). GUI positions are pixels from the top left of the 800x480 screen.
/// </summary>
public static partial class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("Mode", Mode);
		Engine.RegisterScene("ChooseMap", ChooseMap);
		Engine.RegisterScene("Story", Story);
		Engine.RegisterScene("Loading", Loading);
		Engine.RegisterScene("Shop", Shop);
		Engine.RegisterScene("Gameplay", Gameplay);
		Engine.RegisterScene("Achievement", () => { });
		Engine.RegisterScene("Level", Level);
	}

	static Vector3 P(float x, float y) { return new Vector3(x, y, 0); }

	static dfTweenGroup Group(GameObject on, params Component[] tweens)
	{
		dfTweenGroup g = on.AddComponent<dfTweenGroup>();
		g.Tweens = new List<Component>(tweens);
		return g;
	}

	/// <summary>A panel waiting off screen at the right, with the tween that slides it in (the free coin, the top-up offer).</summary>
	static dfTweenVector3 SlideIn(string name, GameObject parent, float y)
	{
		dfPanel p = Build.Control<dfPanel>(name, parent, 800, y, 300, 200);
		return Build.Tween(p.gameObject, p, "RelativePosition", P(800, y), P(250, y));
	}

	/// <summary>Menu: MenuOnClick on the root, its panels and buttons below it; the quit prompt with ConfirmQuitClick.</summary>
	public static void Menu()
	{
		Build.ClickSound();
		GameObject root = Build.Obj("UI Root");
		MenuOnClick m = root.AddComponent<MenuOnClick>();
		root.AddComponent<MainMenuScript>().panelRotation = Build.Sprite("Sun", root, 20, 20, 120, 120).gameObject;
		m.show = root.AddComponent<dfTweenVector2>();
		Build.Sprite("Light Rays", root, 300, 20, 200, 200).gameObject.AddComponent<Xoay>().z = -30;

		dfPanel menu = Build.Control<dfPanel>("MenuPanel", root, 0, 0, 800, 480);
		m.MenuPanel = menu.gameObject;
		Build.Button("Button Play", menu.gameObject, 300, 200, 200, 70);
		Build.Button("Button Free", menu.gameObject, 40, 380);
		Build.Button("Button Achievement", menu.gameObject, 200, 380);
		Build.Button("Button Share", menu.gameObject, 480, 380).gameObject.AddComponent<SosialController>();
		dfButton setting = Build.Button("Button Setting", menu.gameObject, 680, 380, 80, 80);
		m.panelRotation = Build.Sprite("Setting Wheel", setting.gameObject, 0, 0, 80, 80).gameObject;
		m.infoTween = Build.Tween(menu.gameObject, menu, "RelativePosition", P(0, 480), P(0, 0));
		m.group = Group(root, m.infoTween);

		dfPanel option = Build.Control<dfPanel>("OptionPanel", root, 150, 60, 500, 360, false);
		m.OptionPanel = option.gameObject;
		m.optionTween = Build.Tween(option.gameObject, option, "RelativePosition", P(150, -360), P(150, 60));
		Build.Label("Label Music", option.gameObject, 40, 40, "Music");
		m.musicProgress = Build.Control<dfProgressBar>("Music", option.gameObject, 200, 40, 250, 30);
		Build.Label("Label Sfx", option.gameObject, 40, 100, "Sound");
		m.sfxProgress = Build.Control<dfProgressBar>("Sfx", option.gameObject, 200, 100, 250, 30);
		Build.Label("Label High", option.gameObject, 40, 170, "High");
		Build.Sprite("Spritehigh", option.gameObject, 200, 160, 40, 40).SpriteName = "checkbox";
		Build.Label("Label Low", option.gameObject, 40, 230, "Low");
		Build.Sprite("Spritelow", option.gameObject, 200, 220, 40, 40).SpriteName = "tick";
		Build.Button("Button Back Options", option.gameObject, 190, 290);

		dfPanel daily = Build.Control<dfPanel>("Panel Daily Gift", root, 200, 90, 400, 300, false);
		m.DailyPanel = daily.gameObject;
		Build.Label("Label Daily Gift", daily.gameObject, 40, 40, "Daily gift");
		Build.Button("Button Close", daily.gameObject, 140, 230);

		dfPanel confirm = Build.Control<dfPanel>("ConfirmPanel", root, 200, 120, 400, 240, false);
		m.ConfirmPanel = confirm.gameObject;
		confirm.gameObject.AddComponent<ConfirmQuitClick>();
		Build.Label("Label Confirm", confirm.gameObject, 40, 30, "Quit the game?");
		Build.Button("Button Quit", confirm.gameObject, 20, 160, 110);
		Build.Button("Button No", confirm.gameObject, 145, 160, 110);
		Build.Button("Button Yes", confirm.gameObject, 270, 160, 110);

		SlideIn("Freecoin", root, 120);
	}

	/// <summary>Mode: ChooseCharacterScripts with its bound buttons, the money label and the top-up offer.</summary>
	public static void Mode()
	{
		Build.ClickSound();
		GameObject root = Build.Obj("UI Root");
		ChooseCharacterScripts s = root.AddComponent<ChooseCharacterScripts>();
		Build.Label("Money", root, 620, 20, "0", 150);
		s.panelRotation = Build.Sprite("Wheel", root, 20, 380, 80, 80).gameObject;
		dfPanel character = Build.Control<dfPanel>("Character", root, 200, 80, 400, 300);
		s.fly = Build.Tween(character.gameObject, character, "RelativePosition", P(200, -300), P(200, 80));
		Build.Button("Button Character", character.gameObject, 100, 100, 200, 100, s.ChooseCharacterOnClick);
		dfButton back = Build.Button("Button Back", root, 20, 20, 100, 50, s.BackButtonOnClick);
		dfButton coin = Build.Button("Button Coin", root, 560, 20, 50, 50, s.IABOnClick);
		s.appear = Group(root, Build.Tween(back.gameObject, back, "RelativePosition", P(-100, 20), P(20, 20)),
			Build.Tween(coin.gameObject, coin, "RelativePosition", P(560, -50), P(560, 20)));
		SlideIn("IAB_dola", root, 140);
	}

	/// <summary>
	/// ChooseMap: ChooseMapButtonScripts on the root; the region panel (coverflow "StateSlide" = slide, regions Region1..5,
	/// the buy buttons Lockmap2..5 on regions 2..5 = lockmap2..5) and the stage panel (coverflow "MapSlide" = mapSilde, stage
	/// buttons "0".."9" = btn0..btn9 with Star_map and stars StarN-1..3, stage locks lock1..lock9). A coverflow shows its
	/// chosen item in the middle, so every region button sits at (275, 135) 246x187: on screen x 275..521, y 158..345 (y up),
	/// the area ChooseStateButtonClick wants the last touch in.
	/// </summary>
	public static void ChooseMap()
	{
		Build.ClickSound();
		GameObject root = Build.Obj("UI Root");
		ChooseMapButtonScripts s = root.AddComponent<ChooseMapButtonScripts>();
		Build.Label("Money", root, 620, 20, "0", 150);
		Build.Label("Textmode", root, 320, 20, "", 160);
		s.labelMission = Build.Label("labelMission", root, 250, 60, "Choose a stage", 300);
		s.panelRotation = Build.Sprite("Wheel", root, 20, 380, 80, 80).gameObject;
		Build.Button("Button Coin", root, 560, 20, 50, 50, s.AddCoinButtonClick);
		Build.Button("Button Achievement", root, 680, 380, 100, 80, s.AchievementOnClick);
		SlideIn("IAB_dola", root, 140);

		dfPanel state = Build.Control<dfPanel>("ChooseStatePanel", root, 0, 0, 800, 480);
		s.ChooseStatePanel = state.gameObject;
		dfPanel slide = Build.Control<dfPanel>("StateSlide", state.gameObject, 0, 0, 800, 480);
		s.slide = slide.gameObject.AddComponent<dfCoverflow>();
		string[] regions = { "City", "Jungle", "Park", "Garage", "Garage" };
		GameObject[] locks = new GameObject[6];
		for (int i = 1; i <= 5; i++)
		{
			dfButton r = Build.Button("Region" + i, slide.gameObject, 275, 135, 246, 187, s.ChooseStateButtonClick);
			r.BackgroundSprite = regions[i - 1];
			if (i > 1) locks[i] = Build.Button("Lockmap" + i, r.gameObject, 0, 0, 246, 187).gameObject;
		}
		s.lockmap2 = locks[2]; s.lockmap3 = locks[3]; s.lockmap4 = locks[4]; s.lockmap5 = locks[5];
		Build.Button("Button NextState", state.gameObject, 600, 215, 60, 60, s.NextStateClick);
		Build.Button("Button PrevState", state.gameObject, 140, 215, 60, 60, s.PrevStateClick);
		Build.Button("Button Back State", state.gameObject, 20, 20, 100, 50, s.BackStateButtonClick);

		dfPanel map = Build.Control<dfPanel>("ChooseMapPanel", root, 0, 0, 800, 480, false);
		s.ChooseMapPanel = map.gameObject;
		dfPanel mapSlide = Build.Control<dfPanel>("MapSlide", map.gameObject, 0, 0, 800, 480);
		s.mapSilde = mapSlide.gameObject.AddComponent<dfCoverflow>();
		dfButton[] btn = new dfButton[10];
		GameObject[] lk = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			btn[i] = Build.Button("" + i, mapSlide.gameObject, 300, 140, 200, 180, s.ChooseMapButtonClick);
			Star_map star = btn[i].gameObject.AddComponent<Star_map>();
			star.star1 = Build.Sprite("Star" + i + "-1", btn[i].gameObject, 40, 150, 30, 30).gameObject;
			star.star2 = Build.Sprite("Star" + i + "-2", btn[i].gameObject, 85, 150, 30, 30).gameObject;
			star.star3 = Build.Sprite("Star" + i + "-3", btn[i].gameObject, 130, 150, 30, 30).gameObject;
			if (i > 0)
			{
				lk[i] = Build.Sprite("lock" + i, btn[i].gameObject, 0, 0, 40, 40).gameObject;
				lk[i].transform.localPosition = new Vector3(-0.4895f, 0.4083f, 0);
			}
		}
		s.btn0 = btn[0]; s.btn1 = btn[1]; s.btn2 = btn[2]; s.btn3 = btn[3]; s.btn4 = btn[4];
		s.btn5 = btn[5]; s.btn6 = btn[6]; s.btn7 = btn[7]; s.btn8 = btn[8]; s.btn9 = btn[9];
		s.lock1 = lk[1]; s.lock2 = lk[2]; s.lock3 = lk[3]; s.lock4 = lk[4]; s.lock5 = lk[5];
		s.lock6 = lk[6]; s.lock7 = lk[7]; s.lock8 = lk[8]; s.lock9 = lk[9];
		Build.Button("Button NextMap", map.gameObject, 600, 215, 60, 60, s.NextMapClick);
		Build.Button("Button PrevMap", map.gameObject, 140, 215, 60, 60, s.PrevMapClick);
		Build.Button("Button Back Map", map.gameObject, 20, 20, 100, 50, s.BackMapClick);
	}

	/// <summary>Story: the script on a full-screen panel (a click on it skips), the three lines and the two speakers.</summary>
	public static void Story()
	{
		dfPanel panel = Build.Control<dfPanel>("Story", null, 0, 0, 800, 480);
		global::Story s = panel.gameObject.AddComponent<global::Story>();
		s.nv1 = Build.Sprite("nv1", panel.gameObject, 20, 200, 200, 280).gameObject;
		s.nv2 = Build.Sprite("nv2", panel.gameObject, 580, 200, 200, 280).gameObject;
		s.text1 = Build.Label("text1", panel.gameObject, 240, 300, "", 0).gameObject;
		s.text3 = Build.Label("text3", panel.gameObject, 240, 340, "", 0).gameObject;
		s.text2 = Build.Label("text2", panel.gameObject, 300, 400, "", 0).gameObject;
	}

	/// <summary>Loading: Loadingcontrol on the bar sprite, which it widens to 235 px.</summary>
	public static void Loading()
	{
		Build.Label("Label Loading", null, 340, 360, "Loading...");
		Build.Sprite("LoadingBar", null, 282, 400, 0, 20).gameObject.AddComponent<Loadingcontrol>();
	}

	/// <summary>Shop: ShopControl over the outfit buttons "0".."12"; the two shop hints, each a hand and a text.</summary>
	public static void Shop()
	{
		dfPanel outfits = Build.Control<dfPanel>("Outfits", null, 0, 0, 800, 480);
		outfits.gameObject.AddComponent<ShopControl>();
		for (int i = 0; i <= 12; i++)
			Build.Button("" + i, outfits.gameObject, 40 + (i % 7) * 105, 120 + (i / 7) * 150, 95, 130).BackgroundSprite = "clothes" + i;
		TutorialShop t = Build.Obj("TutorialShop").AddComponent<TutorialShop>();
		t.bantay = Build.Sprite("TutorialShop Hand", t.gameObject, 0, 0).gameObject;
		t.text = Build.Label("TutorialShop Text", t.gameObject, 0, 0).gameObject;
		TutorialShopFashion f = Build.Obj("TutorialShopFashion").AddComponent<TutorialShopFashion>();
		f.bantay = Build.Sprite("TutorialShopFashion Hand", f.gameObject, 0, 0).gameObject;
		f.text = Build.Label("TutorialShopFashion Text", f.gameObject, 0, 0).gameObject;
	}

	/// <summary>Level: the debug picker (Level's OnGUI buttons) and ChooseControl over its buttons "0".."9".</summary>
	public static void Level()
	{
		Build.Obj("Level").AddComponent<global::Level>();
		dfPanel panel = Build.Control<dfPanel>("ChooseControl", null, 0, 0, 800, 480);
		panel.gameObject.AddComponent<ChooseControl>();
		for (int i = 0; i < 10; i++)
			Build.Button("" + i, panel.gameObject, 40 + (i % 5) * 150, 120 + (i / 5) * 150, 120, 120);
	}
}
