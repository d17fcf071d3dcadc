/*
 * Runs the game as a console program: Build lays out each scene from the game's scripts with
 * preset field values, and Run turns each text command into engine input and frames. Main and the
 * tests both go through Start, which must set Engine.build before Engine.Load, because Load calls
 * it for scene 0 and for every later load. Objects made with Place are in the scene and get Awake
 * once Build returns. Objects made only with Prefab stay outside it, as templates the scripts
 * clone with Instantiate. Taps reach scripts through the collider raycast or through the clicks
 * table, which Build clears and refills for each scene.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part for the game. It holds the scene layouts, made of the game's scripts with the
/// values the inspector would give them, loads scene 0 and plays the commands on standard input.
/// </summary>
public static class Play {

	// The UI clicks that a Button would send to a script.
	static Dictionary<GameObject, Action> clicks = new Dictionary<GameObject, Action>();

	public static void Main () {
		Start();
		string line;
		// Quit is checked before each read, so once a command leads to Application.Quit no further
		// line runs; the loop also ends when input runs out.
		while(!Engine.quit && (line = Console.ReadLine()) != null){
			Run(line);
		}
	}

	public static void Start () {
		Engine.build = Build;
		Engine.Load(0);
	}

	public static void Run (string line) {
		// The first word picks the command and rest is everything after it, so "wait 0.6" gives
		// rest "0.6".
		string[] word = line.Split(' ');
		string rest = line.Substring(word[0].Length).Trim();
		GameObject go = null;
		if(word[0] == "tap" || word[0] == "hit" || word[0] == "set"){
			// A tap takes the whole rest as the name, so names with spaces such as More Games
			// work; hit takes one word for each of its two objects; set takes all words but the
			// last two, so "set Check_Levels Count_Item 6" gives Check_Levels, field Count_Item
			// and value 6.
			string name = word[0] == "tap" ? rest : word[0] == "hit" ? word[1] : string.Join(" ", word, 1, word.Length - 3);
			go = GameObject.Find(name);
			// An unknown name prints "no" with the name and runs no frame.
			if(go == null){
				Console.WriteLine("no " + name);
				return;
			}
		}
		switch(word[0]){
		case "tap":
			Engine.Tap(go.transform.position);
			// The Button click runs before the frame, so the script's click handler acts before
			// any Update sees the same tap through Input.
			if(clicks.TryGetValue(go, out Action click)){
				click();
			}
			Engine.Frame();
			break;
		case "back":
			Engine.Key(KeyCode.Escape);
			Engine.Frame();
			break;
		case "wait":
			// Steps the game in fixed 0.02 s frames until the time is used up, so wait 0.6 runs
			// about 30 frames; the count does not depend on timeScale, so a paused game still gets
			// frames, with a deltaTime of zero.
			for(float time = float.Parse(rest, CultureInfo.InvariantCulture); time > 0f; time -= Time.fixedDeltaTime){
				Engine.Frame();
			}
			break;
		case "hit":
			foreach(Component c in go.GetComponents<Component>()){
				// Every component with OnCollisionEnter2D gets the collision and Engine.Call skips
				// the rest; the other object is null when word[2] names nothing in the scene.
				Engine.Call(c, "OnCollisionEnter2D", new Collision2D { gameObject = GameObject.Find(word[2]) });
			}
			Engine.Frame();
			break;
		case "set":
			foreach(Component c in go.GetComponents<Component>()){
				// Each component with a public field of that name takes the value, converted to
				// the field's type with invariant culture, so "true" becomes a bool and "6" an
				// int; no frame runs after it.
				FieldInfo field = c.GetType().GetField(word[word.Length - 2]);
				field?.SetValue(c, Convert.ChangeType(word[word.Length - 1], field.FieldType, CultureInfo.InvariantCulture));
			}
			break;
		case "look":
			// Prints each object's position, plus its text, audio state or image alpha where it
			// has them, then the saved settings file.
			Console.WriteLine("scene " + Application.loadedLevel + ", timeScale " + Time.timeScale);
			foreach(GameObject g in Engine.scene){
				Vector3 p = g.transform.position;
				string s = g.name + " at " + p.x + " " + p.y + " " + p.z;
				if(g.GetComponent<TextMesh>() != null) s += ", text " + g.GetComponent<TextMesh>().text;
				if(g.GetComponent<AudioSource>() != null) s += ", volume " + g.GetComponent<AudioSource>().volume + (g.GetComponent<AudioSource>().isPlaying ? " playing" : " paused");
				if(g.GetComponent<Image>() != null) s += ", alpha " + g.GetComponent<Image>().color.a;
				Console.WriteLine(s);
			}
			if(File.Exists(PlayerPrefs.path)) Console.Write(File.ReadAllText(PlayerPrefs.path));
			break;
		}
	}

	/// <summary>
	/// The object is outside the scene and gets no Awake or frames until it is added or cloned.
	/// </summary>
	static GameObject Prefab (string name, float x, float y, params Component[] list) {
		GameObject go = new GameObject(name).Add(list);
		go.transform.position = new Vector3(x, y, 0f);
		return go;
	}

	// A prefab put in the scene as one of its objects.
	static GameObject Place (string name, float x, float y, params Component[] list) {
		GameObject go = Prefab(name, x, y, list);
		// Children parented before this call join the scene too; Awake waits until Engine.Load has
		// run all of Build.
		Engine.Add(go);
		return go;
	}

	/// <summary>
	/// The last action set for an object replaces any earlier one; the tap command calls it
	/// directly.
	/// </summary>
	static GameObject Click (GameObject go, Action click) {
		clicks[go] = click;
		return go;
	}

	// A sound effect or FX prefab, removed once its clip has played.
	static GameObject Effect (string name, float length) {
		// Sound_Volume reads Sound.sound when the clone wakes, and the timer counts scaled time,
		// so a clone made during a pause stays until time runs again.
		return Prefab(name, 0f, 0f, new AudioSource(), new Sound_Volume(), new Destroy_after_time { time = length });
	}

	static GameObject FX (string name) {
		return Prefab(name, 0f, 0f, new Destroy_after_time { time = 1f });
	}

	static GameObject Song (string name) {
		return Prefab(name, 0f, 0f, new AudioSource(), new Music_Volume());
	}

	static GameObject Stop_music () {
		return Prefab("Stop_music", 0f, 0f, new Destroy_Stop_music());
	}

	static GameObject Play_after_pause () {
		// The collider lets the raycast find the resume marker when it is tapped.
		return Prefab("Play_after_pause", 0f, 0f, new Collider2D(), new Destroy_Play_after_pause());
	}

	static void Build (int level) {
		// The previous scene's objects are gone, so their click actions are dropped before new
		// ones are added.
		clicks.Clear();
		// Every scene starts with this opaque overlay, whose Fading flag the scripts check before
		// taking a tap.
		Place("SceneFadeInOut", 0f, 0f, new Image(), new SceneFadeInOut { fadeSpeed = 2f });
		if(level == 0){
			Place("Main Camera", 0f, 0f);
			Place("Splash", 0f, 0f, new Animation { clip = "Logo", length = 2f }, new AutoFade_ForUse { Load_Level = 1, Anim = "Logo", Wait_Time = true, time = 4f });
		}else if(level == 1){
			GameObject camera = Place("Main Camera", 0f, 0f);
			GameObject song = Place("Menu music", 0f, 0f, new AudioSource(), new Music_Volume());
			Place("Level_1", 0f, 0f, new Collider2D(), new Menu_Select_Level());
			// A default Collider2D is a 1 by 1 box, so a tap must land within half a unit of these
			// positions to hit them.
			Place("Music", -6f, -4f, new Collider2D(), new Music { isMenu = true, Stop_music = Stop_music() });
			Place("Sound", -4f, -4f, new Collider2D(), new Sound { Stop_sound = Prefab("Stop_sound", 0f, 0f, new Destroy_Stop_sound()) });
			// The info panel's 4 by 4 collider makes most of its area tappable.
			Place("Info", -6f, 4f, new Collider2D(), new Info { camera = camera, Info_after_Info = Prefab("Info_after_Info", 0f, 0f, new Collider2D { size = new Vector2(4f, 4f) }, new Destroy_Info_after_info()) });
			Place("More Games", 6f, -4f, new Collider2D(), new More_Games());
			Place("Pause", 6f, 4f, new Collider2D(), new Pause { isMenu = true, camera = camera, Music = new GameObject[] { song }, Play_after_pause = Play_after_pause() });
			// The rating prompt is a template with two answer children; Instantiate clones them
			// with it at the same offsets and they keep their names, so the clones are found as
			// Back_yes and Back_no.
			GameObject prompt = Prefab("Please_Rate", 0f, 0f, new Please_Rate());
			Prefab("Back_yes", -2f, 0f, new Collider2D()).transform.parent = prompt.transform;
			Prefab("Back_no", 2f, 0f, new Collider2D()).transform.parent = prompt.transform;
			Place("Exit", 0f, 0f, new Exit_to_menu { isMenu = true, camera = camera, Please_Rate_ = prompt });
			Play_Animation title = new Play_Animation();
			// Title's animation waits for a tap, which the click table sends to Play_Anim.
			Click(Place("Title", 0f, 6f, new Animation { clip = "Title", length = 1f, playAutomatically = false }, title), title.Play_Anim);
			Check_alpha button = new Check_alpha { eventAlphaThreshold = 0.5f };
			Click(Place("Button", 0f, -6f, new Image(), button), button.Check_Alpha);
		}else{
			// Every scene number from 2 up gets this same game layout; Player carries the
			// templates for its burst and its end sound.
			GameObject player = Place("Player", -4f, 0f, new Move_Player { FX_Player_fin = FX("FX_Player_fin"), Sound_Player_fin = Effect("Sound_Player_fin", 1f) });
			Place("FX", -4f, 0f, new FX_Player { player = player });
			Place("Score", 0f, 5f, new TextMesh(), new ScoreUpdate { player = player });
			Place("Music", -6f, -4f, new Collider2D(), new Music { Stop_music = Stop_music() });
			GameObject camera = Place("Main Camera", 0f, 0f, new CameraController { player = player, Sound_Dungeon = Song("Dungeon"), Sound_Desert = Song("Desert"), Sound_Hell = Song("Hell"),
				NewBestScore = Prefab("NewBestScore", 0f, 0f, new TextMesh(), new NewBestScore()), Sound_NBS = Effect("Sound_NBS", 2f), timeReturn_toMenu = 3f });
			Place("Background_1", 0f, 0f, new Move_Background { speed_BackGround = -5f });
			Place("Background_2", 15f, 0f, new Move_Background { speed_BackGround = -5f });
			// The tag is set before Awake, which Engine.Load runs only after Build returns.
			Place("Red", 5f, 0f, new Rigidbody2D(), new Destroy_Primitive { FX_Fin = FX("FX_Fin"), Sound_Box_fin = Effect("Sound_Box_fin", 1f) }).tag = "Red";
			// Count_Item matches the five items placed below.
			Place("Check_Levels", 0f, 0f, new Check_Levels { Count_Item = 5, Sound_Fin_Level = Effect("Fin_Level", 2f) });
			Place("Taps", 6f, 5f, new TextMesh(), new Left_to_reload { Count_Click = 8, Sound_NO_findedItem = Effect("NO_findedItem", 2f) });
			NO_Find_Item room = new NO_Find_Item { Sound_NO_find = Effect("Sound_NO_find", 1f) };
			Click(Place("Room", 0f, -8f, room), room.NO_Find);
			for(int i = 1; i <= 5; i++){
				Find_Item item = new Find_Item { eventAlphaThreshold = 0.5f, Sound_findedItem = Effect("Sound_findedItem", 1f) };
				// For i = 1 to 5 the items sit at x = -4, -2, 0, 2 and 4, each with its icon 4
				// units below, and each tap reaches its own Find_Item's click.
				GameObject found = Click(Place("Item_" + i, 2f * i - 6f, -2f, new Image(), item), item.Find);
				Place("Icon_" + i, 2f * i - 6f, -6f, new Check_For_Find { Item = found, Sound_Show_Icon = Effect("Sound_Show_Icon", 1f) });
			}
			Place("Pause", 6f, 4f, new Collider2D(), new Pause { camera = camera, Play_after_pause = Play_after_pause() });
			Place("Exit", 0f, 0f, new Exit_to_menu { Load_Level = 1 });
		}
	}
}
