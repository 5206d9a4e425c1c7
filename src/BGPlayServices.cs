/// <summary>
/// Puts Play Games sign-in, achievements and the leaderboard behind one persistent singleton. On
/// Android, Start subscribes to the connection result and calls Connect after one second. A
/// successful result sets canSubmit, which gates every submit and show method, so these do nothing
/// until sign-in succeeds. On other platforms the result handler is never subscribed, so canSubmit
/// stays false.
/// </summary>
public class BGPlayServices: UnityEngine.MonoBehaviour
{
	public static BGPlayServices Instance { get; private set; }
	
	/// <summary>
	/// These ids are passed unchanged to UnlockAchievementById by SubmitAchievement.
	/// </summary>
	public const string FRESHMEN = "ACHIEVEMENT_ID_FRESHMEN";
	public const string RABBITS_BURROW = "ACHIEVEMENT_ID_RABBITS_BURROW";
	public const string JUMPER = "ACHIEVEMENT_ID_JUMPER";
	public const string I_SURRENDER = "ACHIEVEMENT_ID_I_SURRENDER";
	public const string PIXEL_RAIN = "ACHIEVEMENT_ID_PIXEL_RAIN";
	public const string OLYMPIC_CHAMPION = "ACHIEVEMENT_ID_OLYMPIC_CHAMPION";
	public const string GREATEST = "ACHIEVEMENT_ID_GREATEST";
	public const string GOD = "ACHIEVEMENT_ID_GOD";
	public const string TRY_HARD = "ACHIEVEMENT_ID_TRY_HARD";
	public const string OBSTACLE_DOMINATOR = "ACHIEVEMENT_ID_OBSTACLE_DOMINATOR";
	public const string LEADERBOARD = "LEADERBOARD_ID";


	private bool canSubmit = false;

	private void Awake() {
		if (Instance != null && Instance != this) {
			UnityEngine.Object.Destroy(this.gameObject);	
		} else {
			Instance = this;
		}
		
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}

	// Use this for initialization
	void Start () {
	
		if (UnityEngine.Application.platform != UnityEngine.RuntimePlatform.Android) {
			return;
		}

		GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;

		// Invoke calls the method by name after one second of scaled time.
		Invoke ("Connect", 1.0f);
	}

	private void ActionConnectionResultReceived (GooglePlayConnectionResult result) {

		// A failed result leaves canSubmit as it was; nothing here resets it to false.
		if (result.IsSuccess) {
			canSubmit = true;
		} else {
		}
		UnityEngine.Debug.Log ("sign in: " + result.IsSuccess);
		
	}


	public void Connect()
	{
		// The outcome reaches ActionConnectionResultReceived only if Start subscribed to it, which
		// happens only on Android.
		SA_Singleton<GooglePlayConnection>.Instance.connect();
	}
	
	public void SubmitAchievement (string achievement_id)
	{
		if(canSubmit){
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById (achievement_id);	
		}
	}

	public void ShowAchievements ()
	{
		if(canSubmit){
			SA_Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
		}
	}

	public void SubmitLeaderBoard (int score)
	{
		// BGFinishHighScore passes this run's death count as the score.
		if(canSubmit){
			SA_Singleton<GooglePlayManager>.Instance.SubmitScoreById (LEADERBOARD, score);
		}
	}
	
	public void ShowLeaderBoard (){
		if(canSubmit){
			SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardById(LEADERBOARD);
		}
	}

	public bool CanSubmit(){
		return canSubmit;
	}
}
