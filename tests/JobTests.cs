/*
 * Plays the game through the same commands as the console program and checks the results. Each
 * test resets the saved settings and the static flags the scripts share, starts at scene 0 through
 * Play.Start, moves to the scene under test, then sends tap, wait, hit, set and back commands.
 * Checks read objects found by name, their components, static counters and the console output
 * captured for that test. All state lives in statics and one settings file, so the tests run one
 * at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the start program's scenes with its commands, as a player would, and reads what the player sees.
public class JobTests {
	/// <summary>
	/// Collects everything the engine and scripts print in this test, which Printed searches.
	/// </summary>
	StringWriter output = new StringWriter();
	/// <summary>
	/// One tap on each of the five items in the game layout.
	/// </summary>
	static readonly string[] FindAllItems = { "tap Item_1", "tap Item_2", "tap Item_3", "tap Item_4", "tap Item_5" };

	// A first launch at scene LEVEL, with its fade-in over unless FADING.
	void Start (int level, bool fading = false) {
		// Clears the settings and saves them empty, so every test starts as a first launch.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		// These flags are static and would carry over from an earlier test.
		Pause.pause = Info.info = Please_Rate.Rate_Status = CameraController.Show_NewBestScore = false;
		Music.music = Sound.sound = true;
		Engine.quit = false;
		// Redirected before Play.Start, so its "scene 0" line is captured.
		Console.SetOut(output);
		Play.Start();
		Load(level, fading);
	}

	void Load (int level, bool fading = false) {
		// Scene 0 is already loaded by Play.Start.
		if(level > 0) Engine.Load(level);
		// The fade-in takes alpha from 1 down by 2 a second, so it ends after 0.5 s; after 0.6 s
		// taps count.
		if(!fading) Run("wait 0.6");
	}

	static void Run (params string[] lines) { foreach(string line in lines) Play.Run(line); }
	static GameObject Find (string name) { return GameObject.Find(name); }
	static string Text (string name) { return Find(name).GetComponent<TextMesh>().text; }
	static AudioSource Audio (string name) { return Find(name).GetComponent<AudioSource>(); }
	/// <summary>
	/// Counts whole lines equal to the text, ignoring trailing carriage returns.
	/// </summary>
	int Printed (string line) { return output.ToString().Split('\n').Count(l => l.TrimEnd() == line); }

	[Fact]
	public void Splash_moves_on_after_its_countdown_or_at_a_tap () {
		Start(0, true);
		// After 4 s scene 0 still shows; the next 0.6 s covers the 0.5 s fade-out, and then scene
		// 1 is loaded.
		Run("wait 4");
		Assert.Equal(0, Application.loadedLevel);
		Run("wait 0.6");
		Assert.Equal(1, Application.loadedLevel);
		Start(0);
		Run("tap Splash", "wait 0.6");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Splash_waiting_for_its_animation_counts_a_tap_only_after_it () {
		Start(0);
		Run("set Splash Wait_Animation true", "set Splash Wait_Time false", "tap Splash", "wait 1.5");
		Assert.Equal(0, Application.loadedLevel);
		// By now 0.6 + 1.5 = 2.1 s have passed, beyond the 2 s Logo clip, so this tap counts.
		Run("tap Splash", "wait 0.6");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void EndScene_fades_out_loads_once_and_the_new_scene_fades_in () {
		Start(0, true);
		Assert.True(SceneFadeInOut.Fading);
		// The 0.5 s fade-in is over after 1 s.
		Run("wait 1");
		Assert.False(SceneFadeInOut.Fading);
		// At 4.2 s the 4 s countdown has started the fade-out, but the scene is not loaded yet.
		Run("wait 3.2");
		Assert.True(SceneFadeInOut.Fading);
		Assert.Equal(0, Application.loadedLevel);
		Run("wait 0.4");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(SceneFadeInOut.Fading);
		Run("wait 1");
		Assert.False(SceneFadeInOut.Fading);
		Assert.Equal(0f, Find("SceneFadeInOut").GetComponent<Image>().color.a);
		// A single "scene 1" line shows that EndScene loaded the scene only once.
		Assert.Equal(1, Printed("scene 1"));
	}

	[Fact]
	public void Taps_during_a_fade_are_ignored () {
		Start(1, true);
		// All of these taps fall inside the menu's fade-in, so none changes a setting, opens the
		// panel or leaves the menu.
		Run("tap Music", "tap Level_1", "tap Info", "wait 0.6");
		Assert.Equal(1, PlayerPrefs.GetInt("MusicVolume"));
		Assert.Null(Find("Info_after_Info(Clone)"));
		Assert.Equal(1, Application.loadedLevel);
		// Level 2 also starts with its fade running.
		Load(2, true);
		Run("tap Item_1", "tap Room");
		Assert.Equal("8", Text("Taps"));
		Assert.Equal(0, Check_Levels.Finded_Items);
	}

	[Fact]
	public void Level_1_starts_the_saved_level () {
		Start(1);
		// On a first launch the menu saves CurLevel 1.
		Assert.Equal(1, PlayerPrefs.GetInt("CurLevel"));
		PlayerPrefs.SetInt("CurLevel", 4);
		Load(1);
		Run("tap Level_1", "wait 0.6");
		// Saved level N is played in scene N + 1, so level 4 opens scene 5.
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void Music_switch_is_saved_and_shown_and_kept_at_a_restart () {
		Start(1);
		Run("tap Music", "wait 0.1");
		Assert.Equal(0, PlayerPrefs.GetInt("MusicVolume"));
		Assert.NotNull(Find("Stop_music(Clone)"));
		Assert.Equal(0f, Audio("Menu music").volume);
		// Rebuilding the menu must restore the muted state from the saved setting.
		Load(1);
		Assert.NotNull(Find("Stop_music(Clone)"));
		Assert.Equal(0f, Audio("Menu music").volume);
		Run("tap Music", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("MusicVolume"));
		Assert.Null(Find("Stop_music(Clone)"));
		Assert.Equal(1f, Audio("Menu music").volume);
	}

	[Fact]
	public void Sound_switch_is_saved_and_mutes_sound_effects () {
		Start(1);
		Run("tap Sound");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundVolume"));
		Assert.NotNull(Find("Stop_sound(Clone)"));
		Load(2);
		Run("tap Item_1");
		// Sound_Volume read the muted setting as the clone woke.
		Assert.Equal(0f, Audio("Sound_findedItem(Clone)").volume);
		Load(1);
		Assert.NotNull(Find("Stop_sound(Clone)"));
		Run("tap Sound", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundVolume"));
		Assert.Null(Find("Stop_sound(Clone)"));
	}

	[Fact]
	public void Info_panel_opens_and_closes_from_Info_or_the_panel () {
		Start(1);
		Run("tap Info");
		Assert.NotNull(Find("Info_after_Info(Clone)"));
		Run("tap Info_after_Info(Clone)", "wait 0.1");
		Assert.Null(Find("Info_after_Info(Clone)"));
		// The first tap opens the panel and the second closes it.
		Run("tap Info", "tap Info", "wait 0.1");
		Assert.Null(Find("Info_after_Info(Clone)"));
	}

	[Fact]
	public void More_Games_opens_the_store_search () {
		Start(1);
		Run("tap More Games");
		Assert.Equal(1, Printed("open market://search?q=pub:QuadaNo"));
	}

	[Fact]
	public void Pause_stops_time_and_music_until_resumed () {
		Start(1);
		Run("tap Pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Audio("Menu music").isPlaying);
		// The resume marker made by Pause is tapped by its clone name.
		Run("tap Play_after_pause(Clone)", "wait 0.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Audio("Menu music").isPlaying);
		Assert.Null(Find("Play_after_pause(Clone)"));
		Load(2);
		Run("tap Pause");
		Assert.False(Audio("Dungeon(Clone)").isPlaying);
		// In a level, a second tap on Pause itself resumes.
		Run("tap Pause", "wait 0.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Audio("Dungeon(Clone)").isPlaying);
		Assert.Null(Find("Play_after_pause(Clone)"));
	}

	[Fact]
	public void Back_leaves_a_level_and_asks_before_quitting_the_menu () {
		Start(1);
		// With Rate already saved, back on the menu quits at once instead of prompting.
		PlayerPrefs.SetInt("Rate", 1);
		Load(1);
		Run("back");
		Assert.True(Engine.quit);
		// Start resets the settings, so Rate is unset again for the rest of the test.
		Start(2);
		Run("back", "wait 0.6");
		Assert.Equal(1, Application.loadedLevel);
		// The wait lets the menu's fade-in end before back asks to rate.
		Run("wait 0.6", "back");
		Assert.NotNull(Find("Please_Rate(Clone)"));
		Assert.False(Engine.quit);
	}

	[Fact]
	public void Rate_prompt_blocks_the_menu_and_its_answers_quit () {
		Start(1);
		// While the prompt is open, each of these taps is ignored.
		Run("back", "tap Info", "tap Music", "tap Pause");
		Assert.Null(Find("Info_after_Info(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("MusicVolume"));
		Assert.Equal(1f, Time.timeScale);
		Run("tap Back_yes");
		Assert.Equal(1, PlayerPrefs.GetInt("Rate"));
		Assert.Equal(1, Printed("open market://details?id=com.QuadaNo.ApocalypseHiddenObjects"));
		Assert.True(Engine.quit);
		Start(1);
		Run("back", "tap Back_no");
		Assert.Equal(0, PlayerPrefs.GetInt("Rate"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Levels_1_to_3_start_their_music () {
		Start(1);
		string[] songs = { "Dungeon(Clone)", "Desert(Clone)", "Hell(Clone)", null };
		for(int level = 1; level <= 4; level++){
			PlayerPrefs.SetInt("CurLevel", level);
			Load(level + 1);
			// FindIndex gives the index of the first song present, or of the null entry when none
			// is, so levels 1 to 3 give 0 to 2 and level 4 gives 3.
			Assert.Equal(level - 1, Array.FindIndex(songs, name => name == null || Find(name) != null));
		}
	}

	[Fact]
	public void A_found_item_counts_once_uses_a_tap_and_goes_with_its_icon () {
		Start(2);
		// Two taps on one item leave the count at 1 and the taps at 7 of 8.
		Run("tap Item_1", "tap Item_1");
		Assert.Equal(1, Check_Levels.Finded_Items);
		Assert.Equal("7", Text("Taps"));
		Assert.Equal(1, Printed("made Sound_findedItem(Clone)"));
		Run("wait 0.5");
		// Half a second later the item is growing and fading; 1.1 s after the tap, both it and its
		// icon are gone.
		Assert.True(Find("Item_1").transform.localScale.x > 1f);
		Assert.True(Find("Item_1").GetComponent<Image>().color.a < 1f);
		Run("wait 0.6");
		Assert.Null(Find("Item_1"));
		Assert.Null(Find("Icon_1"));
		Assert.Equal(1, Printed("made Sound_Show_Icon(Clone)"));
		Run("tap Room");
		Assert.Equal("6", Text("Taps"));
	}

	[Fact]
	public void With_no_taps_left_nothing_counts () {
		Start(2);
		// The tap counter is static, so the test empties it directly.
		Left_to_reload.Cur_Count_Click = 0;
		Run("tap Item_1", "tap Room");
		Assert.Equal(0, Check_Levels.Finded_Items);
		Assert.Equal(0, Printed("made Sound_NO_find(Clone)"));
	}

	[Fact]
	public void A_finished_level_saves_the_next_and_loads_it_after_its_sound () {
		Start(2);
		Run(FindAllItems);
		Assert.Equal(2, PlayerPrefs.GetInt("CurLevel"));
		Assert.False(Music.music);
		// At 1.5 s the 2 s finish sound is still playing, so scene 2 stays.
		Run("wait 1.5");
		Assert.NotNull(Find("Fin_Level(Clone)"));
		Assert.Equal(2, Application.loadedLevel);
		Run("wait 1.2");
		// By 2.7 s the sound and the fade-out are over and the next level's scene is loaded.
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void Level_10_done_wraps_to_level_1_and_the_menu () {
		Start(1);
		PlayerPrefs.SetInt("CurLevel", 10);
		// Saved level 10 plays in scene 11; finishing it wraps the saved level to 1 and returns to
		// the menu.
		Load(11);
		Run(FindAllItems);
		Run("wait 2.7");
		Assert.Equal(1, PlayerPrefs.GetInt("CurLevel"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Out_of_taps_plays_the_fail_sound_and_reloads_the_level () {
		Start(2);
		// Eight misses use up the eight taps.
		for(int tap = 0; tap < 8; tap++) Run("tap Room");
		Assert.Equal(1, Printed("made NO_findedItem(Clone)"));
		Assert.False(Music.music);
		Run("wait 1.5");
		Assert.Equal(1, Printed("scene 2"));
		Run("wait 1.2");
		// A second "scene 2" line shows the level was reloaded once the fail sound and the fade
		// had ended.
		Assert.Equal(2, Printed("scene 2"));
	}

	[Fact]
	public void Five_items_found_misses_cost_nothing_and_no_taps_do_not_fail () {
		Start(2);
		// Six items are now needed, so finding all five does not end the level.
		Run("set Check_Levels Count_Item 6");
		Run(FindAllItems);
		Run("tap Room");
		// 8 taps minus 5 finds leaves 3, and the miss on Room after that costs nothing.
		Assert.Equal("3", Text("Taps"));
		Left_to_reload.Cur_Count_Click = 0;
		Run("wait 0.1");
		Assert.Equal(0, Printed("made NO_findedItem(Clone)"));
	}

	[Fact]
	public void A_run_over_saves_a_best_score_with_its_banner_else_plays_the_death_sound () {
		Start(2);
		// 0.6 s from Start plus 1.6 s gives a score of (int)2.2 = 2, which beats the best of 0.
		Run("wait 1.6", "hit Player Red", "wait 0.1");
		Assert.Null(Find("Player"));
		Assert.Equal(1, Printed("made FX_Player_fin(Clone)"));
		Assert.Equal(2, PlayerPrefs.GetInt("BestScore"));
		Assert.Equal("2", Text("NewBestScore(Clone)"));
		Assert.Equal(1, Printed("made Sound_NBS(Clone)"));
		Run("wait 4");
		Assert.Equal(2, Application.loadedLevel);
		Load(2);
		// The hit comes right after loading: 0.6 s scores 0, no better than the best of 2, so the
		// death sound plays and no banner appears.
		Run("hit Player Red");
		Assert.Equal(1, Printed("made Sound_Player_fin(Clone)"));
		Assert.Null(Find("NewBestScore(Clone)"));
		Assert.Equal(2, PlayerPrefs.GetInt("BestScore"));
		// After the run ends, a tap returns to the menu.
		Run("tap Room", "wait 0.6");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Only_a_Red_Green_or_Blue_object_ends_the_run_and_the_timer_returns_to_the_menu () {
		Start(2);
		// Room is Untagged, so this hit changes nothing.
		Run("hit Player Room");
		Assert.NotNull(Find("Player"));
		Find("Room").tag = "Blue";
		// 3 s after the hit scene 2 still shows; 0.6 s later the fade-out has ended in the menu.
		Run("hit Player Room", "wait 3");
		Assert.Equal(2, Application.loadedLevel);
		Run("wait 0.6");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Score_counts_while_the_player_lives_and_the_best_is_kept () {
		Start(1);
		PlayerPrefs.SetInt("BestScore", 7);
		Load(2);
		Run("wait 1.5");
		// 0.6 + 1.5 = 2.1 s gives a score of 2, below the saved best of 7.
		Assert.Equal("2", Text("Score"));
		Assert.Equal(7, ScoreUpdate.BestScore);
		Run("hit Player Red", "wait 2");
		// The score stops counting once the player is gone, and a score below 7 is not saved.
		Assert.Equal("2", Text("Score"));
		Assert.Equal(7, PlayerPrefs.GetInt("BestScore"));
	}

	[Fact]
	public void Player_FX_follows_the_player_and_goes_with_it () {
		Start(2);
		// The player is moved by hand; one short wait is enough for FX to take its height.
		Find("Player").transform.position = new Vector3(1f, 2f, 0f);
		Run("wait 0.1");
		Assert.Equal(2f, Find("FX").transform.position.y);
		Run("hit Player Red", "wait 0.1");
		Assert.Null(Find("FX"));
	}

	[Fact]
	public void Background_scrolls_while_the_player_lives_and_wraps_ahead () {
		Start(2);
		Run("wait 2.6");
		Assert.True(Find("Background_1").transform.position.x > 10f);
		// In 3.2 s at speed 5 each background moves 16 units left: Background_2 goes from 15 to
		// below 0, and Background_1 has passed the left edge and been moved ahead, to x above 10.
		Assert.True(Find("Background_2").transform.position.x < 0f);
		Run("hit Player Red");
		float x = Find("Background_2").transform.position.x;
		Run("wait 1");
		// Once the player is gone, the background stays where it was.
		Assert.Equal(x, Find("Background_2").transform.position.x);
	}

	[Fact]
	public void Primitive_spins_at_spawn_and_bursts_when_told () {
		Start(2);
		float torque = Find("Red").GetComponent<Rigidbody2D>().torque;
		// The spin is set at random on spawn; the test accepts any value from -100 to 99.
		Assert.InRange(torque, -100f, 99f);
		// Setting the destroy field makes Red burst on the next frame, cloning its FX and its
		// sound.
		Run("set Red destroy true", "wait 0.1");
		Assert.Null(Find("Red"));
		Assert.Equal(1, Printed("made FX_Fin(Clone)"));
		Assert.Equal(1, Printed("made Sound_Box_fin(Clone)"));
	}

	[Fact]
	public void UI_helpers_play_the_animation_once_and_copy_the_alpha_threshold () {
		Start(1);
		Animation title = Find("Title").GetComponent<Animation>();
		Run("tap Title");
		Assert.True(title.IsPlaying("Title"));
		// Once the 1 s clip has ended, a second tap does not start it again.
		Run("wait 1.1", "tap Title");
		Assert.False(title.IsPlaying("Title"));
		Run("tap Button");
		Assert.Equal(0.5f, Find("Button").GetComponent<Image>().eventAlphaThreshold);
		Load(2);
		// The game level's items get the same 0.5 threshold.
		Assert.Equal(0.5f, Find("Item_1").GetComponent<Image>().eventAlphaThreshold);
	}
}
