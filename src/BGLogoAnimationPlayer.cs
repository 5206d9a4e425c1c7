/*
 * Module to load Main Level after Logo Animation
 */
public class BGLogoAnimationPlayer : UnityEngine.MonoBehaviour
{
	public float animationTimeLength;
	
	/*
	 * Start when level is loaded
	 */
	private void Start ()
	{
		// Invoke finds the method by name, so renaming LoadMainScene silently stops the scene
		// change.
		base.Invoke ("LoadMainScene", animationTimeLength);
	}
	
	/*
	 * Loading main level after Logo Animation
	 */
	private void LoadMainScene ()
	{
		UnityEngine.Application.LoadLevel (1);
	}
}
