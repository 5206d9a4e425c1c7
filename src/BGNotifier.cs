/// <summary>
/// Schedules reminder notifications on Android and persists across scene loads as a singleton.
/// Start fills seven messages and, on Android, subscribes to the notification-id callback. When the
/// app pauses, four local notifications with random messages are scheduled. When it resumes, all
/// local notifications are cancelled, so each pause schedules a fresh set.
/// </summary>
public class BGNotifier: UnityEngine.MonoBehaviour
{
	public static BGNotifier Instance { get; private set; }
	
	private void Awake() {
		if (Instance != null && Instance != this) {
			UnityEngine.Object.Destroy(this.gameObject);	
		} else {
			Instance = this;
		}
		
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}
	
	private string [] notifications;
	
	private string NOTIFICATION_TITLE = "Quby Jump";
	
	// Use this for initialization
	void Start () {
		
		// The array size 7 must match random.Next(7) below, which returns indices 0 to 6.
		notifications = new string[7];
		
		notifications[0] = "Your challenge awaits! Try to beat your record!";
		notifications[1] = "Don’t miss the fun, try to beat another level!";
		notifications[2] = "Test your skills and have fun!";
		notifications[3] = "We miss your record! Do another one!";
		notifications[4] = "Feel free to beat another level!";
		notifications[5] = "Jump all over it! Don’t miss all the fun!";
		notifications[6] = "There is always a time for another level! Try it!";
		
		
		if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android){
			InitAndroidNotifier ();		
		}
	}
	
	void InitAndroidNotifier () {
		SA_Singleton<AndroidNotificationManager>.instance.OnNotificationIdLoaded += OnNotificationIdLoaded;
	}
	
	
	void InitIosNotifier () {
	}
	
	
	public void CancelAllNotificationsAndroid() {
		SA_Singleton<AndroidNotificationManager>.Instance.CancelAllLocalNotifications ();	
	}
	
	
	public void AddLocalNotificationAndroid(int seconds, string msg) {
		// Every notification uses the fixed title, and only the message varies.
		SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification(NOTIFICATION_TITLE, msg, seconds);
	}
	
	
	void OnNotificationIdLoaded(int notificationid) {
	}
	
	void OnApplicationPause(bool paused)
	{
		if (paused) {
			if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android){
				// A new Random is created on each pause, and the four draws are independent, so a
				// message can repeat.
				System.Random random = new System.Random();

				// The delays are 3600 s = 1 hour, 86400 s = 1 day, 259200 s = 3 days and 604800 s
				// = 7 days.
				AddLocalNotificationAndroid (3600, notifications[random.Next(7)]);
				AddLocalNotificationAndroid (3600 * 24, notifications[random.Next(7)]);
				AddLocalNotificationAndroid (3600 * 24 * 3, notifications[random.Next(7)]);
				AddLocalNotificationAndroid (3600 * 24 * 7, notifications[random.Next(7)]);		
			}

		} else {
			if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android){
				// Returning to the app cancels the pending set, so reminders only stay scheduled
				// while the app is in the background.
				CancelAllNotificationsAndroid();		
			}
		}
	}
}
