/*
 * Copies the player's progress between PlayerPrefs and the static fields of RamboState and
 * AchievementState, using one fixed string key per value. The three save methods only set values
 * in PlayerPrefs; Host's quit command is what calls PlayerPrefs.Save. loadInfo reads back every
 * key the save methods write, plus the stage stars, hp, the tutorial flag and quality. If a key is
 * renamed on one side only, the load falls back to the field's current value.
 */
using UnityEngine;

/// <summary>
/// Saves the state in PlayerPrefs and reads it back. Each value is read with its current value
/// as the default, so a first start keeps the start values.
/// </summary>
public static class LoadInfo {
	public static void saveAchievement () {
		// Keys run from "stateachievement0" to "stateachievement41" for the 42 flags. loadInfo
		// loops over the same length, so resizing the array changes both key sets together.
		for (int i = 0; i < AchievementState.achievement.Length; i++) {
			PlayerPrefs.SetInt("stateachievement" + i, AchievementState.achievement[i]);
		}
		PlayerPrefs.SetInt("number_mouse", AchievementState.number_mouse);
		PlayerPrefs.SetInt("number_hippo", AchievementState.number_hippo);
		PlayerPrefs.SetInt("number_monkey", AchievementState.number_monkey);
	}

	public static void SaveBullet () {
		PlayerPrefs.SetInt("total_bullet_sungluc", RamboState.total_bullet_sungluc);
		PlayerPrefs.SetInt("total_bullet_sungshotgun", RamboState.total_bullet_sungshotgun);
		PlayerPrefs.SetInt("total_bullet_sungngam", RamboState.total_bullet_sungngam);
		PlayerPrefs.SetInt("total_bullet_sung_tenlua", RamboState.total_bullet_sung_tenlua);
		PlayerPrefs.SetInt("total_bullet_sungtia", RamboState.total_bullet_sungtia);
	}

	public static void saveMusic () {
		// These are stored as floats, so they must be read back with GetFloat, as loadInfo does.
		PlayerPrefs.SetFloat("musicVol", RamboState.musicVol);
		PlayerPrefs.SetFloat("sfxVol", RamboState.sfxVol);
	}

	/// <summary>
	/// The one load, run from RamboState's static constructor. The star keys are the ones
	/// GameOver_Control writes: "statelevel1" + (level - 1), and so on.
	/// </summary>
	public static void loadInfo () {
		// The static constructor runs this after RamboState's field initializers, so the defaults
		// passed in are those initial values, all 0 for the star arrays. The bound 50 matches
		// their length; level 5 of mode 2 is index 4, with the key "statelevel24".
		for (int i = 0; i < 50; i++) {
			RamboState.state_level1[i] = PlayerPrefs.GetInt("statelevel1" + i, RamboState.state_level1[i]);
			RamboState.state_level2[i] = PlayerPrefs.GetInt("statelevel2" + i, RamboState.state_level2[i]);
			RamboState.state_level3[i] = PlayerPrefs.GetInt("statelevel3" + i, RamboState.state_level3[i]);
		}
		RamboState.HP_RAMBO = PlayerPrefs.GetFloat("hp", RamboState.HP_RAMBO);
		RamboState.check_huongdan = PlayerPrefs.GetInt("huongdan", RamboState.check_huongdan);
		RamboState.qualitys = PlayerPrefs.GetInt("qualitys", RamboState.qualitys);

		for (int i = 0; i < AchievementState.achievement.Length; i++) {
			AchievementState.achievement[i] = PlayerPrefs.GetInt("stateachievement" + i, AchievementState.achievement[i]);
		}
		AchievementState.number_mouse = PlayerPrefs.GetInt("number_mouse", AchievementState.number_mouse);
		AchievementState.number_hippo = PlayerPrefs.GetInt("number_hippo", AchievementState.number_hippo);
		AchievementState.number_monkey = PlayerPrefs.GetInt("number_monkey", AchievementState.number_monkey);

		RamboState.total_bullet_sungluc = PlayerPrefs.GetInt("total_bullet_sungluc", RamboState.total_bullet_sungluc);
		RamboState.total_bullet_sungshotgun = PlayerPrefs.GetInt("total_bullet_sungshotgun", RamboState.total_bullet_sungshotgun);
		RamboState.total_bullet_sungngam = PlayerPrefs.GetInt("total_bullet_sungngam", RamboState.total_bullet_sungngam);
		RamboState.total_bullet_sung_tenlua = PlayerPrefs.GetInt("total_bullet_sung_tenlua", RamboState.total_bullet_sung_tenlua);
		RamboState.total_bullet_sungtia = PlayerPrefs.GetInt("total_bullet_sungtia", RamboState.total_bullet_sungtia);

		RamboState.musicVol = PlayerPrefs.GetFloat("musicVol", RamboState.musicVol);
		RamboState.sfxVol = PlayerPrefs.GetFloat("sfxVol", RamboState.sfxVol);
	}
}
