/// <summary>
/// Returns to scene index 1 whenever its click handler is called.
/// </summary>
public class BGBackButton: UnityEngine.MonoBehaviour
{


	public void OnBackButtonClick()
	{
		
		UnityEngine.Application.LoadLevel (1);
	}

}
