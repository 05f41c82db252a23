/*
 * These tests start Gameplay levels through Play, often after setting RamboState statics that the
 * scene reads as it starts. They step frames with Run or WaitFor and then assert on scene objects,
 * static state, PlayerPrefs and the logged sound and ad names. Tests that load several levels
 * reset the engine and set DataPath again between loads. The tutorial test loads the scene itself
 * and leaves check_huongdan unset, so the tutorial runs instead of the level.
 */
using System.Linq;
using com.dev.util.lib.Pathfinding;
using UnityEngine;
using Xunit;

/// <summary>A level's set-up, its enemies, shooting, the HUD, enemy fire, pausing and the tutorial.</summary>
public class PlayTests : PlayTest
{
	/// <summary>
	/// Level 23 is in the third band of ten, so map3, skybox3 and a light of 0.5 are expected, with
	/// the other bands' maps absent.
	/// </summary>
	[Fact]
	public void A_level_sets_up_its_bands_map_skybox_light_the_outfit_the_weapon_and_the_round_number()
	{
		// These are set before Play so the scene reads them while it starts; with HP_RAMBO at 20
		// and state_clothes at 3, hp_rambo is expected to be 25.
		RamboState.state_clothes = 3;
		RamboState.HP_RAMBO = 20;
		RamboState.state_sung = 4;
		Play(23);
		Assert.NotNull(Get("map3"));
		Assert.Null(Get("map1"));
		Assert.Null(Get("map5"));
		Assert.Equal("skybox3", RenderSettings.skybox.name);
		Assert.Equal(0.5f, Get<Light>("Directional light").intensity);
		Assert.True(Get<LensFlare>("Directional light").enabled);
		Assert.Equal("clothes3", Get<Clothers>("Rambo").mt_rambo.GetTexture("_MainTex").name);
		Assert.Equal(25f, RamboState.hp_rambo);
		Assert.True(Get("sung4").activeSelf);
		Assert.Null(Get("sung0"));
		Assert.Equal("3", Get<dfSprite>("RoundNumber").SpriteName);
		Assert.Equal("Enemy23_1", Agents().Single().name);
	}

	[Fact]
	public void Each_band_of_ten_has_its_own_map_skybox_and_light()
	{
		// The levels fall in bands 1, 2, 4 and 5, and light holds each band's intensity at the
		// same index; band 3 is covered by the test above.
		int[] levels = { 5, 15, 35, 45 };
		float[] light = { 0.6f, 0.3f, 0.9f, 0.2f };
		for (int i = 0; i < levels.Length; i++)
		{
			// Each pass starts from a fresh engine, and DataPath is set again after Reset so the
			// next scene load finds its data.
			Engine.Reset();
			Engine.DataPath = data;
			Play(levels[i]);
			// This maps the index to a band while skipping band 3: i=0→1, 1→2, 2→4, 3→5.
			int band = i < 2 ? i + 1 : i + 2;
			Assert.NotNull(Get("map" + band));
			// Exactly four of map1 to map5 must be gone, so only the band's own map remains.
			Assert.Equal(4, Enumerable.Range(1, 5).Count(m => Get("map" + m) == null));
			Assert.Equal("skybox" + band, RenderSettings.skybox.name);
			Assert.Equal(light[i], Get<Light>("Directional light").intensity);
		}
	}

	[Fact]
	public void Rambo_runs_to_his_cover_and_enemies_walk_their_path_stop_shoot_and_move_on()
	{
		Play(1);
		Assert.Equal(RamboState.RAMBO_RUN, RamboState.state);
		WaypointAgent mouse = Agents()[0];
		// The start position is taken only after checkMove turns on, so the 10 frames measure real
		// walking.
		WaitFor(() => mouse.checkMove);
		Vector3 start = mouse.transform.position;
		Run("frames 10");
		Assert.NotEqual(start, mouse.transform.position);
		// number_enemy counts the enemies on show: 1 while this one is out, and 0 once it has
		// moved on at the end.
		Assert.Equal(1, RamboState.number_enemy);
		WaitFor(() => RamboState.state == RamboState.RAMBO_NUP);
		Assert.False(Get<PlayerMove>("Rambo").move);
		// The order checked: the enemy stops at waypoint 0 with move off, fires (dichban), then
		// moves again.
		WaitFor(() => Logged("sound vongtronden"));
		Assert.Equal(0, mouse.currentWaypoint);
		Assert.False(mouse.move);
		WaitFor(() => Logged("sound dichban"));
		WaitFor(() => mouse.move && mouse.checkMove);
		Assert.Equal(0, RamboState.number_enemy);
	}

