// The example host: plays Unity's part. It builds each scene's objects and turns typed commands
// into frames, taps, button presses and collisions, with a status line after each command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Scenes are numbered 0 to 73; Start hands this count to the engine as Application.levelCount.
	/// </summary>
	public const int SceneCount = 74;
	/// <summary>
	/// Width over height for every scene's camera. Main may set it from its first argument, and it
	/// keeps its value across Start calls.
	/// </summary>
	public static float aspect = 16f / 9;
	/// <summary>
	/// Set by the latest Build and read by Status; soundButton exists only on the menu, finish and
	/// level scenes.
	/// </summary>
	static Camera camera;
	static Image soundButton;
	static List<Text> texts = new List<Text>();

	/// <summary>
	/// Takes an optional aspect such as 4/3 or 1.5, builds scene 0, then runs one command per input
	/// line until input ends. Blank lines are skipped because Execute needs a first word.
	/// </summary>
	public static void Main(string[] args)
	{
		if (args.Length > 0) {
			string[] sides = args[0].Split('/');
			// Two parts give a ratio, so 4/3 gives 1.333; otherwise the whole argument must be one
			// number, or float.Parse throws.
			aspect = sides.Length == 2 ? Number(sides[0]) / Number(sides[1]) : Number(args[0]);
		}
		Start();
		for (string line; (line = Console.ReadLine()) != null;) {
			if (line.Trim().Length > 0) {
				Console.WriteLine(Execute(line));
			}
		}
	}

	public static void Start()
	{
		Engine.Start(Build, SceneCount);
	}

	// Scenes: 0 logo and services, 1 menu, 2 about, 3 to 72 the levels, 73 the finish screen.
	public static void Build(int scene)
	{
		// The engine has already destroyed the previous scene, so the references are cleared;
		// Status would otherwise read labels of an unloaded scene.
		texts.Clear();
		soundButton = null;
		GameObject cameraObject = new GameObject("Camera");
		camera = cameraObject.AddComponent<Camera>();
		camera.aspect = aspect;
		cameraObject.AddComponent<BGCamera>();
		if (scene == 0) {
			new GameObject("Logo").AddComponent<BGLogoAnimationPlayer>().animationTimeLength = 2;
			BGMusicHandler music = new GameObject("BGMusicHandler").AddComponent<BGMusicHandler>();
			music.audioClipMenu = new AudioClip("menu");
			music.audioClipGame = new AudioClip("game");
			new GameObject("AudioMusicScript").AddComponent<AudioMusicScript>().audioMusicClip = new AudioClip("theme");
			new GameObject("BGAd").AddComponent<BGAd>();
			new GameObject("BGInAppPurchase").AddComponent<BGInAppPurchase>();
			new GameObject("BGPlayServices").AddComponent<BGPlayServices>();
			new GameObject("BGUnityAds").AddComponent<BGUnityAds>();
			new GameObject("BGUnityAnalytics").AddComponent<BGUnityAnalytics>();
			new GameObject("BGNotifier").AddComponent<BGNotifier>();
			new GameObject("BGShare").AddComponent<BGShare>();
		} else if (scene == 1 || scene == 73) {
			// The chained assignment hands the sound button to the handler and keeps it for
			// Status.
			BGButtonHandler handler = new GameObject("Canvas").AddComponent<BGButtonHandler>();
			handler.go_bt_sound = soundButton = new GameObject("bt_sound").AddComponent<Image>();
			if (scene == 73) {
				AddText("Score").gameObject.AddComponent<BGFinishScore>();
				AddText("HighScore").gameObject.AddComponent<BGFinishHighScore>();
			}
		} else if (scene == 2) {
			new GameObject("Canvas").AddComponent<BGBackButton>();
		} else {
			// Every other number, the levels 3 to 72 included, builds a level.
			BuildLevel(scene);
		}
	}

	static void BuildLevel(int scene)
	{
		GameObject box = new GameObject("Box");
		// The box at (0, 1) rests on the ground, whose 1000 by 1 collider reaches past the wall at
		// x 10 and the finish at x 30.
		box.transform.position = new Vector3(0, 1, 0);
		box.AddComponent<BoxBehaviourScript>();
		box.AddComponent<Rigidbody2D>();
		box.AddComponent<SpriteRenderer>();
		box.AddComponent<AudioSource>().clip = new AudioClip("jump");
		box.AddComponent<BoxCollider2D>();
		GameObject ground = new GameObject("Ground");
		ground.layer = LayerMask.NameToLayer("Ground");
		ground.AddComponent<BoxCollider2D>().size = new Vector2(1000, 1);
		GameObject wall = new GameObject("Wall");
		wall.tag = "Wall";
		wall.transform.position = new Vector3(10, 1, 0);
		wall.AddComponent<BoxCollider2D>();
		// Scene modulo 3 picks the wall's script: 3, 6, 9 get WallBehaviourScript, 4, 7
		// Wall2BehaviourScript, 5, 8 Wall3BehaviourScript.
		if (scene % 3 == 0) {
			wall.AddComponent<WallBehaviourScript>();
		} else if (scene % 3 == 1) {
			wall.AddComponent<Wall2BehaviourScript>();
		} else {
			wall.AddComponent<Wall3BehaviourScript>();
		}
		GameObject finish = new GameObject("Finish");
		finish.tag = "Finish";
		finish.transform.position = new Vector3(30, 1, 0);
		finish.AddComponent<BoxCollider2D>();
		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<BGGameButtonHandler>();
		canvas.AddComponent<AchievementScript>();
		// The tests look up bt_pause, bt_play and bg_menu by name to see which are active.
		foreach (string name in new[] { "bg_menu", "bt_pause", "bt_play", "bt_menu" }) {
			new GameObject(name).AddComponent<Image>();
		}
		soundButton = new GameObject("bt_sound").AddComponent<Image>();
		AddText("lb_game_deaths").gameObject.AddComponent<BGDeaths>();
		AddText("lb_game_level").gameObject.AddComponent<BGLevels>();
	}

	static Text AddText(string name)
	{
		// Status prints labels in this creation order until the next Build clears the list.
		Text text = new GameObject(name).AddComponent<Text>();
		texts.Add(text);
		return text;
	}

	public static string Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Names are looked up among active objects only; a missing one leaves null, so the guarded
		// case does not match.
		GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		GameObject other = words.Length > 2 ? GameObject.Find(words[2]) : null;
		KeyCode key = KeyCode.Escape;
		switch (words[0]) {
			// A non-number stays a string here and falls to default. Run plays Round(seconds × 60)
			// frames, so 2.1 gives 126, with no extra frame after.
			case "wait" when words.Length > 1 && Argument(words[1]) is not string:
				Engine.Run(Number(words[1]));
				return Status();
			case "send" when target != null && words.Length > 2:
				// Argument types the value, so OnButtonClick 101 gets the int 101; with no fourth
				// word null is passed.
				target.SendMessage(words[2], words.Length > 3 ? Argument(words[3]) : null);
				break;
			case "hit" when target != null && other != null:
				target.SendMessage("OnCollisionEnter2D", new Collision2D(other));
				break;
			case "key" when words.Length > 1 && Enum.TryParse(words[1], out key):
				// Only queued; the frame below makes it the key-down Input.GetKeyDown sees for
				// that one frame.
				Engine.PressKey(key);
				break;
			case "pause":
			case "resume":
				Engine.Broadcast("OnApplicationPause", words[0] == "pause");
				break;
			default:
				// Unknown commands and failed guards end here without advancing time.
				return "cannot do: " + line;
		}
		// One 1/60 s frame lets destroys, loads and keys the command triggered take effect before
		// the status is read.
		Engine.Frame(1f / 60);
		return Status();
	}

	public static string Status()
	{
		// For example scene 3 | camera 6 | lb_game_deaths: 0 | lb_game_level: 1/70, with the sound
		// button last when there is one.
		string status = "scene " + Application.loadedLevel + " | camera " + camera.orthographicSize.ToString(CultureInfo.InvariantCulture);
		foreach (Text text in texts.Where(t => t.gameObject.activeSelf)) {
			status += " | " + text.gameObject.name + ": " + text.text;
		}
		return soundButton == null ? status : status + " | bt_sound: " + soundButton.color;
	}

	static object Argument(string word)
	{
		// An integer wins, so 101 stays an int and 0.5 becomes a float; other words, 0,5 included,
		// come back as the word.
		if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out int whole)) {
			return whole;
		}
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number) ? number : word;
	}

	static float Number(string word)
	{
		// Throws FormatException on a non-number, so wait checks with Argument first.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}
