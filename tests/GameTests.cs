/*
 * Plays the example host through its text commands and checks the printed screen changes, the
 * engine's objects and the saved PlayerPrefs. xUnit builds a new GameTests for each test, and the
 * host constructor resets the engine's statics and PlayerPrefs, so each test starts a fresh game.
 * Parallel runs are off because all tests share that static state. Repeated Play calls continue
 * one game, since Run loads the splash only when no scene is loaded. A few tests skip the command
 * loop, loading scenes by build index and stepping frames directly.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes through its command loop, as a player would.
public class GameTests {
	/// <summary>
	/// Reassigned within a test to start over: the new host resets the engine and empties
	/// PlayerPrefs.
	/// </summary>
	host game = new host();

	string Play(params string[] lines) {
		// Each call returns only its own output, while the game itself carries over from call to
		// call.
		var output = new StringWriter();
		game.Run(new StringReader(string.Join("\n", lines)), output);
		return output.ToString();
	}

	/// <summary>
	/// First throws if no object in the current scene has that name.
	/// </summary>
	static GameObject Find(string name) => Engine.objects.First(g => g.name == name);

	// From the splash to the song scene of the chosen level, one frame in.
	string Song(int level) => Play("wait 2", "click lagu1level" + level, "wait 0.5", "wait 2");

	// On level 1 note k reaches the hit line k seconds in: one press a second hits each.
	static string[] HitAll(int count) =>
		Enumerable.Range(0, count).SelectMany(k => new[] { "wait 0.98", k % 4 == 3 ? "press enter" : "press " + (k % 4 + 1) }).ToArray();

	[Fact]
	public void Splash_saves_the_flag_and_loads_the_menu_after_two_seconds() {
		// Set after the host's reset, so only the splash can have turned it into 0.
		PlayerPrefs.SetInt("saveaktifatautidak", 5);
		// 1.99 s is 119 frames, and the menu comes on frame 120, which 0.01 s supplies (0.6,
		// rounded to 1 frame).
		Assert.DoesNotContain("scene mainmenu", Play("wait 1.99"));
		Assert.Equal(0, PlayerPrefs.GetInt("saveaktifatautidak", 5));
		Assert.Contains("scene mainmenu", Play("wait 0.01"));
	}

	[Fact]
	public void Song_buttons_switch_the_panels() {
		Play("wait 2.1");
		var output = Play("click lagu2");
		Assert.Contains("panel2: shown", output);
		Assert.Contains("panel1: hidden", output);
		Assert.Contains("panel1: shown", Play("click lagu1"));
	}

	[Fact]
	public void Level_cards_show_saved_progress() {
		// Saved before the first Run, so the menu cards read them when they first show.
		PlayerPrefs.SetInt("levellagu1level2", 1);
		PlayerPrefs.SetInt("savehighscorelagu1level2", 42);
		PlayerPrefs.SetFloat("noteterkenalagu1level2", 7);
		PlayerPrefs.SetFloat("notetotallagu1level2", 9);
		var output = Play("wait 2", "wait 0.1");
		Assert.Contains("hscore2: \"highscore : 42\"", output);
		Assert.Contains("totalnote2: \"TOTAL HIT : 7 / 9\"", output);
		// 7 of 9 notes gives 77.78 percent, and Angka prints the fill 0.7778 as 0.778.
		Assert.Contains("persen2: \"77.78 %\"", output);
		Assert.Contains("bintang2: fill 0.778", output);
		Assert.Contains("clear2: shown", output);
		Assert.Contains("persen1: \"0 %\"", output);
		// The line break checks that the fill is exactly 0 and not a longer value starting with 0.
		Assert.Contains("bintang1: fill 0\n", output);
		Assert.DoesNotContain("clear1: shown", output);
	}

	[Fact]
	public void Choosing_a_level_keeps_its_song_at_its_pitch_and_speed() {
		Play("wait 2.1");
		Assert.Contains("interstitial ad would show", Play("click lagu1level3"));
		Assert.Contains("scene gameplay", Play("wait 0.5"));
		Assert.Contains("scene lagu1", Play("wait 2"));
		Play("wait 0.5");
		// Only the chosen level's song object is left.
		Assert.Equal(new[] { "lagu1level3" }, Engine.objects.Select(g => g.name).Where(n => n.StartsWith("lagu1level")));
		Assert.Equal(1.2f, Find("lagu1level3").GetComponent<AudioSource>().pitch);
		Assert.Equal(9 - 31 * 0.2f, Find("note1").transform.position.y, 2);
	}

	[Fact]
	public void A_press_on_a_note_scores_and_a_note_passing_unhit_costs_health() {
		Song(1);
		var audio = Find("lagu1level1").GetComponent<AudioSource>();
		Assert.Equal(0.2f, audio.volume);
		Play("wait 0.98", "press 1");
		Assert.Equal((1, 2), (scorelevel.score, scorecombo.combo));
		Assert.Equal(1.05f, Darah.darah, 3);
		Play("wait 0.02");
		Assert.Equal(1f, audio.volume);
		Play("wait 0.96", "tap 2");
		Assert.Equal(3, scorelevel.score);
		Play("wait 1.5");
		Assert.Equal(1f, Darah.darah, 3);
		Assert.Equal(1, scorecombo.combo);
	}

	[Fact]
	public void Score_and_combo_show_with_nice_at_ten_and_miss_after_it() {
		Song(1);
		var output = Play(HitAll(9)) + Play("wait 0.1");
		Assert.Contains("score: \"Score : 45\"", output);
		Assert.Contains("combo: \"11x\"", output);
		Assert.Contains("NICE: shown", output);
		Assert.Contains("MISS: shown", Play("wait 1.5"));
	}

	[Fact]
	public void Finishing_shows_the_results_and_saves_the_level_for_its_card() {
		Song(1);
		Play(HitAll(12));
		var output = Play("wait 1.5");
		Assert.Contains("hasilscore: shown, \"YOUR SCORE | 81 | HIGHSCORE | 81\"", output);
		Assert.Contains("hasilbest: shown, \"HIGHEST HIT : 12 / 12\"", output);
		Assert.Contains("hasilhit: shown, \"HIT : 12 / 12\"", output);
		Assert.Contains("hasilpersen: shown, \"100 %\"", output);
		Assert.Contains("hasilbintang: shown, fill 1", output);
		Assert.Equal((1, 81, 12f, 12f), (PlayerPrefs.GetInt("levellagu1level1"), PlayerPrefs.GetInt("savehighscorelagu1level1"),
			PlayerPrefs.GetFloat("noteterkenalagu1level1"), PlayerPrefs.GetFloat("notetotallagu1level1")));
		// MENU sits under the results panel, so it is clickable only once the results show.
		output = Play("click MENU", "wait 0.6");
		Assert.Contains("scene mainmenu", output);
		Assert.Contains("\"highscore : 81\"", output);
		Assert.Contains("\"TOTAL HIT : 12 / 12\"", output);
		Assert.Contains("clear1: shown", output);
	}

	[Fact]
	public void Retry_reloads_the_song_and_rate_and_exit_work_from_the_menu() {
		// RATE ends in OpenURL, which here prints the address.
		Assert.Contains("open URL https://play.google.com/store/apps/details?id=" + Application.identifier, Play("wait 2", "click RATE"));
		Play("click lagu1level1", "wait 0.5", "wait 2");
		Play(HitAll(12));
		Play("wait 1.5");
		var output = Play("click RETRY", "wait 0.5");
		Assert.Contains("scene lagu1", output);
		Assert.Contains("score: shown, \"Score : 0\"", output);
		game = new host();
		// EXIT sets the quit flag, so Run stops reading, and "bogus" never becomes an unknown
		// command.
		Assert.DoesNotContain("unknown command", Play("wait 2", "click EXIT", "bogus"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Effects_pulse_rise_count_down_and_signal() {
		Song(1);
		Assert.Contains("tips: \"CLOSE IN 4 second\"", Play("wait 0.98", "press 1"));
		var output = Play("wait 0.02");
		Assert.Contains("combo: \"2x\", scale 0.8", output);
		Assert.Contains("efeksinyal: shown", output);
		Assert.Contains("efeksinyal: destroyed", Play("wait 0.1"));
		Assert.Equal(68 / 6f, Find("kamera").transform.position.y, 2);
		Assert.Contains("tips: hidden", Play("wait 5"));
	}

	[Fact]
	public void Practice_lanes_spawn_notes_that_keep_falling_past_the_line() {
		Assert.Contains("scene latihan", Play("wait 2", "click LATIHAN", "wait 0.6"));
		// Instantiate names each copy of the template note "note(Clone)".
		GameObject[] Notes() => Engine.objects.Where(g => g.name == "note(Clone)").ToArray();
		Assert.Equal(4, Notes().Length);
		Play("press 2");
		Assert.Equal(5, Notes().Length);
		Play("wait 2");
		// Below y -5 means past the bawah strip, which reaches down to -4.5.
		Assert.All(Notes(), n => Assert.True(n.activeSelf && n.transform.position.y < -5));
		Assert.Equal(0.5f, Darah.darah, 3);
	}

	[Fact]
	public void Combo_milestones_fire_once_and_miss_shows_only_after_one() {
		// Build index 4 is latihan. It is loaded and stepped without the command loop, so nothing
		// prints and the combo can be set between frames.
		Engine.Load(4);
		Engine.Step();
		scorecombo.combo = 9;
		Engine.Step();
		scorecombo.combo = 1;
		Engine.Step();
		Assert.False(Find("MISS").activeSelf);
		scorecombo.combo = 10;
		Engine.Step();
		Engine.Step();
		Assert.Equal(11, scorecombo.combo);
		Assert.True(Find("NICE").activeSelf);
		scorecombo.combo = 30;
		Engine.Step();
		Assert.True(Find("VERYGOOD").activeSelf);
		scorecombo.combo = 5;
		Engine.Step();
		Assert.True(Find("MISS").activeSelf);
	}

	[Fact]
	public void Highscore_saves_per_song_and_best_counts_only_once_finished() {
		PlayerPrefs.SetString("levelberapa", "lagu1level2");
		// Build index 3 is lagu1, played as the level named in levelberapa.
		Engine.Load(3);
		Engine.Step();
		scorelevel.score = 7;
		scorelevel.notetotalsekarang = 3;
		Engine.Step();
		Assert.Equal(7, PlayerPrefs.GetInt("savehighscorelagu1level2"));
		Assert.Equal(-1, PlayerPrefs.GetInt("savehighscorelagu1level1", -1));
		Assert.Equal(-1, PlayerPrefs.GetFloat("notetotallagu1level2", -1));
		scorelevel.level = 1;
		Engine.Step();
		Assert.Equal(3, PlayerPrefs.GetFloat("notetotallagu1level2", -1));
	}

	[Fact]
	public void Each_empty_press_is_a_miss() {
		Song(1);
		// tap 4 with no note near lane 4's hit line.
		Play("tap 4", "wait 0.2");
		Assert.Equal(0.9f, Darah.darah, 3);
		Play("tap 4", "wait 0.2");
		Assert.Equal(0.8f, Darah.darah, 3);
	}

	[Fact]
	public void Notes_show_within_twenty_units_and_stop_at_zero_health() {
		Song(1);
		var note = Find("note3");
		Assert.False(note.GetComponent<SpriteRenderer>().enabled || note.GetComponent<Collider2D>().enabled);
		Play("wait 0.9");
		Assert.True(note.GetComponent<SpriteRenderer>().enabled && note.GetComponent<Collider2D>().enabled);
		// Health is set to zero directly, between frames.
		Darah.darah = 0;
		Play("wait 0.1");
		// The finish box must stay at this y from here on.
		var y = Find("finish").transform.position.y;
		Play("wait 0.1");
		Assert.False(note.activeSelf);
		Assert.Equal(y, Find("finish").transform.position.y);
	}

	[Fact]
	public void Countdown_restores_its_count_when_shown_again() {
		Song(1);
		Play("wait 5.1");
		// SetActive wakes the tips' scripts again through the engine's Refresh, which sends
		// OnEnable.
		Find("tips").SetActive(true);
		Assert.Contains("tips: \"CLOSE IN 5 second\"", Play("wait 0.1"));
		Assert.Contains("tips: hidden", Play("wait 5"));
	}
}
