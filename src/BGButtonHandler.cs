/// <summary>
/// Handles main-menu buttons through integer ids passed from UI events. The buttons cover play or
/// resume, about, restart, the Play Games views, the sound toggle, the no-ads purchase and sharing.
/// Progress is kept in PlayerPrefs under "continue", "score" and "chance", so the in-level menu
/// button saves the current scene and play reads it back. The sound icon's tint follows the music
/// handler's volume state: red when muted, white when audible. A banner is requested only while the
/// purchase singleton reports no-ads as not bought.
/// </summary>
public class BGButtonHandler : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// These values must match the integers wired into the buttons' click events; 203 is also the
	/// in-game handler's menu id.
	/// </summary>
	private const int bt_play = 101;
	private const int bt_about = 102;
	private const int bt_restart = 103;
	private const int bt_leaderboard = 104;
	private const int bt_achievement = 105;
	private const int bt_sound = 106;
	private const int bt_noads = 107;
	private const int bt_share = 108;
	private const int bt_menu = 203;
	
	private bool sound_disabled;

	private int score;
	
	public UnityEngine.UI.Image go_bt_sound;

	private string pref_score = "score";
	private string pref_cont = "continue";
	private string pref_chance = "chance";

	

	private void Start()
	{
		if(BGMusicHandler.Instance != null)
		{
			BGMusicHandler.Instance.PlayMusicMenu();
			sound_disabled = BGMusicHandler.Instance.IsMusicDisabled();
			if(sound_disabled){
				// Red marks muted music, and the Disable/Enable call that follows re-applies the
				// volume state just read.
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
			case bt_play:
				BGMusicHandler.Instance.PlayMusicGame();
				if(BGInAppPurchase.Instance != null && !BGInAppPurchase.Instance.isNoadsBought() && BGAd.Instance != null)
				{
					BGAd.Instance.CreateBanner();
				}

				// The default is 2 when nothing is saved. Any value below 3, or equal to 73,
				// starts a fresh run at scene 3 with score and chance reset. For example, a
				// missing value gives 2, which loads scene 3, while a saved 10 resumes at scene 10
				// and keeps the score.
				int continue_id = UnityEngine.PlayerPrefs.GetInt(pref_cont, 2);

				if(continue_id < 3 || continue_id == 73){
					continue_id = 3;
					UnityEngine.PlayerPrefs.SetInt(pref_score, 0);
					UnityEngine.PlayerPrefs.SetInt(pref_chance, 0);
				}
				UnityEngine.Application.LoadLevel (continue_id);
				break;
			
			case bt_about:
				UnityEngine.Application.LoadLevel (2);
				break;

			case bt_restart:
				if(BGMusicHandler.Instance != null)
				{
					BGMusicHandler.Instance.PlayMusicGame();
				}
				if(BGInAppPurchase.Instance != null && !BGInAppPurchase.Instance.isNoadsBought() && BGAd.Instance != null)
				{
					BGAd.Instance.CreateBanner();
				}
				// Restart always clears score and chance and loads scene 3. It ignores the saved
				// continue scene and leaves that value unchanged.
				UnityEngine.PlayerPrefs.SetInt(pref_score, 0);
				UnityEngine.PlayerPrefs.SetInt(pref_chance, 0);
				UnityEngine.Application.LoadLevel (3);
				break;

			case bt_leaderboard:
				// ShowLeaderBoard acts only when canSubmit is true, and only the connection
				// callback sets it. If sign-in has not succeeded yet, this press starts a
				// connection and the view does not open.
				if(BGPlayServices.Instance.CanSubmit()){
					BGPlayServices.Instance.ShowLeaderBoard();
				}else{
					BGPlayServices.Instance.Connect();
					BGPlayServices.Instance.ShowLeaderBoard();					
				}				
				break;
			
			case bt_achievement:
				if(BGPlayServices.Instance.CanSubmit()){
					BGPlayServices.Instance.ShowAchievements();
				}else{
					BGPlayServices.Instance.Connect();
					BGPlayServices.Instance.ShowAchievements();					
				}

				break;

			case bt_sound:
				if(BGMusicHandler.Instance != null)
				{
					// This toggles the current state: audible music is muted and tinted red, while
					// muted music goes back to volume 0.7 and white.
					sound_disabled = BGMusicHandler.Instance.IsMusicDisabled();

					if(!sound_disabled){
						go_bt_sound.color = HexToColor("e74c3c");
						BGMusicHandler.Instance.MusicDisable();			
					}else{
						go_bt_sound.color = HexToColor("FFFFFFFF");
						BGMusicHandler.Instance.MusicEnable();			
					}
				}
				break;

			case bt_noads:
				// This id is the same string as BGInAppPurchase.PRODUCT_ID_NO_ADS, and the request
				// is ignored until the store has returned product details.
				BGInAppPurchase.Instance.PurchaseProduct("kz.obvitra.games.tomatos.noads");
				break;

			case bt_share:		
				// The shared text reports the static death count as the number of attempts.
				BGShare.Instance.ShareIntent("I completed all levels with " + BoxBehaviourScript.deaths + " attempts.");
				break;


			case bt_menu:
				if(BGAd.Instance != null)
				{
					BGAd.Instance.BannerHide();
				}
				if(BGMusicHandler.Instance != null)
				{
					BGMusicHandler.Instance.PlayMusicMenu();
				}
				// The current scene index is saved as the resume point before loading scene 1, and
				// the play case reads it back.
				UnityEngine.PlayerPrefs.SetInt(pref_cont, UnityEngine.Application.loadedLevel);
				UnityEngine.Application.LoadLevel (1);
				break;

			default:
				break;
		}
	}


	public void OnButtonDown (int  bt_id)
	{
		// This only logs the id; no game state changes.
		UnityEngine.Debug.Log ("bt down" + bt_id);
	}
	

	public void OnButtonUp (int  bt_id)
	{
		UnityEngine.Debug.Log ("bt up" + bt_id);
	}


	/// <summary>
	/// Parses the first six hex digits as red, green and blue with full alpha. Extra characters are
	/// ignored, so "FFFFFFFF" gives white and "e74c3c" gives (231, 76, 60). A string shorter than
	/// six characters throws.
	/// </summary>
	UnityEngine.Color HexToColor(string hex)
	{
		byte r = byte.Parse(hex.Substring(0,2), System.Globalization.NumberStyles.HexNumber);
		byte g = byte.Parse(hex.Substring(2,2), System.Globalization.NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(4,2), System.Globalization.NumberStyles.HexNumber);
		return new UnityEngine.Color32(r,g,b, 255);
	}
}
