/*
 * Drives the gameplay scene through host commands such as "frames N" and "click X", then checks
 * the results in RamboState statics, PlayerPrefs keys, widget state and the engine log of sounds,
 * ads and scenes. Some tests play several rounds. Between rounds they call Engine.Reset and point
 * DataPath back at the same data folder, so each round gets a fresh engine while saved prefs stay
 * in place. Complete and the ammo loop do not reset the statics, so records set in memory in one
 * round carry into the next.
 */
using System.Linq;
using com.dev.util.lib.Pathfinding;
using UnityEngine;
using Xunit;

/// <summary>The end and pause screens, the bomb, pick-ups, sounds, effects and saved progress.</summary>
public class EndTests : PlayTest
{
	/// <summary>
	/// Zero hp is enough for the game to end the level, and two frames let it show the game-over
	/// screen before the caller asserts on it.
	/// </summary>
	static void Lose()
	{
		RamboState.hp_rambo = 0;
		Run("frames 2");
	}

	[Fact]
	public void Clearing_the_wave_shows_the_complete_screen_counts_the_score_up_and_records_the_stars()
	{
		// Two head shots on the single agent end the wave here. The record key is "statelevel"
		// plus the mode digit plus the stage index, so level 1 of mode 1 is "statelevel10".
		RamboState.state_sung = 5;
		Play(1);
		Run("frames 40");
		WaypointAgent mouse = Agents().Single();
		mouse.head_shot();
		mouse.head_shot();
		Run("frames 2");
		Assert.Equal(RamboState.GAME_COMPLETE, RamboState.Game_state);
		Assert.True(Logged("sound nhacthang"));
		Assert.True(Get("gui_complete").activeSelf);
		Assert.Equal(3, RamboState.number_start);
		Assert.Equal(3, RamboState.state_level1[0]);
		Assert.Equal(3, PlayerPrefs.GetInt("statelevel10", 0));
		// The final score is captured first. The label still differs from it 5 frames later, while
		// it counts up, and it matches after 90 more frames.
		string score = ((int)RamboState.score).ToString();
		Run("frames 5");
		Assert.NotEqual(score, GameObject.Find("Score").GetComponent<dfLabel>().Text);
		Run("frames 90");
		Assert.Equal(score, GameObject.Find("Score").GetComponent<dfLabel>().Text);
		Run("click Bt_Continue", "frames 60");
		Assert.True(RamboState.check_continue_map);
		Assert.Equal("Achievement", Application.loadedLevelName);
	}

	[Fact]
	public void A_star_record_is_raised_but_never_lowered_and_kept_per_mode()
	{
		// This helper resets only the engine, not the statics. As a result, the state_level2
		// record survives from one call to the next, and each call simply forces GAME_COMPLETE
		// with the given star count.
		void Complete(int stars)
		{
			Engine.Reset();
			Engine.DataPath = data;
			Play(5, 2);
			RamboState.number_start = stars;
			RamboState.Game_state = RamboState.GAME_COMPLETE;
			Run("frames 1");
		}
		Complete(2);
		Assert.Equal(2, RamboState.state_level2[4]);
		Assert.False(Get("Star3").activeSelf);
		Assert.True(Get("Star2").activeSelf);
		// With 2 already recorded, a 1-star finish leaves the record at 2 but hides Star2. The end
		// screen shows this run's stars, not the record.
		Complete(1);
		Assert.Equal(2, RamboState.state_level2[4]);
		Assert.False(Get("Star2").activeSelf);
		// A 3 followed by a 2 leaves the record and the "statelevel24" pref at 3. The mode 1 array
		// at the same index stays 0.
		Complete(3);
		Complete(2);
		Assert.Equal(3, RamboState.state_level2[4]);
		Assert.Equal(3, PlayerPrefs.GetInt("statelevel24", 0));
		Assert.Equal(0, RamboState.state_level1[4]);
	}

