/// <summary>
/// Shows progress as the loaded scene index minus 2 over the total scene count minus 4; for
/// example, scene 3 in a 74-scene build reads "1/70".
/// </summary>
public class BGLevels: UnityEngine.MonoBehaviour
{
	private UnityEngine.UI.Text levels;
	private void Start()
	{
		levels= gameObject.GetComponent<UnityEngine.UI.Text>();
		levels.text = (UnityEngine.Application.loadedLevel - 2) + "/" + (UnityEngine.Application.levelCount - 4);
	}
}
