public class BGFinishHighScore: UnityEngine.MonoBehaviour
{
	private UnityEngine.UI.Text label;
	
	private string pref_highscore = "highscore";

	// Use this for initialization
	private void Start ()
	{
	
	
		label = gameObject.GetComponent<UnityEngine.UI.Text>();
		
		int new_highscore = BoxBehaviourScript.deaths;
		int old_highscore = UnityEngine.PlayerPrefs.GetInt(pref_highscore, new_highscore);
		
		// Fewer deaths is better: the label shows the smaller of this run's deaths and the stored
		// "highscore", and that best is stored.
		if(new_highscore < old_highscore)
		{
			old_highscore = new_highscore;
		}
		UnityEngine.PlayerPrefs.SetInt(pref_highscore, old_highscore);

		label.text = "Your highscore is " + old_highscore.ToString() + " .";

		// Submits this run's deaths, not the value shown in the label.
		BGPlayServices.Instance.SubmitLeaderBoard(new_highscore);
	}
}
