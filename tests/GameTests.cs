/*
 * xUnit tests that play the game through the example host and check scenes, PlayerPrefs, the
 * service objects' state and the lines printed to the console. Each test instance redirects
 * Console into its own StringWriter and restarts the engine with Program.Start, so Out holds only
 * what that test printed unless the test clears it. Helpers such as Play, Finish and Track restart
 * the engine again and drive it to a given state. The engine, PlayerPrefs and Console are
 * process-wide statics, so the assembly attribute turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Built through Color32's conversion, each byte over 255, so it equals the float colours the
	/// components hold.
	/// </summary>
	static readonly Color red = new Color32(0xe7, 0x4c, 0x3c, 255);
	static readonly Color white = new Color(1, 1, 1, 1);
	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts with empty output.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		// CameraSizeFollowsTheAspect changes this static, so each test sets it back before
		// starting.
		Program.aspect = 16f / 9;
		Program.Start();
	}

	string Out {
		get { return output.ToString(); }
	}

	/// <summary>
	/// Looked up on each use, since every Start makes new objects; throws if no active object has
	/// that name.
	/// </summary>
	static AudioSource Music {
		get { return GameObject.Find("BGMusicHandler").GetComponent<AudioSource>(); }
	}

	static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// Returns the status of the last command, or null when none is given.
	/// </summary>
	static string Run(params string[] commands)
	{
		string status = null;
		foreach (string command in commands) {
			status = Program.Execute(command);
		}
		return status;
	}

	// From a fresh start: the menu, then Play from the scene given, with the deaths given saved.
	static string Play(int scene, int deaths = 0)
	{
		Run("wait 2.1");
		PlayerPrefs.SetInt("continue", scene);
		PlayerPrefs.SetInt("score", deaths);
		return Run("send Canvas OnButtonClick 101", "wait 0.1");
	}

	[Fact]
	public void LogoOpensTheMenuAndStartsTheServices()
	{
		// At 0.9 s the sign-in has not yet answered; by 1.1 s it has.
		Run("wait 0.9");
		Assert.False(BGPlayServices.Instance.CanSubmit());
		AndroidAdMobController ads = SA_Singleton<AndroidAdMobController>.Instance;
		Assert.Equal(new[] { "game", "flat", "jump", "geometry", "fly", "physics", "arcade", "8bit" }, ads.keywords);
		Assert.Equal(GoogleGender.Male, ads.gender);
		Run("wait 0.2");
		Assert.True(BGPlayServices.Instance.CanSubmit());
		Assert.Equal(0, Application.loadedLevel);
		// The logo's length is 2 s, so by 2.1 s the menu, scene 1, is loaded with its music
		// playing.
		Run("wait 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("menu", Music.clip.name);
		Assert.True(Music.isPlaying);
	}

	[Fact]
	public void PlayStartsTheGameMusicAndABanner()
	{
		string status = Run("wait 2.1", "send Canvas OnButtonClick 101", "wait 0.1");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal("game", Music.clip.name);
		Assert.Contains("banner shown", Out);
		Assert.Contains("lb_game_deaths: 0 | lb_game_level: 1/70", status);
	}

	[Fact]
	public void PlayResumesOnlyAtALevel()
	{
		// Pairs of saved continue and expected scene: 2 and 73 are not levels, so Play starts at 3
		// and resets score and chance; 15 resumes with both kept.
		foreach (var (saved, scene) in new[] { (2, 3), (73, 3), (15, 15) }) {
			Program.Start();
			Run("wait 2.1");
			PlayerPrefs.SetInt("continue", saved);
			PlayerPrefs.SetInt("score", 5);
			PlayerPrefs.SetFloat("chance", 1);
			Run("send Canvas OnButtonClick 101");
			Assert.Equal(scene, Application.loadedLevel);
			Assert.Equal(scene == 3 ? 0 : 5, PlayerPrefs.GetInt("score", -1));
			Assert.Equal(scene == 3 ? 0 : 1, PlayerPrefs.GetFloat("chance", 0));
		}
	}

	[Fact]
	public void BoughtNoAdsStopsBannersAndUnpaidPurchaseFails()
	{
		// Owning the no-ads item before the store loads must keep every banner away; buttons 200
		// then 203 return to the menu.
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.inventory.purchases.Add(new GooglePurchaseTemplate { SKU = BGInAppPurchase.PRODUCT_ID_NO_ADS });
		Run("wait 2.2", "send Canvas OnButtonClick 101", "wait 0.1", "send Canvas OnButtonClick 200", "send Canvas OnButtonClick 203");
		Assert.DoesNotContain("banner shown", Out);
		Assert.Equal(1, Application.loadedLevel);

		Program.Start();
		// Button 107 asks to buy no-ads; the purchase fails, so the later Play still shows a
		// banner.
		Run("wait 2.2", "send Canvas OnButtonClick 107", "wait 0.1", "send Canvas OnButtonClick 101", "wait 0.1");
		Assert.Contains("purchase of " + BGInAppPurchase.PRODUCT_ID_NO_ADS + " failed", Out);
		Assert.Contains("banner shown", Out);
	}

	[Fact]
	public void NoAdsIsAskedForOnlyOnceTheStoreHasLoaded()
	{
		// Asked before the store has loaded, the purchase never reaches the manager, so nothing is
		// printed until 107 asks again.
		BGInAppPurchase.Instance.PurchaseProduct(BGInAppPurchase.PRODUCT_ID_NO_ADS);
		Run("wait 2.1");
		Assert.DoesNotContain("purchase of", Out);
		Run("send Canvas OnButtonClick 107", "wait 0.1");
		Assert.Contains("purchase of " + BGInAppPurchase.PRODUCT_ID_NO_ADS + " failed", Out);
		Assert.False(BGInAppPurchase.Instance.isNoadsBought());
	}

	[Fact]
	public void RestartBeginsAtLevelOneAndKeepsTheResumePoint()
	{
		Run("wait 2.1");
		PlayerPrefs.SetInt("continue", 15);
		PlayerPrefs.SetInt("score", 5);
		PlayerPrefs.SetFloat("chance", 1);
		Run("send Canvas OnButtonClick 103");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(15, PlayerPrefs.GetInt("continue", 0));
		Assert.Equal(0, PlayerPrefs.GetFloat("chance", 0));
		Assert.Equal(0, BoxBehaviourScript.deaths);
		Assert.Equal("game", Music.clip.name);
	}

	[Fact]
	public void AboutAndBack()
	{
		Run("wait 2.1", "send Canvas OnButtonClick 102");
		Assert.Equal(2, Application.loadedLevel);
		// No fourth word, so the engine calls a parameterless OnBackButtonClick.
		Run("send Canvas OnBackButtonClick");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SoundToggleMutesAndIsRestoredOnTheNextScreen()
	{
		// Button 106 toggles sound: volume 0 with a red button, then 0.7 with a white one.
		Run("wait 2.1", "send Canvas OnButtonClick 106");
		Assert.Equal(0, Music.volume);
		Assert.Equal(red, Find<UnityEngine.UI.Image>("bt_sound").color);
		Run("send Canvas OnButtonClick 106");
		Assert.Equal(0.7f, Music.volume);
		Assert.Equal(white, Find<UnityEngine.UI.Image>("bt_sound").color);

		// Muting in the pause overlay (200, then 206) must survive the load back to the menu
		// (203).
		Run("send Canvas OnButtonClick 101", "wait 0.1", "send Canvas OnButtonClick 200", "send Canvas OnButtonClick 206");
		Assert.Equal(0, Music.volume);
		Assert.Equal(red, Find<UnityEngine.UI.Image>("bt_sound").color);
		// EndsWith works because Status puts the sound button last.
		Assert.EndsWith("bt_sound: " + red, Run("send Canvas OnButtonClick 203", "wait 0.1"));
		Assert.Equal(0, Music.volume);
	}

	[Fact]
	public void LeaderboardShowsWhenSignedInAndSignsInFirstWhenNot()
	{
		Run("wait 2.1", "send Canvas OnButtonClick 104");
		Assert.Contains("leaderboard " + BGPlayServices.LEADERBOARD, Out);

		Program.Start();
		// Set after Start, which always sets Android; off Android the test expects a sign-in
		// instead of a leaderboard.
		Application.platform = RuntimePlatform.LinuxPlayer;
		output.GetStringBuilder().Clear();
		Run("wait 2.1", "send Canvas OnButtonClick 104", "wait 0.1");
		Assert.Contains("signed in", Out);
		Assert.DoesNotContain("leaderboard", Out);
	}

	/// <summary>
	/// Each Start destroys every object, kept ones too, so the singleton's cached manager compares
	/// equal to null and a fresh one with an empty list is made.
	/// </summary>
	static List<string> AchievementsAt(int scene, int deaths)
	{
		Program.Start();
		Play(scene, deaths);
		return SA_Singleton<GooglePlayManager>.Instance.achievements;
	}

	[Fact]
	public void AchievementsUnlockOnTheirScenesAndShow()
	{
		// Each scene, reached with no deaths, must unlock exactly its achievement and log it to
		// analytics.
		var expected = new[] { (7, BGPlayServices.FRESHMEN), (12, BGPlayServices.OBSTACLE_DOMINATOR), (15, BGPlayServices.RABBITS_BURROW),
			(19, BGPlayServices.JUMPER), (22, BGPlayServices.I_SURRENDER), (26, BGPlayServices.PIXEL_RAIN) };
		foreach (var (scene, achievement) in expected) {
			Assert.Equal(new[] { achievement }, AchievementsAt(scene, 0));
			Assert.Contains("analytics cat_achievement: event_action=" + achievement, Out);
		}
		// One death at scene 12 must unlock nothing.
		Assert.Empty(AchievementsAt(12, 1));
		Run("send Canvas OnButtonClick 203", "send Canvas OnButtonClick 105");
		// Carriage returns are removed so the empty achievements line matches on any platform.
		Assert.Contains("achievements: \n", Out.Replace("\r", ""));
	}

	[Fact]
	public void LastLevelGrantsAchievementsByDeaths()
	{
		// 0, 300 and 301 deaths bracket the cut-offs the test expects for the last level.
		Assert.Equal(new[] { BGPlayServices.OLYMPIC_CHAMPION, BGPlayServices.GOD, BGPlayServices.TRY_HARD }, AchievementsAt(72, 0));
		Assert.Equal(new[] { BGPlayServices.OLYMPIC_CHAMPION, BGPlayServices.TRY_HARD }, AchievementsAt(72, 300));
		Assert.Equal(new[] { BGPlayServices.OLYMPIC_CHAMPION }, AchievementsAt(72, 301));
	}

	[Fact]
	public void ShareCarriesTheDeathCount()
	{
		Play(3);
		// The wall hit counts one death, 1 s lets the level reload, then menu (203) and share
		// (108).
		Run("hit Box Wall", "wait 1", "send Canvas OnButtonClick 203", "send Canvas OnButtonClick 108");
		Assert.Contains("I completed all levels with 1 attempts.", Out);
	}

	// Reaches the finish screen from the last level with the deaths given.
	static void Finish(int deaths)
	{
		Play(72, deaths);
		Run("hit Box Finish", "wait 0.1");
	}

	[Fact]
	public void MenuOnTheFinishScreenStoresItForAFreshStart()
	{
		Finish(0);
		Run("send Canvas OnButtonClick 203");
		Assert.Contains("banner hidden", Out);
		Assert.Equal("menu", Music.clip.name);
		// Stored 73 is not a level, so a later Play starts at 3, as PlayResumesOnlyAtALevel
		// checks.
		Assert.Equal(73, PlayerPrefs.GetInt("continue", 0));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void FinishScreenShowsScoreAndHighscoreAndSubmitsTheDeaths()
	{
		Finish(5);
		Assert.Equal("You complete all levels with 5 deaths.", Find<UnityEngine.UI.Text>("Score").text);
		Assert.Equal("Your highscore is 5 .", Find<UnityEngine.UI.Text>("HighScore").text);
		Assert.Equal(new long[] { 5 }, SA_Singleton<GooglePlayManager>.Instance.scores[BGPlayServices.LEADERBOARD]);

		// A saved highscore of 2 must stay over 5, yet 5 is still submitted, once, to a fresh
		// manager.
		Program.Start();
		PlayerPrefs.SetInt("highscore", 2);
		Finish(5);
		Assert.Equal("Your highscore is 2 .", Find<UnityEngine.UI.Text>("HighScore").text);
		Assert.Equal(new long[] { 5 }, SA_Singleton<GooglePlayManager>.Instance.scores[BGPlayServices.LEADERBOARD]);
	}

	[Fact]
	public void JumpNeedsGroundAndIsSilentWhenMuted()
	{
		Play(3);
		Rigidbody2D body = Find<Rigidbody2D>("Box");
		Run("send Box Jump", "wait 0.05");
		// Compared to three decimals; grounded at y 1, one jump sets the upward velocity to 10.
		Assert.Equal(10, body.velocity.y, 3);
		Assert.True(body.angularVelocity < 0);
		Assert.Contains("play jump at volume 0.7", Out);

		// At height 3 the box is off the ground, so this jump must not change the velocity yet.
		GameObject.Find("Box").transform.position = new Vector3(0, 3, 0);
		Run("send Box Jump", "wait 0.05");
		Assert.Equal(10, body.velocity.y, 3);

		GameObject.Find("Box").transform.position = new Vector3(0, 1, 0);
		BGMusicHandler.Instance.MusicDisable();
		output.GetStringBuilder().Clear();
		Run("wait 0.05");
		// No Jump is sent here, so the rise from 10 to 20 is the request made in the air, taken on
		// landing; this Rigidbody2D never loses velocity, so jumps add up. Muted, it makes no
		// sound.
		Assert.Equal(20, body.velocity.y, 3);
		Assert.DoesNotContain("play jump", Out);
	}

	[Fact]
	public void DeathOnAWallRewindsAndReloads()
	{
		Play(3);
		GameObject box = GameObject.Find("Box");
		Transform wall = GameObject.Find("Wall").transform;
		Run("wait 0.3");
		// Scene 3's wall moves toward smaller x (see WallsMoveAndTurnAtTheirEnds), so a larger x
		// later shows the rewind restoring earlier positions.
		float x = wall.position.x;
		Run("hit Box Wall");
		Assert.Equal(red, box.GetComponent<SpriteRenderer>().color);
		Assert.Contains("event_action=ea_fail", Out);
		Run("wait 0.3");
		Assert.Equal(white, box.GetComponent<SpriteRenderer>().color);
		Assert.True(wall.position.x > x);
		Run("wait 0.8");
		// Uses Object's ==, under which a destroyed box equals null: 1.1 s after the hit the level
		// has reloaded.
		Assert.True(box == null);
		Assert.Equal(1, PlayerPrefs.GetInt("score", 0));
		Assert.Contains("lb_game_deaths: 1", Run("wait 0.1"));

		box = GameObject.Find("Box");
		// Jumping right after a death must reload within 0.05 s.
		Run("hit Box Wall", "send Box Jump", "wait 0.05");
		Assert.True(box == null);
	}

	[Fact]
	public void ReloadDelayAndRewindSpeedFollowTimeSinceStart()
	{
		// Pairs of seconds alive and expected rewind speed; Play already spends 0.1 s in the
		// level, so the wait is shortened by that much. The box must survive 1.3 s after the hit
		// but not 1.5 s.
		foreach (var (alive, speed) in new[] { (0.9f, 1.5f), (1.9f, 3f), (2.9f, 3f) }) {
			Program.Start();
			Play(3);
			Run("wait " + (alive - 0.1f));
			GameObject box = GameObject.Find("Box");
			Run("hit Box Wall", "wait 1.3");
			Assert.Equal(speed, RewindManager.RewindSpeed);
			Assert.True(box != null);
			Run("wait 0.2");
			Assert.True(box == null);
		}
	}

	// Dies on the scene given with the ad chance given and reloads at once; returns the chance saved.
	float DieWithAdChance(int scene, float chance)
	{
		Program.Start();
		PlayerPrefs.SetFloat("chance", chance);
		Play(scene);
		// Cleared after Play so Out holds only what the death printed.
		output.GetStringBuilder().Clear();
		Run("hit Box Wall", "send Box Jump", "wait 0.05");
		return PlayerPrefs.GetFloat("chance", -99);
	}

	[Fact]
	public void UnityAdChance()
	{
		// The test expects scene 11 to leave chance 200 alone, scene 12 to show an ad and reset it
		// to 0, and -1 to rise to -0.8 with no ad.
		Assert.Equal(200, DieWithAdChance(11, 200));
		Assert.DoesNotContain("unity ad shown", Out);
		Assert.Equal(0, DieWithAdChance(12, 200));
		Assert.Contains("unity ad shown", Out);
		Assert.Equal(-0.8f, DieWithAdChance(12, -1), 3);
		Assert.DoesNotContain("unity ad shown", Out);

		Program.Start();
		// Owning no-ads must leave even a chance of 200 untouched.
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.inventory.purchases.Add(new GooglePurchaseTemplate { SKU = BGInAppPurchase.PRODUCT_ID_NO_ADS });
		PlayerPrefs.SetFloat("chance", 200);
		Play(12);
		Run("hit Box Wall", "wait 1.5");
		Assert.Equal(200, PlayerPrefs.GetFloat("chance", -99));
		Assert.DoesNotContain("unity ad shown", Out);
	}

	[Fact]
	public void FinishOpensTheNextLevel()
	{
		Play(3);
		// Finishing scene 3 must show level 2 of 70 and log a success with an empty label and
		// value 0.
		Assert.Contains("lb_game_level: 2/70", Run("hit Box Finish", "wait 0.1"));
		Assert.Contains("event_action=ea_success, event_label=, event_value=0", Out);
	}

	[Fact]
	public void EscapeLeavesForTheLogo()
	{
		Play(5);
		PlayerPrefs.SetInt("continue", 0);
		// Escape is pressed while paused; it must restore time scale 1, save scene 5 as continue
		// and go to the logo.
		Run("send Canvas OnButtonClick 200", "key Escape");
		Assert.Contains("event_action=ea_exit", Out);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(5, PlayerPrefs.GetInt("continue", 0));
		Assert.Equal(0, Application.loadedLevel);
		Run("wait 0.1");
		// By 0.1 s the theme object must be gone, since Instance compares equal to null.
		Assert.True(AudioMusicScript.Instance == null);
		Run("wait 2.1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void AppPauseSavesAndSchedulesRemindersThatResumeCancels()
	{
		Play(4);
		PlayerPrefs.SetInt("continue", 0);
		// The death raises score to 1 before the app pause saves it along with continue 4,
		// schedules four reminders and logs an exit.
		Run("hit Box Wall", "pause");
		Assert.Equal(1, PlayerPrefs.GetInt("score", 0));
		Assert.Equal(4, PlayerPrefs.GetInt("continue", 0));
		Assert.Contains("event_action=ea_exit", Out);
		AndroidNotificationManager notifications = SA_Singleton<AndroidNotificationManager>.Instance;
		Assert.Equal(4, notifications.pending.Count);
		Run("resume");
		Assert.Empty(notifications.pending);
	}

	[Fact]
	public void OffAndroidOrSignedOutServicesDoNothing()
	{
		// Submitted before sign-in, the achievement must not be recorded.
		BGPlayServices.Instance.SubmitAchievement(BGPlayServices.GOD);
		Run("wait 1.1");
		Assert.Empty(SA_Singleton<GooglePlayManager>.Instance.achievements);

		Program.Start();
		// Off Android, sign-in, achievements and reminders must all stay empty.
		Application.platform = RuntimePlatform.LinuxPlayer;
		Play(7);
		Run("pause");
		Assert.False(BGPlayServices.Instance.CanSubmit());
		Assert.Empty(SA_Singleton<GooglePlayManager>.Instance.achievements);
		Assert.Empty(SA_Singleton<AndroidNotificationManager>.Instance.pending);
	}

	[Fact]
	public void PauseOverlay()
	{
		Play(6);
		Run("send Canvas OnButtonClick 200");
		Assert.Equal(0, Time.timeScale);
		// GameObject.Find sees only active objects, so null means the pause button was hidden.
		Assert.Null(GameObject.Find("bt_pause"));
		Assert.NotNull(GameObject.Find("bt_play"));
		Run("send Canvas OnButtonClick 201");
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(GameObject.Find("bt_pause"));
		Assert.NotNull(GameObject.Find("lb_game_deaths"));
		Assert.Null(GameObject.Find("bg_menu"));
		PlayerPrefs.SetInt("continue", 0);
		Run("send Canvas OnButtonClick 200", "send Canvas OnButtonClick 203");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(6, PlayerPrefs.GetInt("continue", 0));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void HudShowsDeathsAndLevel()
	{
		Assert.Contains("lb_game_deaths: 2 | lb_game_level: 8/70", Play(10, 2));
	}

	[Fact]
	public void CameraSizeFollowsTheAspect()
	{
		foreach (var (aspect, size) in new[] { (16f / 9, "6"), (3f / 2, "7"), (4f / 3, "8") }) {
			Program.aspect = aspect;
			Program.Start();
			// Expected sizes 6, 7 and 8 for 16:9, 3:2 and 4:3, printed with the invariant culture.
			Assert.Equal("scene 0 | camera " + size, Run("wait 0.1"));
		}
	}

	static List<Vector3> Track(int scene)
	{
		Program.Start();
		Play(scene);
		Transform wall = GameObject.Find("Wall").transform;
		var track = new List<Vector3>();
		// 150 frames of 1/60 s, 2.5 s, run straight through Engine.Frame, bypassing Execute.
		for (int i = 0; i < 150; i++) {
			Engine.Frame(1f / 60);
			track.Add(wall.position);
		}
		return track;
	}

	static int Turns(List<float> track)
	{
		// Counts direction changes, ignoring still steps: 1, 2, 2, 1, 2 gives +, −, + and so 2
		// turns.
		List<int> moves = track.Zip(track.Skip(1), (a, b) => Math.Sign(b - a)).Where(m => m != 0).ToList();
		return moves.Zip(moves.Skip(1), (a, b) => a != b ? 1 : 0).Sum();
	}

	[Fact]
	public void WallsMoveAndTurnAtTheirEnds()
	{
		// The level exists for the 6 frames of Play's wait plus 150 here, 2.6 s; at 3 units a
		// second scene 3's wall goes from x 10 to 2.2.
		Assert.Equal(10 - 3 * 2.6f, Track(3).Last().x, 1);
		// Scene 4's wall must peak at height 3 and scene 5's reach down to x 8, each turning at
		// least twice.
		List<float> heights = Track(4).Select(p => p.y).ToList();
		Assert.Equal(3, heights.Max(), 1);
		Assert.True(Turns(heights) >= 2);
		List<float> xs = Track(5).Select(p => p.x).ToList();
		Assert.Equal(8, xs.Min(), 1);
		Assert.True(Turns(xs) >= 2);
	}

	[Fact]
	public void ThemeMusicLoopsPausesAndDies()
	{
		Run("wait 0.1");
		AudioSource theme = Find<AudioSource>("AudioMusicScript");
		Assert.True(theme.isPlaying && theme.loop);
		Assert.Equal("theme", theme.clip.name);
		AudioMusicScript.Instance.PlayPauseMusic();
		Assert.False(theme.isPlaying);
		AudioMusicScript.Instance.PlayPauseMusic();
		Assert.True(theme.isPlaying);
		AudioMusicScript.Instance.SetVolumePitch(0.5f, 2);
		Assert.Equal((0.5f, 2f), (theme.volume, theme.pitch));
		// Setting kill must destroy the theme object within 3 frames.
		AudioMusicScript.Instance.kill = true;
		Run("wait 0.05");
		Assert.True(AudioMusicScript.Instance == null);
	}

	[Fact]
	public void BannerAndInterstitial()
	{
		Play(3);
		BGAd.Instance.BannerHide();
		BGAd.Instance.BannerHide();
		BGAd.Instance.BannerShow();
		BGAd.Instance.BannerRefresh();
		BGAd.Instance.StartInterstitialAd();
		Run("wait 0.05");
		// Trim strips carriage returns. A second hide must print nothing, and the interstitial,
		// loaded a frame later, must show.
		string[] lines = Out.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("banner") || l.StartsWith("interstitial")).ToArray();
		Assert.Equal(new[] { "banner shown: BANNER at LowerCenter", "banner hidden", "banner shown: BANNER at LowerCenter", "banner refreshed", "interstitial ad shown" }, lines);
	}

	[Fact]
	public void ButtonDownAndUpAreLogged()
	{
		// Down and up events print bt down or bt up followed by the button number.
		Run("wait 2.1", "send Canvas OnButtonDown 101", "send Canvas OnButtonUp 101");
		Assert.Contains("bt down101", Out);
		Assert.Contains("bt up101", Out);
	}
}