	[Fact]
	public void The_spawn_cap_is_the_levels_less_one_in_mode_1_but_at_least_one_and_one_more_in_mode_3()
	{
		// This reloads the level and forces number_enemy to onScreen on each of 200 frames. It
		// returns whether any agent's BoxCollider got enabled, which means a new enemy was shown.
		bool Shows(int level, int mode, int onScreen)
		{
			Engine.Reset();
			Engine.DataPath = data;
			Play(level, mode);
			for (int i = 0; i < 200; i++)
			{
				RamboState.number_enemy = onScreen;
				Engine.Frame();
			}
			return Agents().Any(a => a.GetComponent<BoxCollider>().enabled);
		}
		// At level 7 a new enemy shows while fewer than 2, 3 and 4 are on screen in modes 1, 2 and
		// 3. At level 2 in mode 1 it shows only when none are.
		Assert.True(Shows(7, 1, 1));
		Assert.False(Shows(7, 1, 2));
		Assert.True(Shows(7, 2, 2));
		Assert.False(Shows(7, 2, 3));
		Assert.True(Shows(7, 3, 3));
		Assert.False(Shows(7, 3, 4));
		Assert.True(Shows(2, 1, 0));
		Assert.False(Shows(2, 1, 1));
	}

	[Fact]
	public void A_bear_walks_to_its_stop_fires_bursts_leaves_and_dies_to_head_shots()
	{
		Play(9);
		// Level 9 has exactly one WaypointBear.
		WaypointBear bear = Object.FindObjectsOfType(typeof(WaypointBear)).Cast<WaypointBear>().Single();
		WaitFor(() => bear.currentWaypoint == 0 && !bear.move);
		// Either sound counts as the bear's fire.
		WaitFor(() => Logged("sound bossban") || Logged("sound dichban"));
		WaitFor(() => bear.move, 900);
		float score = RamboState.score;
		// This picks the head whose enemy is the bear.
		HeadControl head = Object.FindObjectsOfType(typeof(HeadControl)).Cast<HeadControl>().Single(h => h.enemy == bear.gameObject);
		int hits = 0;
		// Each head shot is followed by one frame so a destroy can take effect; the loop ends when
		// Unity reports the bear as null. Ten hits are needed, and the kill adds 100 to score.
		for (; bear != null; hits++)
		{
			head.headshotgau();
			Run("frames 1");
		}
		Assert.Equal(10, hits);
		Assert.Equal(score + 100, RamboState.score);
	}

	[Fact]
	public void A_tap_on_a_head_spends_a_bullet_and_the_kill_brings_money_score_combo_the_icon_and_the_first_notice()
	{
		// Weapon 5 is the one that kills with a single head shot in the tests below.
		RamboState.state_sung = 5;
		Play(1);
		Run("frames 40");
		int dola = RamboState.dola;
		float score = RamboState.score;
		TapHead();
		// The tap spends one bullet from a full magazine.
		Assert.Equal(RamboState.max_bullet - 1, RamboState.bullet);
		Assert.Equal(score + 100, RamboState.score);
		// The money gained is 75 for the kill plus 50 from achievement 15, the first head shot,
		// which also shows "+50" and is saved to PlayerPrefs.
		Assert.Equal(dola + 75 + 50, RamboState.dola);
		Assert.Equal(1, RamboState.combo);
		Assert.Equal(1, AchievementState.achievement[15]);
		Assert.Equal(1, PlayerPrefs.GetInt("stateachievement15", 0));
		Assert.Equal("第一次爆头", Text("textachievement"));
		Assert.Equal("+50", Text("rewardachievement"));
		Assert.True(Logged("sound headshot"));
		Assert.True(Logged("sound achievement"));
		// The icon starts fully opaque and fades, while the combo tween plays and the label reads
		// "1" 30 frames later.
		Assert.Equal(1f, Get<dfSprite>("IconHeadshot").Opacity);
		Assert.True(Get<dfTweenVector3>("combonumber").IsPlaying);
		Run("frames 30");
		Assert.Equal("1", Text("combonumber"));
		Assert.True(Get<dfSprite>("IconHeadshot").Opacity < 1f);
		// The killed agent is not destroyed; it is moved to (0, 0, 20).
		Assert.Equal(new Vector3(0, 0, 20), Agents().Single().transform.position);
	}

