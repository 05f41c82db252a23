/*
 * Loads the map, level-picker, story, loading and shop scenes directly and drives them with host
 * commands. Each test asserts on RamboState statics, slide indexes, button sprites, panel
 * visibility and the log. A region opens only after a tap that lands inside its area followed by a
 * click on it. Stages are numbered ten per region, so the level is 10 × (region index) + stage.
 */
using UnityEngine;
using Xunit;

/// <summary>Region and stage choice, the stars, the level pickers, the story, loading and the shop.</summary>
public class MapTests : GameTest
{
	[Fact]
	public void A_tapped_region_opens_at_its_first_uncleared_stage_and_a_stage_goes_to_the_story()
	{
		// Stages 1 and 2 have records, so the region opens at index 2, the first stage without
		// stars. Clicking button "2" then gives level 3.
		RamboState.state_level1[0] = 3;
		RamboState.state_level1[1] = 1;
		Engine.LoadScene("ChooseMap");
		Run("frames 1", "tap Region1", "click Region1");
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("exception"));
		Assert.True(Get("ChooseMapPanel").activeSelf);
		Assert.False(Get("ChooseStatePanel").activeSelf);
		Assert.Equal(2, Get<dfCoverflow>("MapSlide").selectedIndex);
		Assert.Equal("City_10", Get<dfButton>("0").BackgroundSprite);
		Run("click 2", "frames 60");
		Assert.Equal(3, RamboState.level);
		Assert.Equal("Story", Application.loadedLevelName);
	}

	[Fact]
	public void A_region_click_without_a_touch_in_its_area_opens_nothing()
	{
		Engine.LoadScene("ChooseMap");
		// A tap far from the region means the later click is ignored and the stage panel stays
		// hidden.
		Run("frames 1", "tap 100 100", "click Region1");
		Assert.False(Get("ChooseMapPanel").activeSelf);
	}

	[Fact]
	public void Regions_unlock_by_the_previous_regions_last_stage_in_the_same_mode_or_by_purchase()
	{
		// In mode 2, only state_level2[9], the last stage of region 1, unlocks region 2. The mode
		// 1 record at index 19 leaves region 3 locked. The lockmap4 purchase flag opens region 4
		// without any stars.
		RamboState.mode = 2;
		RamboState.state_level2[9] = 1;
		RamboState.state_level1[19] = 3;
		RamboState.lockmap4 = 1;
		Engine.LoadScene("ChooseMap");
		Run("frames 1");
		Assert.Equal("一般", Text("Textmode"));
		Assert.False(Get("Lockmap2").activeSelf);
		Assert.True(Get("Lockmap3").activeSelf);
		Assert.False(Get("Lockmap4").activeSelf);
		Assert.True(Get("Lockmap5").activeSelf);
	}

	[Fact]
	public void Buying_a_locked_region_is_answered_unpaid_and_it_stays_locked()
	{
		Engine.LoadScene("ChooseMap");
		Run("frames 1", "click Lockmap2");
		// The purchase is logged as not paid, and a fresh load still shows the lock.
		Assert.True(Logged("purchase unlockmap2: not paid"));
		Engine.LoadScene("ChooseMap");
		Run("frames 1");
		Assert.True(Get("Lockmap2").activeSelf);
	}

	[Fact]
	public void A_stage_makes_the_level_stage_plus_ten_times_region_and_goes_to_the_shop_after_the_tutorial()
	{
		// With the tutorial flag set, a stage goes to the Shop instead of the Story. Region index
		// 2 with button "1", which is stage 2, gives 10 × 2 + 2 = 22.
		RamboState.check_huongdan = 1;
		Engine.LoadScene("ChooseMap");
		Run("frames 1", "click Button NextState", "click Button NextState", "tap Region3", "click Region3",
			"click Button NextMap", "click Button NextMap", "click Button PrevMap", "click 1", "frames 60");
		Assert.Equal(2, RamboState.state_continue);
		Assert.Equal(22, RamboState.level);
		Assert.Equal("Shop", Application.loadedLevelName);
	}

	[Fact]
	public void Next_and_Prev_stop_at_the_ends_and_Back_goes_panel_by_panel_to_Mode()
	{
		Engine.LoadScene("ChooseMap");
		Run("frames 1", "click Button PrevState");
		Assert.Equal(0, Get<dfCoverflow>("StateSlide").selectedIndex);
		// Five regions cap the state slide at 4, and ten stages cap the map slide at 9. Extra
		// clicks and Prev at 0 leave the index where it is.
		for (int i = 0; i < 6; i++) Run("click Button NextState");
		Assert.Equal(4, Get<dfCoverflow>("StateSlide").selectedIndex);
		Run("tap Region5", "click Region5", "click Button PrevMap");
		Assert.Equal(0, Get<dfCoverflow>("MapSlide").selectedIndex);
		for (int i = 0; i < 12; i++) Run("click Button NextMap");
		Assert.Equal(9, Get<dfCoverflow>("MapSlide").selectedIndex);
		Run("click Button Back Map");
		Assert.True(Get("ChooseStatePanel").activeSelf);
		Assert.False(Get("ChooseMapPanel").activeSelf);
		Run("click Button Back State", "frames 60");
		Assert.Equal("Mode", Application.loadedLevelName);
	}

	[Fact]
	public void Achievement_shows_an_ad_and_Escape_goes_to_Mode()
	{
		Engine.LoadScene("ChooseMap");
		Run("frames 1", "click Button Achievement");
		Assert.True(Logged("ad Interstitial"));
		Assert.Equal("Achievement", Application.loadedLevelName);
		Engine.LoadScene("ChooseMap");
		Run("frames 1", "key Escape", "frames 60");
		Assert.Equal("Mode", Application.loadedLevelName);
	}

	[Fact]
	public void Coming_back_from_a_level_opens_that_regions_stage_panel()
	{
		RamboState.check_continue_map = true;
		// Level 13 is region index 1, but the panel opens at index 1 because only state_level1[10]
		// has stars, not at the stage just played. The flag is cleared so this happens once.
		RamboState.level = 13;
		RamboState.state_continue = 1;
		RamboState.state_level1[10] = 2;
		Engine.LoadScene("ChooseMap");
		Run("frames 1");
		Assert.False(RamboState.check_continue_map);
		Assert.True(Get("ChooseMapPanel").activeSelf);
		Assert.Equal(1, Get<dfCoverflow>("MapSlide").selectedIndex);
		Assert.Equal("Jungle_1", Get<dfButton>("0").BackgroundSprite);
	}

	[Fact]
	public void Stage_buttons_show_the_stars_of_the_mode_and_region_record()
	{
		RamboState.mode = 3;
		// In mode 3, the record at index 21 lights two stars on button 1. The mode 1 record at
		// index 22 puts none on button 2.
		RamboState.state_level3[21] = 2;
		RamboState.state_level1[22] = 3;
		Engine.LoadScene("ChooseMap");
		Run("frames 1", "click Button NextState", "click Button NextState", "tap Region3", "click Region3", "frames 1");
		Assert.True(Get("Star1-1").activeSelf);
		Assert.True(Get("Star1-2").activeSelf);
		Assert.False(Get("Star1-3").activeSelf);
		Assert.False(Get("Star2-1").activeSelf);
	}

	[Fact]
	public void The_level_pickers_set_the_level_and_open_the_shop()
	{
		Engine.LoadScene("Level");
		// The picker results follow the state_map value set before each load: map 2 with button 4
		// gives 15, and map 4 with button 7 gives 33.
		Run("frames 1", "gui map3_boss1", "frames 60");
		Assert.Equal(29, RamboState.level);
		Assert.Equal("Shop", Application.loadedLevelName);
		RamboState.state_map = 2;
		Engine.LoadScene("Level");
		Run("frames 1", "click 4");
		Assert.Equal(15, RamboState.level);
		Assert.Equal("Shop", Application.loadedLevelName);
		RamboState.state_map = 4;
		Engine.LoadScene("Level");
		Run("frames 1", "click 7");
		Assert.Equal(33, RamboState.level);
	}

	[Fact]
	public void The_story_types_its_lines_swaps_the_speakers_then_loads()
	{
		Engine.LoadScene("Story");
		// After 100 frames the first line is fully typed with speaker nv1. By frame 250 the second
		// line shows with nv2 instead. The Loading scene follows by frame 1050.
		Run("frames 100");
		Assert.Equal("嘿， 亚历克斯 ,你有一个使命", Text("text1"));
		Assert.InRange(Get<dfLabel>("text1").Width, 140f, 160f);
		Assert.True(Get("nv1").activeSelf);
		Assert.False(Get("nv2").activeSelf);
		Run("frames 150");
		Assert.Equal("什么 ??", Text("text2"));
		Assert.True(Get("nv2").activeSelf);
		Assert.False(Get("nv1").activeSelf);
		Run("frames 800");
		Assert.True(Logged("scene Loading"));
	}

	[Fact]
	public void A_click_skips_the_story_and_each_chapter_opens_on_its_own_line()
	{
		// Chapter 2 opens on its own first line, and a click jumps to Loading within 30 frames.
		RamboState.check_story = 2;
		Engine.LoadScene("Story");
		Run("frames 1");
		Assert.Equal("很好，亚历克斯，但这还不够", Text("text1"));
		Run("click Story", "frames 30");
		Assert.True(Logged("scene Loading"));
	}

	[Fact]
	public void The_loading_bar_grows_with_the_load_then_Gameplay_opens()
	{
		Engine.LoadScene("Loading");
		Run("frames 3");
		// After 3 frames, the bar's width lies strictly between empty and its full span. Gameplay
		// opens by frame 8.
		Assert.InRange(Get<dfSprite>("LoadingBar").Width, 1f, 234f);
		Run("frames 5");
		Assert.Equal("Gameplay", Application.loadedLevelName);
	}

	[Fact]
	public void An_outfit_sets_the_clothes_and_opens_Gameplay()
	{
		Engine.LoadScene("Shop");
		Run("frames 1", "click 5", "frames 60");
		Assert.Equal(5, RamboState.state_clothes);
		Assert.Equal("Gameplay", Application.loadedLevelName);
	}

	[Fact]
	public void The_shop_hints_show_until_seen_and_the_fashion_one_only_on_level_4()
	{
		// The fashion hint is built only for level 4. Both hints are removed once their seen flags
		// are set.
		RamboState.level = 4;
		Engine.LoadScene("Shop");
		Run("frames 1");
		Assert.Equal("选择武器", Text("TutorialShop Text"));
		Assert.Equal("选择时装", Text("TutorialShopFashion Text"));
		RamboState.level = 5;
		Engine.LoadScene("Shop");
		Run("frames 1");
		Assert.NotNull(Get("TutorialShop"));
		Assert.Null(Get("TutorialShopFashion"));
		RamboState.level = 4;
		RamboState.huongdanshop = 1;
		RamboState.huongdan_fashion = 1;
		Engine.LoadScene("Shop");
		Run("frames 1");
		Assert.Null(Get("TutorialShop"));
		Assert.Null(Get("TutorialShopFashion"));
	}
}
