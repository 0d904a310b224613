/*
 * Drives the golf course through scripted taps, swipes and physics commands, then checks the
 * printed dumps. Each test builds a command list from the shared constants and the S and rest
 * helpers, and runs it from the title with Game.Play. It splits the output on "gravity" and reads
 * positions and forces back with Vector. Every run starts at the title, so the course tests first
 * go through the setup taps held in course.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Game;

public class CourseTests
{
	/// <summary>
	/// Scripts reach every button by these coordinates alone, so the same string can mean a
	/// different button on each screen.
	/// </summary>
	const string play = "click 500 650", next = "click 1100 660", forward = "click 1100 400", confirm = "click 640 400";
	const string swing = "swipe 640 600 640 300 2", pause = "click 640 40";
	/// <summary>
	/// Title tap, five setup screens, a typed name and a final next: eight commands in all.
	/// </summary>
	static readonly string[] course = { play, next, next, next, next, next, "type Tester", next };
	/// <summary>
	/// S splices the arrays in, so tee_off is course's eight commands plus the tee animation and a
	/// 20-second wait, ten commands in all.
	/// </summary>
	static readonly string[] tee_off = S(course, "anim ball_ins 1", "wait 20");
	static readonly string[] shot = { swing, "anim value 1", "wait 1" };
	/// <summary>
	/// After a shot the ball is placed at (0, 0, 500), where C2 finds flag1, and it touches the
	/// hole before the terrain.
	/// </summary>
	static readonly string[] hole_in_one = S(shot, "ball 0 0 500", "hit hole", "hit Terrain");

	/// <summary>
	/// Strings and string arrays may be mixed: an array is spliced in element by element, and any
	/// other argument is cast to string, so an argument of another type throws
	/// InvalidCastException.
	/// </summary>
	static string[] S(params object[] parts)
	{
		return parts.SelectMany(p => p as string[] ?? new[] { (string)p }).ToArray();
	}

	/// <summary>
	/// rest(0, 300) yields "ball 0 0 300", "hit Terrain", "wait 1": the ball lies still at that
	/// point for a second.
	/// </summary>
	static string[] rest(float x, float z) { return new[] { "ball " + x + " 0 " + z, "hit Terrain", "wait 1" }; }

	[Fact]
	public void C1_ambience_follows_weather_and_music_and_shows_the_golfer()
	{
		// The tap at 930 400 on the fourth setup screen stores c = 5 and w = 2 in M10, and forward
		// then confirm on the first screen picks the golfer dumped as vin.
		var rainy = Play(play, forward, confirm, next, next, next, "click 930 400", next, next, "type Tester", next, "wait 0.1", "show");
		Assert.Contains("audio: controller plays rain_fx (loop)", rainy);
		Assert.Contains("\nvin at", rainy);
		Assert.DoesNotContain("\nmail at", rainy);
		// Starting with the music tap from M5 turns music off, so no controller audio may appear.
		var quiet = Play(S("click 1050 725", course, "wait 0.1", "show"));
		Assert.DoesNotContain("audio: controller", quiet);
		Assert.Contains("\nmail at", quiet);
		Assert.Contains("audio: controller plays bg_fx (loop)", Play(S(course, "wait 0.1")));
	}

	[Fact]
	public void C2_hole_setup_tees_up_then_prepares_then_takes_input()
	{
		// forward and confirm on the fifth screen pick the second bag, seen as bag2 below; the
		// four shows come before the tee animation, 0.1 s after it, 9 s later and 11 s after that.
		var output = Play(S(play, next, next, next, next, forward, confirm, next, "type Tester", next,
			"wait 1", "show", "anim ball_ins 1", "wait 0.1", "show", "wait 9", "show", "wait 11", "show"));
		// Each piece after the first begins with the vector printed after "gravity" and runs on
		// through the next dump, including any audio lines printed in between.
		var shows = output.Split("gravity");
		Assert.Contains("golfer at (-3.00, 0.00, 0.00)", shows[0]);
		Assert.Contains("flag1 at (0.00, 0.00, 500.00)", shows[0]);
		Assert.DoesNotContain("flag2", shows[0]);
		Assert.Contains("gaind at", shows[0]);
		Assert.DoesNotContain("ball_pre", shows[0]);
		// Index 2 is z, read from the last "Main Camera at" line of the piece and compared to one
		// decimal place.
		Assert.Equal(-100, Vector(shows[0], "Main Camera", "at")[2], 1);
		Assert.Contains("ball_pre(Clone) at (0.00, 1.32, 0.00)", shows[1]);
		Assert.DoesNotContain("gaind at", shows[1]);
		Assert.Contains("state Base Layer.prepare", shows[2]);
		Assert.Contains("\nbag2 at", shows[2]);
		Assert.DoesNotContain("bag1 at", shows[2]);
		Assert.Contains("label \"03\" parhole_style", shows[3]);
	}

	[Fact]
	public void C3_input_state_shows_the_hud_and_the_help_hand_until_the_first_rest()
	{
		var output = Play(S(tee_off, "show", "wait 6", "show", shot, rest(0, 300), "show", "prefs"));
		var shows = output.Split("gravity");
		// Wind is matched only by its " MPH" suffix and the wind_ texture prefix, so its speed and
		// direction are left open.
		foreach (var item in new[] { "label \"Score : 0\"", "label \"Shots : 0\"", "label \"Tester\"", "texture ground_icon3_small", "texture weather1", "label \"03\"", "label \"01\"", " MPH\"", "label \"200.0 YD\"", "button pause" })
			Assert.Contains(item, shows[0]);
		Assert.Contains("texture wind_", shows[0]);
		Assert.Contains("help_item at (0.00, 2.50, -5.00) rot (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) sprite hand_normal", shows[1]);
		Assert.Contains("text_ at", shows[1]);
		Assert.Contains("sprite text2", shows[1]);
		// After the first rest the help hand is gone, and the prefs dump then records fplay = 1.
		Assert.DoesNotContain("help_item", shows[2]);
		Assert.Contains("fplay = 1", output);
	}

	[Fact]
	public void C4_swing_hits_long_shots_with_wind_and_putts_and_ignores_short_or_downward_swipes()
	{
		// The 30-pixel swipe and the downward swipe must not play a shot, so shows[0] still reads
		// Shots : 0; only the 300-pixel upward swipe lasting 5 plays the wooden shot.
		var output = Play(S(tee_off, "swipe 640 600 640 570 1", "swipe 640 300 640 600 1", "anim value 1", "wait 0.1", "show",
			"swipe 640 600 640 300 5", "wait 0.1", "show", "wait 3", "show", rest(0, 400), "show", shot, "show",
			rest(0, 100), shot, rest(0, 250), "show"));
		var shows = output.Split("gravity");
		Assert.DoesNotContain("shot_audio", shows[0]);
		Assert.Contains("label \"Shots : 0\"", shows[0]);
		Assert.Contains("audio: golfer plays wooden_shot_audio once", shows[1]);
		Assert.Contains("state Base Layer.shot", shows[1]);
		var force = Vector(shows[1], "ball_pre(Clone)", "force");
		Assert.Equal(0, force[0]);
		Assert.Equal(5000, force[1]);
		// Expected z force is 1.36 × 3.7 × 2000 = 10064, compared in whole units.
		Assert.Equal(1.36f * 3.7f * 2000, force[2], 0);
		var wind = float.Parse(shows[0].Split(" MPH")[0].Split('"').Last(), System.Globalization.CultureInfo.InvariantCulture);
		var pushes = Vector(shows[2], "ball_pre(Clone)", "force")[0];
		// The sideways push is expected to be wind × 100 × (1 + 2 / 1.5), about 233.3 × wind, with
		// a tolerance of 0.05 × 233.3 + 1 ≈ 12.7; Abs lets the push go either way.
		Assert.Equal(wind * 100 * (1 + 2 / 1.5f), System.Math.Abs(pushes), 0.05f * 100 * (1 + 2 / 1.5f) + 1);
		Assert.Contains("label \"Shots : 1\"", shows[3]);
		Assert.Contains("audio: golfer plays putter_shot_audio once", shows[4]);
		// shows[5] opens with the gravity of the fifth show, taken just after the putt, so the
		// putt flies under (0, -50, 0), while shows[6] opens with (0, -9.81, 0) after the later
		// iron shot.
		Assert.StartsWith(" (0.00, -50.00, 0.00)", shows[5]);
		Assert.Contains("iron_shot_audio", shows[5]);
		Assert.Contains("drag 1.5", shows[5]);
		Assert.StartsWith(" (0.00, -9.81, 0.00)", shows[6]);
	}

	[Fact]
	public void C5_ball_at_rest_freezes_and_sets_up_the_next_club()
	{
		// At 100 fps the ball still spins, so the dumps 0.02 s and 0.03 s after landing keep
		// constraints None; with spin 0 at 50 fps it becomes FreezeAll within 0.02 s.
		var output = Play(S(tee_off, shot, "fps 100", "ball 0 0 250", "spin 2", "hit Terrain", "wait 0.02", "show", "wait 0.01", "show", "fps 50",
			"spin 0", "wait 0.02", "show", "wait 1", "show", shot, rest(0, 420), "show", "hit bunker", "ball 0 50 420", "wait 0.04", "show"));
		var shows = output.Split("gravity");
		Assert.Contains("drag 1.5 None", shows[0]);
		Assert.Contains("drag 1.5 None", shows[1]);
		Assert.Contains("drag 1.5 FreezeAll", shows[2]);
		Assert.Contains("\niron at", shows[3]);
		Assert.DoesNotContain("\nwood at", shows[3]);
		Assert.Contains("label \"Shots : 1\"", shows[3]);
		// The golfer stands 3 units left of and 1.5 below the ball resting at (0, 0, 250).
		Assert.Contains("golfer at (-3.00, -1.50, 250.00)", shows[3]);
		Assert.Contains("iron_shot_audio", shows[4]);
		Assert.Contains("\nputter at", shows[4]);
		Assert.Contains("label \"5.3 YD\"", shows[4]);
		Assert.Contains("drag 0.0", shows[5]);
	}

	[Fact]
	public void C6_water_drowns_the_ball_and_lays_a_new_one_where_the_shot_was_played()
	{
		// Water at (100, 20, 250) spawns the fountain and splash at that very point and removes
		// the ball; 16 s later a new ball waits on the tee at (0, 1.32, 0).
		var output = Play(S(tee_off, shot, "ball 100 20 250", "hit Water", "wait 0.1", "show", "wait 3", "show", "wait 13", "show",
			hole_in_one, "wait 6", "show"));
		var shows = output.Split("gravity");
		Assert.Contains("water_fountain(Clone) at (100.00, 20.00, 250.00)", shows[0]);
		Assert.Contains("water_splash(Clone) at (100.00, 20.00, 250.00)", shows[0]);
		Assert.Contains("0 at (0.00, 0.00, 0.00) rot (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) text \"DROWN IN WATER\"", shows[0]);
		Assert.DoesNotContain("ball_pre", shows[0]);
		Assert.Contains("audio: golfer plays water_sound once", shows[0]);
		Assert.Contains("audio: golfer plays little_unlucky once", shows[1]);
		Assert.Contains("state Base Layer.my_bad", shows[1]);
		Assert.Equal(-20, Vector(shows[1], "Main Camera", "at")[2], 1);
		Assert.Contains("ball_pre(Clone) at (0.00, 1.32, 0.00)", shows[2]);
		// After the drowned ball and a hole-in-one, the hole's cell reads 1 in both columns, at x
		// 314 and x 1070.
		Assert.Contains("label \"1\" scorecard_white (314, 525, 85, 55)", shows[3]);
		Assert.Contains("label \"1\" scorecard_white (1070, 525, 132, 55)", shows[3]);
	}

	[Fact]
	public void C7_out_of_bounds_lays_a_new_ball_and_counts_it()
	{
		// The final terrain hit after holing out must leave the scorecard cell at 1.
		var output = Play(S(tee_off, shot, "ball -200 20 250", "hit range", "wait 0.1", "show", "wait 16", "show", hole_in_one, "wait 6", "show", "hit Terrain", "wait 6", "show"));
		var shows = output.Split("gravity");
		Assert.Contains("text \"OUT OF BOUNDRY\"", shows[0]);
		Assert.Contains("audio: golfer plays ob_sound once", shows[0]);
		Assert.DoesNotContain("ball_pre", shows[0]);
		Assert.Contains("ball_pre(Clone) at (0.00, 1.32, 0.00)", shows[1]);
		Assert.Contains("label \"1\" scorecard_white (314, 470, 85, 55)", shows[2]);
		Assert.Contains("label \"1\" scorecard_white (1070, 470, 132, 55)", shows[2]);
		Assert.Contains("label \"1\" scorecard_white (1070, 470, 132, 55)", shows[3]);
	}

	[Fact]
	public void C8_holing_out_shows_the_score_word_and_the_scorecard()
	{
		var output = Play(S(tee_off, hole_in_one, "wait 3.5", "show", "wait 2", "show"));
		var shows = output.Split("gravity");
		Assert.Contains("audio: golfer plays clap_lo once", shows[0]);
		Assert.Contains("state Base Layer.victory", shows[0]);
		// Either praise clip passes, since the test does not fix which one plays.
		Assert.True(shows[0].Contains("plays well_played once") || shows[0].Contains("plays thats_beauty once"));
		Assert.Contains("texture eagle", shows[0]);
		foreach (var item in new[] { "texture score_card", "label \"-2\" scorecard_white (314, 252", "label \"-2\" scorecard_white (1070, 252", "label \"500\" scorecard_white (314, 360", "label \"3\" scorecard_white (314, 415", "label \"36\"", "button ls (0, 0, 1280, 800)" })
			Assert.Contains(item, shows[1]);

		var steps = new List<string>(tee_off);
		// Ten shots that each stop at (0, 0, 100) never hole out; the run must then show texture
		// nice and play no clap_lo.
		for (int i = 0; i < 10; i++) steps.AddRange(S(shot, rest(0, 100)));
		var capped = Play(S(steps.ToArray(), "wait 3.5", "show"));
		Assert.Contains("texture nice", After(capped, "texture nice"));
		Assert.DoesNotContain("clap_lo", capped);
	}

	[Fact]
	public void C9_next_hole_and_game_over_unlock_the_next_course()
	{
		var steps = new List<string>(course);
		// Nine holes in a row, each teed off, holed in one and closed with the tap at 640 400;
		// only the second pass adds a show, which becomes shows[0].
		for (int i = 0; i < 9; i++) steps.AddRange(S("anim ball_ins 1", "wait 20", i == 1 ? "show" : "wait 0", hole_in_one, "wait 6", "click 640 400"));
		var output = Play(S(steps.ToArray(), "wait 1", "show", "wait 9", "show", "click 935 340", play, "click 640 70", forward, confirm, "prefs",
			next, next, next, next, "wait 0.1", "show"));
		var shows = output.Split("gravity");
		Assert.Contains("label \"02\" parhole_style (1147", shows[0]);
		Assert.Contains("label \"04\" parhole_style (1007", shows[0]);
		Assert.Contains("flag2 at", shows[0]);
		var golfer = Vector(shows[0], "golfer", "at");
		// The golfer must stand 3 units from x = 40, z = 0 in the ground plane; for example (37,
		// y, 0) passes.
		Assert.Equal(3, System.MathF.Sqrt((golfer[0] - 40) * (golfer[0] - 40) + golfer[2] * golfer[2]), 2);
		Assert.Equal(9, Count(output, "scene: par3"));
		// One par3 scene load per hole, and four interstitial requests over the whole run.
		Assert.Equal(4, Count(output, "ad: interstitial asked for"));
		Assert.Contains("audio: golfer plays clap_go once", shows[1]);
		Assert.Contains("con_display(Clone)", shows[1]);
		Assert.Contains("log: GAME OVER", shows[1]);
		// GAME OVER is logged first, and the gameover texture appears only at the show nine
		// seconds later.
		Assert.DoesNotContain("texture gameover", shows[1]);
		Assert.Contains("texture gameover", shows[2]);
		Assert.Contains("scene: menu", shows[3]);
		// Finishing the ninth hole stores oakmont = 1, so forward and confirm on the course screen
		// now store course = par4, which M9 shows being refused while locked.
		Assert.Contains("oakmont = 1", shows[3]);
		Assert.Contains("course = par4", shows[3]);
		Assert.Contains("scene: par4", shows[3]);
		Assert.Contains("flag1 at", shows[3]);
		Assert.DoesNotContain("flag2 at", shows[3]);
	}

	[Fact]
	public void C10_pause_menu_resumes_restarts_and_leaves()
	{
		// The swing made while paused must play no shot, and 935 475 leaves the game on hole 02.
		// After 935 400 the game is back on hole 01 with Score : 0, and 935 325 leaves for the
		// menu.
		var output = Play(S(course, "anim ball_ins 1", "wait 20", shot, "ball 100 20 250", "hit Water", "wait 16", hole_in_one, "wait 6", "click 640 400",
			"anim ball_ins 1", "wait 20", pause, "show", swing, "click 935 475", "show", pause, "click 935 400", "anim ball_ins 1", "wait 20", "show",
			hole_in_one, "wait 6", "show", "click 640 400", "anim ball_ins 1", "wait 20", pause, "click 935 325"));
		var shows = output.Split("gravity");
		Assert.Contains("ad: interstitial asked for", shows[0]);
		Assert.Contains("texture gamepause", shows[0]);
		Assert.DoesNotContain("shot_audio", shows[1]);
		Assert.Contains("label \"02\" parhole_style (1147", shows[1]);
		Assert.Contains("label \"01\" parhole_style (1147", shows[2]);
		Assert.Contains("label \"Score : 0\"", shows[2]);
		Assert.Contains("label \"0\" scorecard_white (1070, 525, 132, 55)", shows[3]);
		// Leaving through 935 325 ends the run on the menu scene with its music playing.
		Assert.EndsWith("scene: menu\naudio: menu plays bg_music (loop)\n", output);
	}

	[Fact]
	public void O1_camera_trails_the_ball_and_turns_while_it_flies()
	{
		// On the tee the camera sits at exactly (0, 13.32, -50). After the ball is raised to (0,
		// 50, 300), its height is about 45 half a second later, and a second later its yaw lies
		// between 10 and 45 degrees.
		var output = Play(S(tee_off, "show", shot, "ball 0 50 300", "wait 0.5", "show", "wait 0.5", "show"));
		var shows = output.Split("gravity");
		var camera = Vector(shows[0], "Main Camera", "at");
		Assert.Equal(new[] { 0f, 13.32f, -50f }, camera);
		Assert.InRange(Vector(shows[1], "Main Camera", "at")[1], 44.5f, 45.5f);
		var flying = Vector(shows[2], "Main Camera", "rot")[1];
		Assert.InRange(flying, 10, 45);
	}

	[Fact]
	public void O2_rotator_turns_its_object_each_frame()
	{
		var output = Play(play, "show", "wait 1", "show");
		var shows = output.Split("gravity");
		// One second of waiting adds 50 to mail's y rotation, compared to two decimal places.
		Assert.Equal(Vector(shows[0], "mail", "rot")[1] + 50, Vector(shows[1], "mail", "rot")[1], 2);
	}
}
