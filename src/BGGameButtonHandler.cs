/// <summary>
/// Runs the in-level pause overlay. Awake finds the HUD and overlay objects by name and hides the
/// overlay; button ids from UI events then switch between the playing and paused views. Pausing
/// sets Time.timeScale to 0, and both the play and menu buttons restore it to 1. The menu button
/// also saves the current scene in PlayerPrefs under "continue" for the main menu's play button.
/// The sound button flips the music volume and tints its icon red when muted, white otherwise.
/// </summary>
public class BGGameButtonHandler : UnityEngine.MonoBehaviour
{
	private const string str_bg_menu = "bg_menu";
	private const string str_pause = "bt_pause";
	private const string str_play = "bt_play";
	private const string str_menu = "bt_menu";
	private const string str_sound = "bt_sound";
	private const string str_deaths = "lb_game_deaths";
	private const string str_level = "lb_game_level";
	
	private const int bt_pause_id = 200;
	private const int bt_play_id = 201;
	private const int bt_menu_id = 203;
	private const int bt_sound_id = 206;

	private UnityEngine.GameObject go_bg_menu;
	private UnityEngine.GameObject go_pause;
	private UnityEngine.GameObject go_play;
	private UnityEngine.GameObject go_menu;
	private UnityEngine.GameObject go_sound;
	private UnityEngine.GameObject go_deaths;
	private UnityEngine.GameObject go_level;

	private UnityEngine.UI.Button bt_pause;
	private UnityEngine.UI.Image go_bt_sound;
	private bool sound_disabled;
	private bool paused;
	
	private int score;

	private string pref_score = "score";
	private string pref_cont = "continue";

	void Awake()
	{
		// GameObject.Find returns only active objects, so every named object must be active at
		// load; they are found here before being hidden. A name with no match leaves null, and the
		// calls that use it then throw.
		go_bg_menu = UnityEngine.GameObject.Find(str_bg_menu);

		go_pause = UnityEngine.GameObject.Find (str_pause);
		go_play = UnityEngine.GameObject.Find (str_play);
		go_menu = UnityEngine.GameObject.Find (str_menu);
		go_sound = UnityEngine.GameObject.Find (str_sound);
		go_deaths = UnityEngine.GameObject.Find (str_deaths);
		go_level = UnityEngine.GameObject.Find (str_level);
		
		go_bt_sound = go_sound.GetComponent<UnityEngine.UI.Image> ();
		
		// The overlay starts hidden, and the pause button, deaths label and level label stay
		// visible as the HUD.
		go_bg_menu.SetActive(false);
		go_play.SetActive (false);
		go_sound.SetActive (false);
		go_menu.SetActive (false);
		
	}
	// Use this for initialization
	private void Start ()
	{
		paused = false;
		
		if(BGMusicHandler.Instance != null)
		{
			sound_disabled = BGMusicHandler.Instance.IsMusicDisabled();

			if(sound_disabled){
				go_bt_sound.color = HexToColor("e74c3c");
				BGMusicHandler.Instance.MusicDisable();
			}else{
				go_bt_sound.color = HexToColor("FFFFFFFF");
				BGMusicHandler.Instance.MusicEnable();
			}
		}
	}
	
	public void OnButtonClick (int bt_id)
	{
		switch (bt_id) 
		{
		case bt_pause_id:
			// timeScale 0 halts physics and scaled-time movement, but UI buttons still respond, so
			// play can resume the game.
			UnityEngine.Time.timeScale = 0;
		
			go_pause.SetActive(false);
			go_deaths.SetActive(false);
			go_level.SetActive(false);

			go_bg_menu.SetActive(true);
			go_play.SetActive(true);
			go_sound.SetActive(true);
			go_menu.SetActive(true);

			break;

		case bt_play_id:
			
			UnityEngine.Time.timeScale = 1;
		
			go_pause.SetActive(true);
			go_deaths.SetActive(true);
			go_level.SetActive(true);

			go_bg_menu.SetActive(false);
			go_play.SetActive(false);
			go_sound.SetActive(false);
			go_menu.SetActive(false);
			break;

		case bt_menu_id:
			// timeScale carries over across scene loads, so it is reset first; otherwise the menu
			// would open frozen.
			UnityEngine.Time.timeScale = 1;
			if(BGAd.Instance != null)
			{
				BGAd.Instance.BannerHide();
			}
			if(BGMusicHandler.Instance != null)
			{
				BGMusicHandler.Instance.PlayMusicMenu();
			}
			// The saved scene index is where the main menu's play button resumes.
			UnityEngine.PlayerPrefs.SetInt(pref_cont, UnityEngine.Application.loadedLevel);
			UnityEngine.Application.LoadLevel(1);
			break;

		case bt_sound_id:
			if(BGMusicHandler.Instance != null)
			{
				sound_disabled = BGMusicHandler.Instance.IsMusicDisabled();
				// The toggle works like the main menu's: audible music is muted and tinted red,
				// while muted music is restored to volume 0.7 and white.
				UnityEngine.Debug.Log ("music disabled: " + sound_disabled);
				
				if(!sound_disabled){
					go_bt_sound.color = HexToColor("e74c3c");
					BGMusicHandler.Instance.MusicDisable();			
				}else{
					go_bt_sound.color = HexToColor("FFFFFFFF");
					BGMusicHandler.Instance.MusicEnable();			
				}
			}
			break;

		default:
			break;
		}
	}

	/// <summary>
	/// Reads the first six hex digits as RGB with alpha 255, so "e74c3c" gives (231, 76, 60).
	/// </summary>
	UnityEngine.Color HexToColor(string hex)
	{
		byte r = byte.Parse(hex.Substring(0,2), System.Globalization.NumberStyles.HexNumber);
		byte g = byte.Parse(hex.Substring(2,2), System.Globalization.NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(4,2), System.Globalization.NumberStyles.HexNumber);
		return new UnityEngine.Color32(r,g,b, 255);
	}
}
