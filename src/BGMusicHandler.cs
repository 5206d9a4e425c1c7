public class BGMusicHandler : UnityEngine.MonoBehaviour
{
	public static BGMusicHandler Instance { get; private set; }
	
	// Music in Menu Level
	public UnityEngine.AudioClip audioClipMenu;	
	
	// Music in Game Level
	public UnityEngine.AudioClip audioClipGame;
	
	// Audio Source on main game object
	private UnityEngine.AudioSource audioSource;
	
	// Whether loop music
	public bool loop = true;
	
	// Whether music is paused
	private bool pause;

	/// <summary>
	/// Keeps a single instance that survives scene loads. A second copy destroys its own object.
	/// </summary>
	private void Awake()
	{
		if (Instance != null && Instance != this) {
			UnityEngine.Object.Destroy (this.gameObject);
		} else {
			Instance = this;
		}
	
		UnityEngine.Object.DontDestroyOnLoad (gameObject);
	}
	
	/// <summary>
	/// audioSource is created only here, so the methods below must not run before this object's
	/// Start.
	/// </summary>
	private void Start ()
	{
		// Getting Audio Source
		this.audioSource = gameObject.AddComponent<UnityEngine.AudioSource> ();

		// Setting loop
		this.audioSource.loop = loop;
	}

	/// <summary>
	/// Assigning the clip and calling Play restarts the music from the beginning, even when it was
	/// already playing.
	/// </summary>
	public void PlayMusicMenu ()
	{
		this.audioSource.clip = this.audioClipMenu;
		this.audioSource.Play();
	}

	public void PlayMusicGame ()
	{
		this.audioSource.clip = this.audioClipGame;
		this.audioSource.Play();
	}

	public void DestroyInstance ()
	{
		UnityEngine.Object.Destroy (gameObject);
	}
	
	/// <summary>
	/// Muting works through volume alone, and playback continues. IsMusicDisabled reads the volume
	/// back, and the setting is not saved between launches.
	/// </summary>
	public void MusicEnable ()
	{	
		audioSource.volume = 0.7f;
	}

	public void MusicDisable ()
	{			
		audioSource.volume = 0.0f;
	}
	
	public bool IsMusicDisabled ()
	{
		// Any volume above zero counts as enabled.
		if (audioSource.volume > 0.0f) {
			return false;
		} else {
			return true;
		}
	}	
}