	[Fact]
	public void Pistol_head_shots_and_body_shots_take_hp_a_rifle_head_shot_kills_and_the_last_life_removes_the_enemy()
	{
		// In mode 2 this enemy survives kills. With the pistol a head shot takes two hits and a
		// body shot one. Combo goes 0, 1, 1, 2, and each kill advances currentWaypoint.
		Play(1, 2);
		WaypointAgent mouse = Agents().Single();
		RamboState.state_sung = 0;
		mouse.head_shot();
		Assert.Equal(0, RamboState.combo);
		mouse.head_shot();
		Assert.Equal(1, RamboState.combo);
		Assert.Equal(1, mouse.currentWaypoint);
		mouse.head_shot();
		Assert.Equal(1, RamboState.combo);
		mouse.shot();
		Assert.Equal(2, RamboState.combo);
		// A rifle head shot kills at once (combo 3), and after one frame the agent is gone.
		RamboState.state_sung = 5;
		mouse.head_shot();
		Assert.Equal(3, RamboState.combo);
		Run("frames 1");
		Assert.Empty(Agents());
	}

	[Fact]
	public void A_kill_tier_is_given_once_and_the_hundredth_monkey_gives_only_its_own()
	{
		Play(21);
		// With achievement 15 already held, no first-head-shot reward is added. With number_monkey
		// at 99, this kill is the hundredth.
		AchievementState.achievement[15] = 1;
		AchievementState.number_monkey = 99;
		RamboState.state_sung = 5;
		WaypointAgent monkey = Agents().Single();
		int dola = RamboState.dola;
		monkey.head_shot();
		// Only tier 31 is given; the lower tier 27 and achievement 16 stay untouched.
		Assert.Equal(1, AchievementState.achievement[31]);
		Assert.Equal(0, AchievementState.achievement[27]);
		Assert.Equal(1, PlayerPrefs.GetInt("stateachievement31", 0));
		Assert.False(PlayerPrefs.HasKey("stateachievement16"));
		// Each monkey kill gives 110, and the tier adds 40 only once, so the second kill adds just
		// 110 and the achievement sound plays once.
		Assert.Equal(dola + 110 + 40, RamboState.dola);
		monkey.head_shot();
		Assert.Equal(dola + 110 + 40 + 110, RamboState.dola);
		Assert.Equal(1, Count("sound achievement"));
	}

