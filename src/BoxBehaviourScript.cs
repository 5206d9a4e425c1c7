/*
 * Drives the player box. Each physics step pushes it right, and a Jump request fires only while it
 * stands on ground. Touching a Wall kills it: a rewind starts, then the scene reloads, sometimes
 * after an ad. Touching Finish loads the next scene. The death count and scene index are saved to
 * PlayerPrefs at start, exit, pause and reload, and progression events go through BGUnityAnalytics
 * when that helper exists.
 */
using UnityEngine;
using System.Collections;

public class BoxBehaviourScript : MonoBehaviour {

	private Rigidbody2D rbBox;
	private Vector2 velocity;
	private Vector2 jumpForce;
	private SpriteRenderer spriteRenderer;
	private AudioSource audioSource;
	private Vector3 checkGround;

	public static int deaths;
	private bool jump;
	private bool dead;
	/// <summary>
	/// curSlowMo adds frame time only while timeScale is exactly 0.3, and once it passes 0.1 Update
	/// restores timeScale to 1.
	/// </summary>
	private float allowedSlowMo = 0.1f;
	private float curSlowMo;
	/// <summary>
	/// Seconds since Start, seeded with 0.5. On death it sets both the reload delay and the rewind
	/// speed.
	/// </summary>
	private float time;
	/// <summary>
	/// Ad weight saved under pref_chance and reread in Awake after each reload.
	/// </summary>
	private float unityAdChance;
	private string pref_score = "score";
	private string pref_cont = "continue";
	private string pref_chance = "chance";
	private System.Random random;

	void Awake () {
		
		deaths = PlayerPrefs.GetInt( pref_score, 0 );
		unityAdChance = PlayerPrefs.GetFloat( pref_chance, 0.0f );
		
		random = new System.Random();
	}
	
	void Start () {
		
		rbBox = this.GetComponent<Rigidbody2D> ();
		spriteRenderer = this.GetComponent<SpriteRenderer> ();
		audioSource = GetComponent<AudioSource> ();
		audioSource.volume = 0.7f;
		velocity = new Vector2 ( 5, 0 );
		jumpForce = new Vector2 ( 0, 10 );
		dead = false;
		jump = false;
		time = 0.5f;

		RewindManager.StartRecord ();
		PlayerPrefs.SetInt( pref_score, deaths );
		PlayerPrefs.SetInt( pref_cont, Application.loadedLevel );
		
		if ( BGUnityAnalytics.Instance != null ) {
			// The value sent is the scene index minus 3, so scene 5 reports 2.
			BGUnityAnalytics.Instance.LogEvent( BGUnityAnalytics.CATEGORY_PROGRESSION,
			                                   BGUnityAnalytics.EVENT_ACTION_START,
			                                   string.Empty,
			                                   Application.loadedLevel - 3 );
		}
	}

	void Update () {

		time += Time.deltaTime;

		if ( curSlowMo > allowedSlowMo ) {
			curSlowMo = 0.0f;
			Time.timeScale = 1.0f;
		}

		if ( Time.timeScale == 0.3f ) {
			curSlowMo += Time.deltaTime;
		}

		if ( Input.GetKeyDown( KeyCode.Escape ) ) {

			if ( BGUnityAnalytics.Instance != null ) {
				BGUnityAnalytics.Instance.LogEvent( BGUnityAnalytics.CATEGORY_PROGRESSION,
				                                   BGUnityAnalytics.EVENT_ACTION_EXIT,
				                                   string.Empty,
				                                   Application.loadedLevel - 3 );
			}

			if (Time.timeScale == 0) {
				Time.timeScale = 1;
			}
			AudioMusicScript.Instance.kill = true;

			PlayerPrefs.SetInt( pref_score, deaths );
			PlayerPrefs.SetInt( pref_cont, Application.loadedLevel );
			Application.LoadLevel(0);
		}

	}

	void FixedUpdate () {

		if ( jump && isGrounded() && !dead ) {
			// Dividing by deltaTime turns the 10-unit upward vector into a large force for a
			// single step. The jump flag clears only when the jump fires, so a tap made in the air
			// is kept until the box lands.
			rbBox.AddForce( jumpForce / Time.deltaTime );
			rbBox.AddTorque( -7.0f );
			jump = false;
			if ( BGMusicHandler.Instance != null && !BGMusicHandler.Instance.IsMusicDisabled() )
				audioSource.Play();
		}


		if ( jump && dead ) {
			reLoadLevel();
		}

		rbBox.AddForce(velocity);
	}

