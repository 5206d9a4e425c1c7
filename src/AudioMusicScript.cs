/// <summary>
/// A music player that persists across scene loads. It adds its own AudioSource in Awake, plays the
/// assigned clip from Start, and can be paused, resumed or retuned. Setting kill from the inspector
/// or other code makes it destroy itself on the next Update.
/// </summary>
public class AudioMusicScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioClip audioMusicClip;
	private UnityEngine.AudioSource audioSource;
	public bool loop = true;
	private bool paused;
	public bool kill;


	public static AudioMusicScript Instance { get; private set; }

	private void Awake() {
		// A duplicate destroys its own object, but the rest of Awake still runs on it, while
		// Instance keeps pointing at the first copy.
		if (Instance != null && Instance != this) {
			UnityEngine.Object.Destroy(this.gameObject);	
		} else {
			Instance = this;
		}
		
		audioSource = gameObject.AddComponent<UnityEngine.AudioSource>();
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}

	// Use this for initialization
	private void Start ()
	{
		audioSource.clip = audioMusicClip;
		audioSource.loop = loop;
		audioSource.Play();
	}

	private void Update ()
	{
		if (kill) {
			// kill is cleared before Destroy, so the flag does not stay set while the object is
			// being removed.
			kill = false;
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public void PlayPauseMusic()
	{
		// paused tracks this component's own toggle rather than the AudioSource state, so each
		// call flips relative to the previous call.
		if (!paused) {
			audioSource.Pause();
			paused = true;
		} else {
			audioSource.Play();
			paused = false;
		}
	}

	public void SetVolumePitch(float volume, float pitch)
	{
		audioSource.volume = volume;
		audioSource.pitch = pitch;
	}

}