	[Fact]
	public void The_HUD_shows_the_counts_and_its_buttons_shield_reload_throw_and_open_the_top_up()
	{
		RamboState.state_sung = 5;
		RamboState.total_bullet_sungshotgun = 30;
		Play(1);
		// dola is changed after Play, so one frame is run for the HUD to show it, with a thousands
		// separator.
		RamboState.dola = 1234;
		Run("frames 1");
		Assert.Equal("10/30", Text("sodan"));
		Assert.Equal("1,234", Text("sovang"));
		Assert.Equal("X " + RamboState.hp_rambo, Text("somang"));
		Assert.Equal("3", Text("Number_grenade"));
		// The health bar is 111 wide at full lives; after one life is lost it must be between 60
		// and 110.
		Assert.Equal(111f, Get<dfSprite>("hienthimau").Width);
		// The shield uses one of three (2 left), its timer reads 14 after 20 frames, and its count
		// label is blank while it is active.
		Run("click Bt_sheild", "frames 20");
		Assert.True(Logged("sound baove"));
		Assert.Equal(2, RamboState.number_shield);
		Assert.Equal("14", Text("timesheild"));
		Assert.Equal("", Text("numbersheild"));
		// Reloading from 4 takes 6 from the reserve of 30, giving 10 in the magazine and 24 in the
		// reserve.
		RamboState.bullet = 4;
		Run("click sungsang");
		Assert.Equal(10, RamboState.bullet);
		Assert.Equal(24, Get<TouchScreen>("Rambo").total_bullet);
		Assert.True(Logged("sound reload"));
		// Grenade mode followed by a tap on the screen centre throws one (3→2) and switches back
		// to the gun.
		Run("click luudan");
		Assert.True(Get("luudansang").activeSelf);
		Run("tap 400 240");
		Assert.Equal(2, RamboState.number_grenede);
		Assert.Equal(RamboState.RAMBO_SUNG, RamboState.state_vukhi);
		Assert.True(Logged("sound nembom"));
		RamboState.hp_rambo -= 1;
		Run("frames 1");
		Assert.InRange(Get<dfSprite>("hienthimau").Width, 60f, 110f);
		// The top-up button freezes time, sets check_iab and moves the IAB_dola panel to (200, 80,
		// 0).
		Run("click btnaptien", "frames 20");
		Assert.True(RamboState.check_iab);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(new Vector3(200, 80, 0), Get<dfPanel>("IAB_dola").RelativePosition);
	}

	[Fact]
	public void The_VIP_strike_kills_what_is_shown_with_the_camera_shake_and_the_coin_label_pulses()
	{
		RamboState.qualitys = 4;
		Play(1);
		WaitFor(() => RamboState.state == RamboState.RAMBO_NUP);
		Vector3 cam = Get("Main Camera").transform.localPosition;
		// The VIP strike uses one charge and kills the enemy on show (combo 1). The camera shakes,
		// then returns to its exact position 30 frames later.
		Run("click Bt_vip");
		Assert.Equal(2, RamboState.number_vip);
		Run("frames 2");
		Assert.Equal(1, RamboState.combo);
		Assert.True(Logged("sound set"));
		Assert.NotNull(Get("eff_vip"));
		Assert.True(Get<CameraControl>("Main Camera").check_rung);
		Run("frames 30");
		Assert.False(Get<CameraControl>("Main Camera").check_rung);
		Assert.Equal(cam, Get("Main Camera").transform.localPosition);
		// state_font 1 makes the coin label grow above size 40 and settle back at 30.
		GuiGameplayControl.state_font = 1;
		Run("frames 10");
		Assert.True(Get<dfLabel>("sovang").Font.FontSize > 40);
		Run("frames 30");
		Assert.Equal(30, Get<dfLabel>("sovang").Font.FontSize);
	}

	[Fact]
	public void Enemy_fire_costs_lives_until_the_game_over_screen()
	{
		Play(2, 3);
		float hp = RamboState.hp_rambo;
		// The longer frame budgets give enemies time to arrive and hit.
		WaitFor(() => RamboState.hp_rambo < hp, 1800);
		WaitFor(() => Logged("sound dandichtrungrao"), 1800);
		// With one life left, the next hit ends the game, showing gui_over and hiding
		// gui_gameplay.
		RamboState.hp_rambo = 1;
		WaitFor(() => RamboState.Game_state == RamboState.GAME_OVER, 3600);
		Run("frames 1");
		Assert.True(Get("gui_over").activeSelf);
		Assert.False(Get("gui_gameplay").activeSelf);
		Assert.True(Logged("sound nhacthua"));
	}

