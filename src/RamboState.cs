using UnityEngine;

/// <summary>
/// The game's shared state: the round, the player, the progress and the settings. The saved
/// values are read back once, when the class is first used.
/// </summary>
public static class RamboState {
	// Game_state values.
	public const int GAME_PLAY = 1;
	public const int GAME_PAUSE = 2;
	public const int GAME_OVER = 3;
	public const int GAME_COMPLETE = 4;

	// state values: in cover or running.
	public const int RAMBO_NUP = 1;
	public const int RAMBO_RUN = 2;

	// state_vukhi values: the weapon in hand.
	public const int RAMBO_SUNG = 1;
	public const int RAMBO_LUUDAN = 2;

	public static int Game_state = GAME_PLAY;
	public static int state = RAMBO_NUP;
	public static int state_vukhi = RAMBO_SUNG;

	public static float hp_rambo = 0;
	public static float HP_RAMBO = 0;
	public static int dola = 0;
	public static float score = 0;
	public static int combo = 0;

	public static int level = 1;
	public static int mode = 1;
	public static int state_map = 1;
	public static int state_continue = 0;
	public static bool check_continue_map = false;
	// Stars (0 to 3) of each stage, one array per mode.
	public static int[] state_level1 = new int[50];
	public static int[] state_level2 = new int[50];
	public static int[] state_level3 = new int[50];
	public static int lockmap2 = 0;
	public static int lockmap3 = 0;
	public static int lockmap4 = 0;
	public static int lockmap5 = 0;

	public static int state_sung = 0;
	public static int state_clothes = 0;
	// The magazine and its size.
	public static int bullet = 0;
	public static int max_bullet = 10;
	// The reserve of each weapon group.
	public static int total_bullet_sungluc = 0;
	public static int total_bullet_sungshotgun = 0;
	public static int total_bullet_sungngam = 0;
	public static int total_bullet_sung_tenlua = 0;
	public static int total_bullet_sungtia = 0;
	public static int number_grenede = 3;
	public static int number_shield = 3;
	public static int number_vip = 3;
	public static int number_enemy = 0;
	public static int number_start = 0;

	public static int check_huongdan = 0;
	public static int huongdanshop = 0;
	public static int huongdan_fashion = 0;
	public static int check_story = 1;
	public static bool check_iab = false;
	public static bool check_vip = false;
	public static bool check_next = false;
	public static bool check_hiencanhbao = false;
	public static bool check_hostage1 = false;
	public static bool check_hostage2 = false;
	public static bool check_chonsung = false;
	public static int check_ads = 0;
	public static int check_recomend = 0;
	public static int saveme_free = 0;

	public static int qualitys = 1;
	public static int dailyCount = 0;
	public static float musicVol = 1;
	public static float sfxVol = 1;

	static RamboState () {
		LoadInfo.loadInfo();
	}
}
