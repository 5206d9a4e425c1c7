/*
 * Keeps one Unity Ads helper alive across scenes. It initializes the SDK with the configured game
 * ID on Start, and ShowAds shows an ad only when one is ready, otherwise doing nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class BGUnityAds : MonoBehaviour {

	private const string UNITY_ADS_ID = "YOUR_UNITY_ADS_GAME_ID";

	// Use this for initialization
	void Awake () {
		if ( Instance != null && Instance != this ) {
			Destroy( this.gameObject );
		} else {
			Instance = this;
		}
		DontDestroyOnLoad( this.gameObject );
	}
	
	void Start () {
		Advertisement.Initialize( UNITY_ADS_ID );
	}

	public static BGUnityAds Instance {
		get;
		private set;
	}

	public void ShowAds()
	{
		if ( Advertisement.isReady() )
			Advertisement.Show();
	}

}