	[Fact]
	public void The_shield_lasts_15_seconds_and_stops_real_bullets_meanwhile()
	{
		Play(1);
		Run("click Bt_sheild");
		TouchScreen player = Get<TouchScreen>("Rambo");
		// The real bullet prefab comes from an enemy. Fire spawns it at (0, 1, 5), aims it at
		// Rambo and runs 20 frames so it arrives.
		GameObject prefab = Agents()[0].GetComponent<EnemyScrip>().bulletthat;
		void Fire()
		{
			GameObject b = (GameObject)Object.Instantiate(prefab, new Vector3(0, 1, 5), Quaternion.identity);
			b.GetComponent<BulletScripDichThat>().SetVantoc(Get("Rambo").transform.position);
			Run("frames 20");
		}
		float hp = RamboState.hp_rambo;
		Fire();
		Assert.Equal(hp, RamboState.hp_rambo);
		// The shield is still on after these 400 frames and off 40 frames later.
		Run("frames 400");
		Assert.True(player.check_shield);
		Run("frames 40");
		Assert.False(player.check_shield);
		hp = RamboState.hp_rambo;
		Fire();
		// Once the shield is off, the same bullet costs at least one life.
		Assert.True(RamboState.hp_rambo <= hp - 1);
	}

	[Fact]
	public void Escape_or_the_background_pauses_play_unless_a_purchase_panel_is_up()
	{
		Play(1);
		Run("key Escape", "frames 1");
		Assert.Equal(RamboState.GAME_PAUSE, RamboState.Game_state);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Get("gui_pause").activeSelf);
		Run("click Bt_Continue_pause", "frames 1");
		Assert.Equal(RamboState.GAME_PLAY, RamboState.Game_state);
		Assert.False(Get("gui_pause").activeSelf);
		// Going to the background pauses play just as Escape does.
		Run("background");
		Assert.Equal(RamboState.GAME_PAUSE, RamboState.Game_state);
		// The pause button also shows a full-screen ad.
		Run("click Bt_Continue_pause", "click Bt_Pause");
		Assert.Equal(RamboState.GAME_PAUSE, RamboState.Game_state);
		Assert.True(Logged("ad FULLSCREEN"));
		// While the btnapmau panel is up, neither Escape nor the background pauses play.
		Run("click Bt_Continue_pause", "click btnapmau", "key Escape", "background");
		Assert.Equal(RamboState.GAME_PLAY, RamboState.Game_state);
	}

	[Fact]
	public void The_first_play_leads_through_the_tutorial_steps_then_marks_it_done_and_starts_the_level()
	{
		// Play is not used here, so check_huongdan stays unset and the tutorial scene runs, with
		// its own enemy and no mission icon.
		RamboState.level = 1;
		Engine.LoadScene("Gameplay");
		Run("frames 2");
		TutorialControl tutorial = Get<TutorialControl>("Tutorial");
		Assert.Null(Get("IconMission"));
		Assert.NotNull(Get("Enemy_hama13"));
		Run("frames 90");
		Assert.Equal("轻点屏幕射击", Text("text"));
		// Each target is shot once per frame until Unity reports it destroyed.
		foreach (WaypointAgent target in Agents().Where(a => a.name == "Dich14" || a.name == "Dich11"))
			while (target) { target.head_shot(); Run("frames 1"); }
		// The reload and grenade steps bring the tutorial to state 33. Throwing, the shield, VIP
		// and 130 frames then return play to GAME_PLAY.
		Run("frames 1", "click sungsang", "frames 1", "click luudan");
		Assert.Equal(33, tutorial.state);
		Run("tap 400 240", "click Bt_sheild", "click Bt_vip", "frames 130");
		Assert.Equal(RamboState.GAME_PLAY, RamboState.Game_state);
		Run("click Bt_jump");
		Assert.Equal(7, tutorial.state);
		// After jumping and 200 frames, the tutorial is saved as done and grants achievement 36.
		// The Tutorial object is removed and the level's Enemy1_1 appears.
		Run("frames 200");
		Assert.Equal(1, PlayerPrefs.GetInt("huongdan", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("stateachievement36", 0));
		Assert.Equal(0, RamboState.state_level1[0]);
		Assert.Null(Get("Tutorial"));
		Assert.NotNull(Get("Enemy1_1"));
	}
}
