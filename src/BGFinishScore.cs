/// <summary>
/// When the scene starts, writes a completion message containing the static death count into this
/// object's Text component.
/// </summary>
public class BGFinishScore: UnityEngine.MonoBehaviour
{
	private UnityEngine.UI.Text score;
	
	// Use this for initialization
	private void Start ()
	{
	
		score= gameObject.GetComponent<UnityEngine.UI.Text>();
		score.text = "You complete all levels with " + BoxBehaviourScript.deaths.ToString() + " deaths.";
	}
}