	void OnCollisionEnter2D ( Collision2D col ) {
		if ( col.gameObject.tag == "Wall" && !dead ) {

			deaths++;
			dead = true;

			spriteRenderer.color = HexToColor("e74c3c");

			Invoke ("reWind", 0.1f);
			// The delay shrinks on longer runs: time 1.2 reloads after 1.2 s, 2.0 after 1.0 s, and
			// 4.0 after 2.0 s. The rewind always starts 0.1 s after death.
			if ( time < 1.5f ) {
				Invoke ("reLoadLevel", time );
			} else if ( time < 2.5f ) {
				Invoke ("reLoadLevel", time - 1.0f );
			} else {
				Invoke ("reLoadLevel", time - 2.0f );
			}

			if ( BGUnityAnalytics.Instance != null ) {
				BGUnityAnalytics.Instance.LogEvent( BGUnityAnalytics.CATEGORY_PROGRESSION,
				                                   BGUnityAnalytics.EVENT_ACTION_FAIL,
				                                   string.Empty,
				                                   Application.loadedLevel - 3 );
			}

		} else if ( col.gameObject.tag == "Finish" && !dead ) {

			// A coroutine runs up to its first yield inside StartCoroutine, so the success event
			// is sent before the next scene is requested.
			StartCoroutine( SendFinishAnalytics() );
			
			Application.LoadLevel( Application.loadedLevel + 1 );

		}

	}

	public void Jump () {
		jump = true;
	}

	void reWind () {

		spriteRenderer.color = HexToColor("FFFFFFFF");

		if ( time < 1.5 ) {
			RewindManager.RewindSpeed = 1.5f;
		} else {
			RewindManager.RewindSpeed = 3.0f;
		}

		RewindManager.StartRewind ();
	}

	void reLoadLevel () {
		// Ads are rolled only from scene index 12 on. They are skipped when the purchase helper
		// reports no-ads bought, and rolled without that check when no purchase helper exists.
		if ( BGInAppPurchase.Instance != null ) {
			if ( !BGInAppPurchase.Instance.isNoadsBought() ) {
				if (  BGUnityAds.Instance != null && Application.loadedLevel >= 12 ) {
					// Next(200) gives 0–199, so a weight of 0.6 shows an ad only on a 0. Each
					// reload without an ad adds 0.2, and showing one resets the weight to 0.
					if ( unityAdChance >=  random.Next( 200 ) ) {
						PlayerPrefs.SetFloat( pref_chance, 0.0f );
						BGUnityAds.Instance.ShowAds();
					}
					else {
						PlayerPrefs.SetFloat( pref_chance, unityAdChance + 0.2f );
					}
				}
			}
		}
		else if ( BGUnityAds.Instance != null && Application.loadedLevel >= 12 ) {
			if ( unityAdChance >=  random.Next( 200 ) ) {
				PlayerPrefs.SetFloat( pref_chance, 0.0f );
				BGUnityAds.Instance.ShowAds();
			}
			else {
				PlayerPrefs.SetFloat( pref_chance, unityAdChance + 0.2f );
			}
		}
		PlayerPrefs.SetInt( pref_score, deaths );

		Application.LoadLevel( Application.loadedLevel );
	}

	bool isGrounded(){
		checkGround = transform.position;
		checkGround.y -= 0.5f;
		if (Physics2D.Linecast(transform.position, checkGround, 1 << LayerMask.NameToLayer("Ground"))) {
			return true;
		}
		return false;
	}
	
	private IEnumerator SendFinishAnalytics()
	{
		if ( BGUnityAnalytics.Instance != null ) {
			BGUnityAnalytics.Instance.LogEvent( BGUnityAnalytics.CATEGORY_PROGRESSION,
			                                   BGUnityAnalytics.EVENT_ACTION_SUCCESS,
			                                   string.Empty,
			                                   Application.loadedLevel - 3 );		
		}

		
		yield return null;
	}

	void OnApplicationPause ( bool paused ) {
		
		PlayerPrefs.SetInt( pref_score, deaths );

		//Store Level
		PlayerPrefs.SetInt( pref_cont, Application.loadedLevel );

		if ( paused && BGUnityAnalytics.Instance != null ) {
			BGUnityAnalytics.Instance.LogEvent( BGUnityAnalytics.CATEGORY_PROGRESSION,
			                                   BGUnityAnalytics.EVENT_ACTION_EXIT,
			                                   string.Empty,
			                                   Application.loadedLevel - 3 );
		}
	}

	//From hex to Unity Format
	Color HexToColor ( string hex ) {
		
		// Reads only the first six hex digits and always sets alpha to 255, so the eight-digit
		// white string gives opaque white.
		byte r = byte.Parse( hex.Substring( 0, 2 ), System.Globalization.NumberStyles.HexNumber );
		byte g = byte.Parse( hex.Substring( 2, 2 ), System.Globalization.NumberStyles.HexNumber );
		byte b = byte.Parse( hex.Substring( 4, 2 ), System.Globalization.NumberStyles.HexNumber );
		
		return new Color32(r, g, b, 255);
	}
}