	[Fact]
	public void Leftover_ammo_goes_to_the_pool_of_the_weapon_range_and_weapon_32_shares_the_rockets()
	{
		// The pairs are matched by position, so weapons 29 and 32 both map to the rocket pool.
		// Each round uses a different count, 70 + i, so a value left from an earlier round cannot
		// pass. The pool is read back by field name through reflection.
		int[] weapons = { 1, 4, 24, 29, 32, 10 };
		string[] pools = { "total_bullet_sungluc", "total_bullet_sungshotgun", "total_bullet_sungngam", "total_bullet_sung_tenlua", "total_bullet_sung_tenlua", "total_bullet_sungtia" };
		for (int i = 0; i < weapons.Length; i++)
		{
			Engine.Reset();
			Engine.DataPath = data;
			RamboState.state_sung = weapons[i];
			Play(1);
			Get<TouchScreen>("Rambo").total_bullet = 70 + i;
			Run("click Bt_Pause", "click Bt_restart_pause");
			Assert.Equal(70 + i, (int)typeof(RamboState).GetField(pools[i]).GetValue(null));
			Assert.Equal(70 + i, PlayerPrefs.GetInt(pools[i], 0));
		}
		Engine.Reset();
		Engine.DataPath = data;
		RamboState.state_sung = 32;
		Play(1);
		// The count is changed after the loss and before the restart click. The 91 that is stored
		// shows that the pool is written at the click, not at death.
		Get<TouchScreen>("Rambo").total_bullet = 90;
		Lose();
		Get<TouchScreen>("Rambo").total_bullet = 91;
		Run("click Bt_restart");
		Assert.Equal(91, RamboState.total_bullet_sung_tenlua);
		Assert.NotEqual(91, RamboState.total_bullet_sungtia);
		Run("frames 60");
		Assert.Equal("Shop", Application.loadedLevelName);
	}

	[Fact]
	public void Game_over_grants_achievement_41_and_every_second_one_recommends_a_weapon()
	{
		Play(1);
		Lose();
		Assert.True(Get("gui_over").activeSelf);
		Assert.True(Logged("sound nhacthua"));
		Assert.Equal(1, PlayerPrefs.GetInt("stateachievement41", 0));
		// After the first game over, the recommendation panel stays parked off-screen at x =
		// -1000.
		Assert.Equal(-1000f, Get<dfPanel>("Recom").RelativePosition.x);
		Run("click Bt_rank");
		Assert.Equal(1, Count("sound click"));
		Run("click Bt_menu", "frames 60");
		Assert.Equal("Menu", Application.loadedLevelName);
		// The second game over slides the panel in within 20 frames. The fourth game over is again
		// an even one, so Yes can be tested there.
		Play(1);
		Lose();
		Run("frames 20");
		Assert.Equal(new Vector3(200, 100, 0), Get<dfPanel>("Recom").RelativePosition);
		Run("click BT_norecomend");
		Assert.False(Get("Recom").activeSelf);
		Play(1);
		Lose();
		Play(1);
		Lose();
		Run("click BT_yesrecomend", "frames 60");
		Assert.True(RamboState.check_chonsung);
		Assert.Equal("Shop", Application.loadedLevelName);
	}

	[Fact]
	public void Bullets_are_bought_by_weapon_range_or_the_top_up_opens_when_money_is_short()
	{
		RamboState.state_sung = 4;
		Play(1);
		Run("frames 40");
		TouchScreen player = Get<TouchScreen>("Rambo");
		// Ammo costs 1000 for 50 rounds here. The first buy takes 1500 down to 500. The second
		// finds 500 short, so nothing changes, check_iab is set, and the top-up panel slides to
		// (200, 80).
		RamboState.dola = 1500;
		RamboState.bullet = 0;
		player.total_bullet = 0;
		WaitFor(() => Get("BuyBullet").activeSelf, 45);
		Run("click Bt_yesbullet");
		Assert.Equal(500, RamboState.dola);
		Assert.Equal(50, player.total_bullet);
		Assert.False(Get("BuyBullet").activeSelf);
		player.total_bullet = 0;
		WaitFor(() => Get("BuyBullet").activeSelf, 45);
		Run("click Bt_yesbullet", "frames 20");
		Assert.Equal(500, RamboState.dola);
		Assert.Equal(0, player.total_bullet);
		Assert.True(RamboState.check_iab);
		Assert.Equal(new Vector3(200, 80, 0), Get<dfPanel>("IAB_dola").RelativePosition);
	}

