/*
 * Checks the title screen and the setup screens that lead to a course, starting each test from a
 * fresh run through Game.Play. Taps and key presses come from the constants. Results are read from
 * the show dumps split on "gravity", from prefs dumps of stored values, and from the printed
 * audio, ad, url and share lines.
 */
using Xunit;
using static Game;

public class MenuTests
{
	/// <summary>
	/// These positions are reused on many screens, so a tap string means whatever button the
	/// current screen has there.
	/// </summary>
	const string play = "click 500 650", next = "click 1100 660", back = "click 100 660";
	const string forward = "click 1100 400", backward = "click 160 400", confirm = "click 640 400";
	const string music = "click 1050 725", sound = "click 910 725", escape = "key Escape";

	[Fact]
	public void M1_title_asks_the_interstitial_once_and_plays_music()
	{
		// Going to setup and back to the title still counts only one interstitial request.
		var output = Play("show", play, back, "show");
		Assert.Contains("texture title (480, 150, 128, 128)", output.Split("gravity")[1]);
		Assert.Equal(1, Count(output, "ad: interstitial asked for"));
		Assert.Contains("audio: menu plays bg_music (loop)", output);
	}

	[Fact]
	public void M2_more_games_opens_the_store_page()
	{
		// Only the form of the printed store address is checked, with any non-blank developer id.
		Assert.Matches(@"\nurl: https://play\.google\.com/store/apps/developer\?id=\S+\n", Play("click 200 600"));
	}

	[Fact]
	public void M3_share_sends_the_title_and_address()
	{
		// A non-empty title is required, then a space, then a store details address whose id is
		// made of word characters and dots.
		Assert.Matches(@"\nshare: \S.* https://play\.google\.com/store/apps/details\?id=[\w.]+\n", Play("click 200 720"));
	}

	[Fact]
	public void M4_help_scrolls_within_its_bounds_and_escape_returns()
	{
		// The 2010-tall help texture scrolls up to y -1210 on a 500-pixel swipe. A 100-pixel drag
		// back down over 0.5 brings it to -960, and a long drag down stops at 0, so the offset
		// stays between 0 and -1210.
		var output = Play("click 1190 725", "show", "swipe 640 700 640 200 2", "show", "swipe 640 200 640 300 0.5", "show", "swipe 640 200 640 700 2", "show", escape, "show");
		var shows = output.Split("gravity");
		Assert.Contains("texture help_bg (0, 0, 1280, 2010)", shows[0]);
		Assert.Contains("texture help_bg (0, -1210, 1280, 2010)", shows[1]);
		Assert.Contains("texture help_bg (0, -960, 1280, 2010)", shows[2]);
		Assert.Contains("texture help_bg (0, 0, 1280, 2010)", shows[3]);
		Assert.Contains("texture title", shows[4]);
	}

	[Fact]
	public void M5_music_and_sound_buttons_store_their_state()
	{
		// The first prefs shows music = 1 before any music = 0. bg_music plays twice, counting the
		// start at the title, and once sound = 1 is stored the play tap brings no audio.
		var output = Play(music, "prefs", music, "prefs", sound, "prefs", play);
		Assert.Contains("audio: menu stops", output);
		Assert.Contains("music = 1", output.Split("music = 0")[0]);
		Assert.Equal(2, Count(output, "audio: menu plays bg_music (loop)"));
		Assert.Contains("sound = 1", output);
		Assert.DoesNotContain("plays", After(output, "sound = 1"));
	}

	[Fact]
	public void M6_escape_opens_the_quit_prompt()
	{
		// 750 470 closes the quit prompt back to the title; 530 470 quits, so the output ends with
		// quit.
		var output = Play(escape, "show", "click 750 470", "show", escape, "click 530 470", "show");
		var shows = output.Split("gravity");
		Assert.Contains("texture quit_bg", shows[0]);
		Assert.Contains("texture title", shows[1]);
		Assert.EndsWith("quit\n", output);
	}

	[Fact]
	public void M7_character_browses_the_golfers_and_stores_the_choice()
	{
		// The golfer on show turns from y 1 to 11 in 0.2 s; forward swaps mail for vin, and
		// confirm stores banda = 1.
		var output = Play(play, "show", "wait 0.2", "show", forward, "show", confirm, "show", "prefs");
		var shows = output.Split("gravity");
		Assert.Contains("mail at (0.00, 0.00, 0.00) rot (0.00, 1.00, 0.00)", shows[0]);
		Assert.Contains("mail at (0.00, 0.00, 0.00) rot (0.00, 11.00, 0.00)", shows[1]);
		Assert.Contains("vin at", shows[2]);
		Assert.DoesNotContain("mail at", shows[2]);
		Assert.Contains("texture click_item", shows[2]);
		Assert.Contains("texture selected_text", shows[3]);
		Assert.Contains("banda = 1", output);
	}

