// Stand-ins for the Android native plugin (AdMob, billing, Play Games, local notifications,
// sharing); no phone or Google service here. Answers come a frame later, as the Java side answers
// later, and each prints one line for what a phone would show. Billing answers unpaid: purchases
// fail, the licence key is passed through unread, and the inventory holds only what a test puts in.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class SA_Singleton<T> where T : MonoBehaviour, new()
{
	static T made;

	public static T Instance {
		get {
			if (made == null) {
				GameObject gameObject = new GameObject(typeof(T).Name);
				made = gameObject.AddComponent<T>();
				UnityEngine.Object.DontDestroyOnLoad(gameObject);
			}
			return made;
		}
	}

	public static T instance {
		get { return Instance; }
	}
}

public enum GoogleGender { Male }

public enum GADBannerSize { BANNER }

public class AndroidAdMobController : MonoBehaviour
{
	public GoogleGender gender;
	public bool childDirected;
	public List<string> keywords = new List<string>();
	public event Action OnInterstitialLoaded;
	private bool interstitialLoaded;

	public void Init(string adUnitId)
	{
	}

	public void SetGender(GoogleGender value)
	{
		gender = value;
	}

	public void TagForChildDirectedTreatment(bool value)
	{
		childDirected = value;
	}

	public void AddKeyword(string keyword)
	{
		keywords.Add(keyword);
	}

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		GoogleMobileAdBanner banner = new GoogleMobileAdBanner(anchor, size);
		NextFrame(banner.Loaded);
		return banner;
	}

	public void StartInterstitialAd()
	{
		NextFrame(() => {
			interstitialLoaded = true;
			OnInterstitialLoaded?.Invoke();
		});
	}

	public void ShowInterstitialAd()
	{
		if (interstitialLoaded) {
			interstitialLoaded = false;
			Console.WriteLine("interstitial ad shown");
		}
	}
}

public class GoogleMobileAdBanner
{
	private TextAnchor anchor;
	private GADBannerSize size;
	public bool ShowOnLoad;
	public bool IsLoaded { get; private set; }
	public bool IsOnScreen { get; private set; }

	internal GoogleMobileAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		this.anchor = anchor;
		this.size = size;
	}

	internal void Loaded()
	{
		IsLoaded = true;
		if (ShowOnLoad) {
			Show();
		}
	}

	public void Show()
	{
		IsOnScreen = true;
		Console.WriteLine("banner shown: " + size + " at " + anchor);
	}

	public void Hide()
	{
		IsOnScreen = false;
		Console.WriteLine("banner hidden");
	}

	public void Refresh()
	{
		Console.WriteLine("banner refreshed");
	}
}

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class BillingResult
{
	public bool isSuccess { get; }
	public GooglePurchaseTemplate purchase { get; }

	public BillingResult(bool isSuccess, GooglePurchaseTemplate purchase)
	{
		this.isSuccess = isSuccess;
		this.purchase = purchase;
	}
}

public class AndroidInventory
{
	public List<GooglePurchaseTemplate> purchases = new List<GooglePurchaseTemplate>();
}

public class AndroidInAppPurchaseManager : MonoBehaviour
{
	public static event Action<BillingResult> ActionProductPurchased;
	public static event Action<BillingResult> ActionProductConsumed;
	public static event Action<BillingResult> ActionBillingSetupFinished;
	public static event Action<BillingResult> ActionRetrieveProducsFinished;
	public AndroidInventory inventory = new AndroidInventory();

	public void AddProduct(string sku)
	{
	}

	public void loadStore(string base64EncodedPublicKey)
	{
		NextFrame(() => ActionBillingSetupFinished?.Invoke(new BillingResult(true, null)));
	}

	public void retrieveProducDetails()
	{
		NextFrame(() => ActionRetrieveProducsFinished?.Invoke(new BillingResult(true, null)));
	}

	/// <summary>
	/// Here every purchase fails a frame later and the inventory never grows; on a phone, Google
	/// Play's purchase flow decides the result.
	/// </summary>
	public void purchase(string sku)
	{
		NextFrame(() => {
			Console.WriteLine("purchase of " + sku + " failed: not paid");
			ActionProductPurchased?.Invoke(new BillingResult(false, null));
		});
	}

	internal static void Reset()
	{
		ActionProductPurchased = ActionProductConsumed = ActionBillingSetupFinished = ActionRetrieveProducsFinished = null;
	}
}

public class GooglePlayConnectionResult
{
	public bool IsSuccess { get; }

	public GooglePlayConnectionResult(bool isSuccess)
	{
		IsSuccess = isSuccess;
	}
}

public class GooglePlayConnection : MonoBehaviour
{
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	public void connect()
	{
		NextFrame(() => {
			Console.WriteLine("signed in as the phone's player");
			ActionConnectionResultReceived?.Invoke(new GooglePlayConnectionResult(true));
		});
	}

	internal static void Reset()
	{
		ActionConnectionResultReceived = null;
	}
}

public class GooglePlayManager : MonoBehaviour
{
	public List<string> achievements = new List<string>();
	public Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

	public void UnlockAchievementById(string achievementId)
	{
		if (!achievements.Contains(achievementId)) {
			achievements.Add(achievementId);
			Console.WriteLine("achievement unlocked: " + achievementId);
		}
	}

	public void ShowAchievementsUI()
	{
		Console.WriteLine("achievements: " + string.Join(", ", achievements));
	}

	public void SubmitScoreById(string leaderboardId, long score)
	{
		if (!scores.ContainsKey(leaderboardId)) {
			scores[leaderboardId] = new List<long>();
		}
		scores[leaderboardId].Add(score);
	}

	public void ShowLeaderBoardById(string leaderboardId)
	{
		Console.WriteLine("leaderboard " + leaderboardId + ": " + string.Join(", ", scores.GetValueOrDefault(leaderboardId, new List<long>())));
	}
}

public class AndroidNotificationManager : MonoBehaviour
{
	public event Action<int> OnNotificationIdLoaded;
	public Dictionary<int, string> pending = new Dictionary<int, string>();
	private int lastId;

	public int ScheduleLocalNotification(string title, string message, int seconds)
	{
		pending[++lastId] = title + ": " + message;
		Console.WriteLine("notification " + lastId + " in " + seconds + " s: " + pending[lastId]);
		return lastId;
	}

	public void CancelAllLocalNotifications()
	{
		pending.Clear();
		Console.WriteLine("notifications cancelled");
	}
}

public static class AndroidSocialGate
{
	public static void StartShareIntent(string title, string message, string imageUrl)
	{
		Console.WriteLine("share " + title + ": " + message);
	}
}