	[Fact]
	public void A_tap_with_an_empty_magazine_fires_nothing()
	{
		RamboState.state_sung = 5;
		Play(1);
		RamboState.bullet = 0;
		TapHead();
		Assert.Equal(0, RamboState.bullet);
		Assert.Equal(0, RamboState.combo);
		Assert.False(Logged("sound tiengsungshotgun2"));
	}

	[Fact]
	public void The_pause_panel_goes_to_the_map_or_restarts_the_level()
	{
		Play(1);
		Run("click Bt_Pause", "click Bt_menu_pause", "frames 60");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("ChooseMap", Application.loadedLevelName);
		Play(1);
		Run("click Bt_Pause", "click Bt_restart_pause", "frames 60");
		Assert.Equal("Gameplay", Application.loadedLevelName);
		Assert.Equal(RamboState.GAME_PLAY, RamboState.Game_state);
	}

	[Fact]
	public void Typing_the_bombs_code_and_Enter_defuses_it()
	{
		Play(1);
		string code = Text("BombCode");
		Assert.Matches("^[0-9]{6}$", code);
		foreach (char c in code) Run("click Button " + c);
		Run("click Button Enter", "frames 1");
		Assert.False(Get("BombPanel").activeSelf);
		Assert.Null(Get("Bomb"));
		Assert.Equal(RamboState.GAME_PLAY, RamboState.Game_state);
	}

	[Fact]
	public void A_wrong_code_or_a_seventh_digit_sets_the_bomb_off()
	{
		Play(1);
		string code = Text("BombCode");
		foreach (char c in code.Substring(0, 5)) Run("click Button " + c);
		// The last digit is replaced with '1' if it was '0' and with '0' otherwise, so it always
		// differs. For example, a code ending in 7 gets a 0.
		Run("click Button " + (code[5] == '0' ? '1' : '0'), "click Button Enter", "frames 1");
		Assert.Equal(RamboState.GAME_OVER, RamboState.Game_state);
		Play(1);
		// The seventh digit sets Bomb.dead and clears the input at once. The state only becomes
		// GAME_OVER on the next frame.
		for (int i = 0; i < 7; i++) Run("click Button 5");
		Assert.True(Bomb.dead);
		Assert.Equal("", Bomb.inputString);
		Run("frames 1");
		Assert.Equal(RamboState.GAME_OVER, RamboState.Game_state);
	}

	[Fact]
	public void The_coin_collects_itself_with_its_floating_text_and_the_barrel_brings_up_the_jump_that_clears_it()
	{
		Play(1);
		int dola = RamboState.dola;
		float score = RamboState.score;
		// Within 30 frames the coin collects itself for +200 money and +300 score. Its "+200" text
		// is gone 25 frames later.
		Run("frames 30");
		Assert.Null(Get("coin"));
		Assert.Equal(dola + 200, RamboState.dola);
		Assert.Equal(score + 300, RamboState.score);
		Assert.True(Logged("sound anvatpham"));
		Assert.Equal("+200", Get<TextMesh>("text").text);
		Run("frames 25");
		Assert.Null(Get("text111"));
		// The jump button appears as the barrel approaches, and the barrel keeps moving. A jump
		// removes the barrel and hides the button again.
		WaitFor(() => Get("Bt_jump").activeSelf, 60);
		Vector3 barrel = Get("thunglan").transform.position;
		Run("frames 5");
		Assert.NotEqual(barrel, Get("thunglan").transform.position);
		Run("click Bt_jump", "frames 20");
		Assert.True(Logged("sound nhay"));
		Assert.Null(Get("thunglan"));
		Assert.False(Get("Bt_jump").activeSelf);
	}

