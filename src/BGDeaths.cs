/// <summary>
/// Puts the static death count from BoxBehaviourScript into this object's Text when the scene
/// starts.
/// </summary>
public class BGDeaths : UnityEngine.MonoBehaviour
{
	private UnityEngine.UI.Text deaths;
	private void Start()
	{
		deaths = gameObject.GetComponent<UnityEngine.UI.Text>();
		deaths.text = BoxBehaviourScript.deaths.ToString();
	}
}
