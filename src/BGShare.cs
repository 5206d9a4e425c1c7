/*
 * Keeps one share helper alive across scene loads. ShareIntent wraps the caller's text in a fixed
 * title, two store links and hashtags, each joined by a newline and a space, and passes the result
 * to AndroidSocialGate's share intent.
 */
using UnityEngine;

public class BGShare : MonoBehaviour {

	private const string title = "Quby Jump";
	private const string picLink = "http://i.imgur.com/rKMY0qS.jpg";
	private const string linkPlay = "https://play.google.com/store/apps/details?id=kz.obvitra.games.tomatos";
	private const string linkStore = "https://itunes.apple.com/us/app/quby-jump/id1031455564?mt=8";
	private const string hashTags = "#qubyjump#bugartgames";


	// Use this for initialization
	void Awake () {
		// A later copy destroys its own GameObject, so Instance keeps pointing at the first one.
		if ( Instance != null && Instance != this ) {
			Destroy( this.gameObject );
		} else {
			Instance = this;
		}
		DontDestroyOnLoad( this.gameObject );
	}

	void Start () {
		
	}

	public static BGShare Instance {
		get;
		private set;
	}

	public void ShareIntent( string msg )
	{
		msg = title + "\n " +
			msg + "\n " +
			linkPlay + "\n " +
			linkStore + "\n " +
			hashTags;
		
		AndroidSocialGate.StartShareIntent( title, msg, string.Empty );
	}
}