	[Fact]
	public void The_opening_clip_plays_after_a_second_and_each_weapon_has_its_shot()
	{
		Play(1);
		// The opening clip is not logged by frame 25 but is logged by frame 35.
		Run("frames 25");
		Assert.False(Logged("sound moman"));
		Run("frames 10");
		Assert.True(Logged("sound moman"));
		Control hub = Get<Control>("Cube");
		int[] weapons = { 0, 5, 8, 10, 13, 16, 20, 24, 27, 29 };
		string[] clips = { "tiengsungluc1", "tiengsungshotgun2", "sung31", "sungtia", "sungtia1", "sung43", "glock18", "tiengsungkip3", "glock18", "tiengbazoka" };
		for (int i = 0; i < weapons.Length; i++)
		{
			RamboState.state_sung = weapons[i];
			hub.playtiengsung();
			// Last() requires that each call logs its clip as the newest line. Weapons 20 and 27
			// share the same clip.
			Assert.Equal("sound " + clips[i], Engine.Log.Last());
		}
	}

	[Fact]
	public void The_effects_move_scale_fade_and_remove_their_objects()
	{
		RamboState.state_sung = 5;
		Play(1);
		Assert.NotNull(Get("vodan"));
		float flash = Get("hieuungnongsung").transform.rotation.eulerAngles.z;
		float frame = Get<dfSprite>("khungmau").Opacity;
		WaypointAgent mouse = Agents().Single();
		WaitFor(() => Logged("sound vongtronden"));
		Assert.NotNull(Get("vongtron"));
		mouse.head_shot();
		Assert.NotNull(Get("chuotgia"));
		// Forty frames after the shot, the shell is gone, the flash has rotated, the frame's
		// opacity has changed and the notice has slid in. By about 135 frames, the ring, the
		// notice and the dead agent's object are gone.
		Run("frames 40");
		Assert.True(Get("than").activeSelf);
		Assert.False(Get<BoxCollider>("chuotgia").enabled);
		Assert.Null(Get("vodan"));
		Assert.NotEqual(flash, Get("hieuungnongsung").transform.rotation.eulerAngles.z);
		Assert.NotEqual(frame, Get<dfSprite>("khungmau").Opacity);
		Assert.True(Get<dfPanel>("thongbao").RelativePosition.x > 0);
		Run("frames 45");
		Assert.Equal(0.5f, Get("saochet").transform.localScale.x);
		Run("frames 50");
		Assert.Null(Get("vongtron"));
		Assert.Equal(-1000f, Get<dfPanel>("thongbao").RelativePosition.x);
		Assert.Null(Get("chuotgia"));
	}

	[Fact]
	public void Stars_hp_ammo_achievements_the_tutorial_flag_quality_and_volumes_come_back_at_the_next_start()
	{
		RamboState.state_sung = 5;
		RamboState.HP_RAMBO = 4;
		// Mode 3, stage 3 is stored at state_level3[2]. Restart rebuilds the statics from their
		// start values and then reloads prefs, so every value asserted below must have come back
		// from storage.
		Play(3, 3);
		RamboState.qualitys = 4;
		PlayerPrefs.SetInt("qualitys", 4);
		PlayerPrefs.SetInt("huongdan", 1);
		RamboState.musicVol = 0.3f;
		LoadInfo.saveMusic();
		Get<TouchScreen>("Rambo").total_bullet = 33;
		WaypointAgent mouse = Agents().Single();
		for (int i = 0; i < 4; i++) mouse.head_shot();
		Run("frames 2");
		Assert.Equal(RamboState.GAME_COMPLETE, RamboState.Game_state);
		Restart("Menu");
		Assert.Equal(3, RamboState.state_level3[2]);
		Assert.Equal(4f, RamboState.HP_RAMBO);
		Assert.Equal(33, RamboState.total_bullet_sungshotgun);
		Assert.Equal(1, AchievementState.achievement[15]);
		Assert.Equal(4, AchievementState.number_mouse);
		Assert.Equal(1, RamboState.check_huongdan);
		Assert.Equal(4, RamboState.qualitys);
		Assert.Equal(0.3f, RamboState.musicVol);
	}
}
