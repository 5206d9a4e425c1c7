/// <summary>
/// Sets the orthographic size from the screen aspect at scene start: 6 for at least 1.7 (16:9 is
/// 1.78), 7 for at least 1.5, and 8 for narrower screens.
/// </summary>
public class BGCamera: UnityEngine.MonoBehaviour
{
	private UnityEngine.Camera cam;
	private float aspectRatio;


	private void Start()
	{
		cam = gameObject.GetComponent<UnityEngine.Camera>();
		aspectRatio = cam.aspect;
		if(aspectRatio >= 1.7f)
		{
			cam.orthographicSize = 6.0f;
		}
		else if(aspectRatio >= 1.5f)
		{
			cam.orthographicSize = 7.0f;
		}
		else
		{
			cam.orthographicSize = 8.0f;
		}
	}
		


}
