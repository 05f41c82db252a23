/*
 * Loads the Menu and Mode scenes and drives their buttons, Escape key and sliders with host
 * commands. It checks panel visibility, tween positions, ad and sound log lines and the prefs read
 * back by Restart. Restart rebuilds the statics from saved prefs, which shows what was actually
 * persisted. The formatting test creates each screen's component directly and calls its
 * formatString.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The menu, the quit prompt, the mode screen and sharing; the comma rule they show money with.</summary>
public class MenuTests : GameTest
{
	[Fact]
	public void Play_fades_to_Mode_with_the_click_sound_while_the_wheel_turns()
	{
		Engine.LoadScene("Menu");
		Run("frames 2", "click Button Play", "frames 60");
		Assert.Equal("Mode", Application.loadedLevelName);
		Assert.True(Logged("sound click"));
		Assert.True(Logged("scene Mode"));
	}

	[Fact]
	public void Options_show_the_saved_quality_and_switch_it()
	{
		// The pref is written before Restart, so the tick on the high option comes from the saved
		// value.
		PlayerPrefs.SetInt("qualitys", 4);
		Restart("Menu");
		Run("frames 1", "click Button Setting");
		Assert.True(Logged("ad INTERACT"));
		Assert.True(Get("OptionPanel").activeSelf);
		Assert.Equal("tick", Get<dfSprite>("Spritehigh").SpriteName);
		Assert.Equal(4, PlayerPrefs.GetInt("qualitys", 0));
		Run("click Spritehigh");
		Assert.Equal(4, RamboState.qualitys);
		Run("click Spritelow");
		Assert.Equal(1, RamboState.qualitys);
		Assert.Equal(1, PlayerPrefs.GetInt("qualitys", 0));
		Assert.Equal("tick", Get<dfSprite>("Spritelow").SpriteName);
		Assert.Equal("checkbox", Get<dfSprite>("Spritehigh").SpriteName);
	}

	[Fact]
	public void Back_from_options_saves_the_sliders_and_clicks_sound_at_their_volume()
	{
		Engine.LoadScene("Menu");
		Run("frames 1", "click Button Setting");
		Get<dfProgressBar>("Music").Value = 0.25f;
		Get<dfProgressBar>("Sfx").Value = 0.5f;
		Run("frames 1", "click Button Back Options");
		Assert.True(Get("MenuPanel").activeSelf);
		Assert.False(Get("OptionPanel").activeSelf);
		// The click sound's volume follows the effects slider once Back saves it. After Restart
		// both slider values are read back.
		Assert.Equal(0.5f, Get<AudioSource>("Click").volume);
		Restart("Menu");
		Assert.Equal(0.25f, RamboState.musicVol);
		Assert.Equal(0.5f, Get<dfProgressBar>("Sfx").Value);
	}

	[Fact]
	public void A_saved_daily_count_opens_the_gift_panel_alone_until_Close()
	{
		// A saved daily count opens the gift panel in place of the menu and writes LastPlay.
		// Escape leaves the panel open; only Close returns to the menu.
		PlayerPrefs.SetInt("DailyCountDown", 1);
		Restart("Menu");
		Run("frames 1");
		Assert.True(Get("Panel Daily Gift").activeSelf);
		Assert.False(Get("MenuPanel").activeSelf);
		Assert.True(PlayerPrefs.HasKey("LastPlay"));
		Run("key Escape");
		Assert.True(Get("Panel Daily Gift").activeSelf);
		Run("click Button Close");
		Assert.False(Get("Panel Daily Gift").activeSelf);
		Assert.True(Get("MenuPanel").activeSelf);
	}

	[Fact]
	public void Escape_leaves_a_sub_panel_then_toggles_the_quit_prompt_which_No_hides()
	{
		Engine.LoadScene("Menu");
		Run("frames 1", "click Button Setting", "key Escape");
		Assert.True(Get("MenuPanel").activeSelf);
		Assert.False(Get("ConfirmPanel").activeSelf);
		Run("key Escape");
		Assert.True(Get("ConfirmPanel").activeSelf);
		Assert.True(Logged("ad EXIT"));
		Run("click Button No");
		Assert.False(Get("ConfirmPanel").activeSelf);
	}

	[Fact]
	public void The_quit_prompt_opens_the_store_page_and_quits()
	{
		Engine.LoadScene("Menu");
		// Yes only opens the store page. The Quit click makes Host.Run return false and sets
		// QuitRequested.
		Run("frames 1", "key Escape", "click Button Yes");
		Assert.Contains(Engine.Log, l => l.StartsWith("open url https://"));
		Assert.False(Engine.QuitRequested);
		Assert.False(Host.Run("click Button Quit"));
		Assert.True(Engine.QuitRequested);
		Assert.True(Logged("quit"));
	}

	[Fact]
	public void Free_slides_the_coin_offer_in_and_Achievement_shows_an_ad_first()
	{
		Engine.LoadScene("Menu");
		Run("frames 1", "click Button Free", "frames 30");
		Assert.Equal(250f, Get<dfPanel>("Freecoin").RelativePosition.x);
		Run("click Button Achievement");
		Assert.True(Logged("ad SPONSOR"));
		Assert.Equal("Achievement", Application.loadedLevelName);
	}

	[Fact]
	public void Mode_plays_its_tweens_shows_money_with_commas_and_goes_on_to_ChooseMap()
	{
		RamboState.dola = 1234567;
		Engine.LoadScene("Mode");
		Run("frames 30");
		Assert.Equal("1,234,567", Text("Money"));
		// After 30 frames, the panel tweens have finished at their target positions. The Character
		// button loads ChooseMap within one frame.
		Assert.Equal(80f, Get<dfPanel>("Character").RelativePosition.y);
		Run("click Button Coin", "frames 30");
		Assert.Equal(250f, Get<dfPanel>("IAB_dola").RelativePosition.x);
		Run("click Button Character", "frames 1");
		Assert.Equal("ChooseMap", Application.loadedLevelName);
	}

	[Fact]
	public void Back_and_Escape_on_Mode_fade_to_the_menu()
	{
		Engine.LoadScene("Mode");
		Run("frames 1", "click Button Back", "frames 60");
		Assert.Equal("Menu", Application.loadedLevelName);
		Engine.LoadScene("Mode");
		Run("frames 1", "key Escape", "frames 60");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Money_gets_a_comma_every_three_digits_in_each_screen()
	{
		GameObject go = Engine.Prefab(new GameObject("formats"));
		// Four screens each have their own formatString, and each is checked against the same
		// cases. The cases include the 999 to 1000 boundary, where the first comma appears.
		foreach (System.Func<int, string> format in new System.Func<int, string>[] {
			go.AddComponent<ChooseCharacterScripts>().formatString, go.AddComponent<ChooseMapButtonScripts>().formatString,
			go.AddComponent<GuiGameplayControl>().formatString, go.AddComponent<GameOver_Control>().formatString })
		{
			Assert.Equal("0", format(0));
			Assert.Equal("999", format(999));
			Assert.Equal("1,000", format(1000));
			Assert.Equal("123,456", format(123456));
			Assert.Equal("1,234,567", format(1234567));
		}
	}

	[Fact]
	public void Share_takes_a_screenshot_and_opens_the_android_chooser_with_it()
	{
		File.WriteAllText(Path.Combine(data, "screenshot.png"), "the last share's");
		Engine.LoadScene("Menu");
		Run("frames 1", "click Button Share", "frames 1");
		Assert.NotEqual("the last share's", File.ReadAllText(Path.Combine(data, "screenshot.png")));
		Assert.Contains(Engine.Log, l => l.StartsWith("android startActivity"));
		int written = Engine.Log.IndexOf("screenshot " + data + "/screenshot.png");
		Assert.InRange(written, 0, Engine.Log.FindIndex(l => l.Contains("file://" + data + "/screenshot.png")));
	}
}
