public class BGAd: UnityEngine.MonoBehaviour
{

	public static BGAd Instance { get; private set; }
	
	/// <summary>
	/// Keeps a single instance that survives scene loads. A second copy destroys its own object.
	/// </summary>
	private void Awake() {
		if (Instance != null && Instance != this) {
			UnityEngine.Object.Destroy(this.gameObject);	
		} else {
			Instance = this;
		}
		
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}

	private const  string AD_UNIT_ID = "YOUR_AD_UNIT_ID";
	private GoogleMobileAdBanner banner;

	// Use this for initialization
	private void Start ()
	{
		SA_Singleton<AndroidAdMobController>.Instance.Init(AD_UNIT_ID);

		
		// Every interstitial that finishes loading is shown at once, so StartInterstitialAd leads
		// straight to showing the ad.
		SA_Singleton<AndroidAdMobController>.Instance.OnInterstitialLoaded += OnInterstitialLoaded;
		
		
		SA_Singleton<AndroidAdMobController>.Instance.SetGender (GoogleGender.Male);
		
		SA_Singleton<AndroidAdMobController>.Instance.TagForChildDirectedTreatment (false);	

		SA_Singleton<AndroidAdMobController>.Instance.AddKeyword("game");
		SA_Singleton<AndroidAdMobController>.Instance.AddKeyword("flat");
		SA_Singleton<AndroidAdMobController>.Instance.AddKeyword("jump");
		SA_Singleton<AndroidAdMobController>.Instance.AddKeyword("geometry");
		SA_Singleton<AndroidAdMobController>.Instance.AddKeyword("fly");
		SA_Singleton<AndroidAdMobController>.Instance.AddKeyword("physics");
		SA_Singleton<AndroidAdMobController>.Instance.AddKeyword("arcade");
		SA_Singleton<AndroidAdMobController>.Instance.AddKeyword("8bit");
	}

	
	void OnInterstitialLoaded()
	{
		SA_Singleton<AndroidAdMobController>.Instance.ShowInterstitialAd();
	}

	/// <summary>
	/// banner is assigned only in CreateBanner, so BannerShow and BannerRefresh expect CreateBanner
	/// to have run first.
	/// </summary>
	public void BannerHide(){
		// Hides only a banner that exists, has loaded and is currently visible.
		if (banner != null && banner.IsLoaded && banner.IsOnScreen) {
			banner.Hide ();
		}

	}

	public void BannerShow(){
		if (banner.IsLoaded) {
			banner.Show ();
		}

	}
	
	public void BannerRefresh(){
		banner.Refresh ();
	}

	public void StartInterstitialAd(){
		SA_Singleton<AndroidAdMobController>.Instance.StartInterstitialAd ();
	}
	public void CreateBanner(){
		// Anchored at the bottom centre with the standard banner size. A banner made by an earlier
		// call is shown again instead of being replaced.
		if (banner != null) {
			BannerShow ();
			return;
		}
		banner = SA_Singleton<AndroidAdMobController>.Instance.CreateAdBanner (UnityEngine.TextAnchor.LowerCenter, GADBannerSize.BANNER);
		// With ShowOnLoad the banner appears as soon as it loads, without a BannerShow call.
		banner.ShowOnLoad = true;
	}



}