	[Fact]
	public void M8_outfit_previews_on_the_material_and_stores_the_choice()
	{
		// Two forward taps move the preview from mail_top1 to mail_top3, and confirm stores
		// banda_mat = 2.
		var output = Play(play, next, "show", forward, forward, "show", confirm, "prefs");
		var shows = output.Split("gravity");
		Assert.Contains("texture mail_top1", shows[0]);
		Assert.Contains("texture mail_top3", shows[1]);
		Assert.DoesNotContain(forward, shows[1]);
		Assert.Contains("banda_mat = 2", output);
	}

	[Fact]
	public void M9_locked_courses_ignore_taps()
	{
		// Both prefs dumps must read course = par3, even after forward and confirm on the course
		// screen.
		var output = Play(play, next, next, confirm, "prefs", forward, "show", confirm, forward, confirm, "prefs");
		Assert.Contains("course = par3", output);
		Assert.Contains("texture taala", output.Split("gravity")[0]);
		Assert.Contains("course = par3", After(output, "gravity"));
	}

	[Fact]
	public void M10_weather_stores_its_pair_and_ticks_it()
	{
		// Taps at 340 400 and 930 400 store c = 3, then c = 5 with w = 2, and move the tick to x
		// 178, then 770.
		var output = Play(play, next, next, next, "click 340 400", "show", "prefs", "click 930 400", "show", "prefs");
		var shows = output.Split("gravity");
		Assert.Contains("texture tick (178, 200, 128, 128)", shows[0]);
		Assert.Contains("c = 3", shows[1]);
		Assert.Contains("texture tick (770, 200, 128, 128)", shows[1]);
		Assert.Contains("c = 5", shows[2]);
		Assert.Contains("w = 2", shows[2]);
	}

	[Fact]
	public void M11_bag_stores_the_chosen_set()
	{
		// forward highlights bag2, and confirm stores stik = 1.
		var output = Play(play, next, next, next, next, forward, "show", confirm, "show", "prefs");
		var shows = output.Split("gravity");
		Assert.Contains("button bag2", shows[0]);
		Assert.Contains("texture click_item", shows[0]);
		Assert.Contains("texture selected_text", shows[1]);
		Assert.Contains("stik = 1", output);
	}

	[Fact]
	public void M12_setup_navigation_before_and_after_the_first_play()
	{
		// Before the first play the tap at 900 70 leaves the character screen up, and escape steps
		// back from the name field to the kit screen. After a course has been started and left,
		// the same tap opens the weather screen, and next shows the name field still holding
		// Golfer.
		var output = Play(play, "click 900 70", "show", next, next, next, next, "show", next, "show", escape, "show", back, "show",
			play, next, next, next, next, next, "type Golfer", next, "anim ball_ins 1", "wait 20", "click 640 40", "click 935 325",
			play, "click 900 70", "show", next, "show");
		var shows = output.Split("gravity");
		Assert.Contains("texture sel_character_tex", shows[0]);
		Assert.Contains("texture sel_kit_tex", shows[1]);
		Assert.Contains("textfield", shows[2]);
		Assert.Contains("texture sel_kit_tex", shows[3]);
		Assert.Contains("texture title", shows[4]);
		Assert.Contains("texture sel_weather_tex", shows[5]);
		Assert.Contains("textfield \"Golfer\"", shows[6]);
	}

	[Fact]
	public void M13_name_of_three_or_more_starts_the_chosen_course()
	{
		// "ab" hides the next button. The 17-letter name shows it but is stored cut to its first
		// nine letters, Alexander. After leaving the course, the later forward taps change the
		// golfer on the tee to top 2 and bottom 2.
		var output = Play(play, next, forward, confirm, forward, next, next, next, next, "type ab", "show", "type Alexanderthegreat", "show", "click 1100 660", "prefs", "wait 0.1", "show",
			"anim ball_ins 1", "wait 20", "click 640 40", "click 935 325", play, "click 380 70", forward, forward, "click 120 70", forward, next, next, "wait 0.1", "show");
		var shows = output.Split("gravity");
		Assert.DoesNotContain("button next ", shows[0]);
		Assert.Contains("button next ", shows[1]);
		Assert.Contains("texture mail_top2", shows[2]);
		Assert.Contains("texture mail_bottom2", shows[2]);
		Assert.Contains("mail at (-3.00, 0.00, 0.00) rot (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) texture mail_top2", shows[3]);
		// The activity indicator must start right before the par3 scene loads.
		Assert.Contains("activity indicator started\nscene: par3", output);
		Assert.Contains("name = Alexander\n", output);
		Assert.Contains("first_play = 1", output);
	}
}
