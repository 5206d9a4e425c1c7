/// <summary>
/// Awards Play Games achievements and logs a matching analytics event when the scene starts. The
/// choice depends on the loaded scene index and, for some achievements, on the static death count
/// kept by BoxBehaviourScript. Scenes 7, 12, 15, 19, 22 and 26 each map to one achievement through
/// an else-if chain. Scene 72 is tested separately and can award up to three achievements at once.
/// Nothing is submitted unless both service singletons exist.
/// </summary>
public class AchievementScript: UnityEngine.MonoBehaviour
{

	// Use this for initialization
	private void Start ()
	{
		// Both singletons are used without further checks below, so a missing one ends the method
		// before any submission or log.
		if (BGPlayServices.Instance == null) {
			return;
		}

		if (BGUnityAnalytics.Instance == null) {
			return;
		}
		if (UnityEngine.Application.loadedLevel == 7) {
			BGPlayServices.Instance.SubmitAchievement (BGPlayServices.FRESHMEN);
			BGUnityAnalytics.Instance.LogEvent (BGUnityAnalytics.CATEGORY_ACHIEVEMENT, BGPlayServices.FRESHMEN);
		
		} else if (UnityEngine.Application.loadedLevel == 12 && BoxBehaviourScript.deaths == 0) {
			// This branch runs only when scene 12 loads with deaths still 0. After even one death
			// the chain falls through, and scene 12 awards nothing.
			BGPlayServices.Instance.SubmitAchievement (BGPlayServices.OBSTACLE_DOMINATOR);
			BGUnityAnalytics.Instance.LogEvent (BGUnityAnalytics.CATEGORY_ACHIEVEMENT, BGPlayServices.OBSTACLE_DOMINATOR);

		} else if (UnityEngine.Application.loadedLevel == 15) {
			BGPlayServices.Instance.SubmitAchievement (BGPlayServices.RABBITS_BURROW);
			BGUnityAnalytics.Instance.LogEvent (BGUnityAnalytics.CATEGORY_ACHIEVEMENT, BGPlayServices.RABBITS_BURROW);
			
		} else if (UnityEngine.Application.loadedLevel == 19) {
			BGPlayServices.Instance.SubmitAchievement (BGPlayServices.JUMPER);
			BGUnityAnalytics.Instance.LogEvent (BGUnityAnalytics.CATEGORY_ACHIEVEMENT, BGPlayServices.JUMPER);
		} else if (UnityEngine.Application.loadedLevel == 22) {
			BGPlayServices.Instance.SubmitAchievement (BGPlayServices.I_SURRENDER);
			BGUnityAnalytics.Instance.LogEvent (BGUnityAnalytics.CATEGORY_ACHIEVEMENT, BGPlayServices.I_SURRENDER);
		} else if (UnityEngine.Application.loadedLevel == 26) {
			BGPlayServices.Instance.SubmitAchievement (BGPlayServices.PIXEL_RAIN);
			BGUnityAnalytics.Instance.LogEvent (BGUnityAnalytics.CATEGORY_ACHIEVEMENT, BGPlayServices.PIXEL_RAIN);
		}

		// These three checks are separate ifs rather than part of the chain. With 0 deaths, scene
		// 72 awards OLYMPIC_CHAMPION, GOD and TRY_HARD together; with 150 deaths it awards
		// OLYMPIC_CHAMPION and TRY_HARD; with 301 deaths it awards only OLYMPIC_CHAMPION.
		if(UnityEngine.Application.loadedLevel == 72){
			BGPlayServices.Instance.SubmitAchievement (BGPlayServices.OLYMPIC_CHAMPION);
			BGUnityAnalytics.Instance.LogEvent (BGUnityAnalytics.CATEGORY_ACHIEVEMENT, BGPlayServices.OLYMPIC_CHAMPION);
		}

		if(UnityEngine.Application.loadedLevel == 72 && BoxBehaviourScript.deaths == 0){
			BGPlayServices.Instance.SubmitAchievement (BGPlayServices.GOD);
			BGUnityAnalytics.Instance.LogEvent (BGUnityAnalytics.CATEGORY_ACHIEVEMENT, BGPlayServices.GOD);	
		}
		
		if(UnityEngine.Application.loadedLevel == 72 && BoxBehaviourScript.deaths <= 300){
			BGPlayServices.Instance.SubmitAchievement (BGPlayServices.TRY_HARD);
			BGUnityAnalytics.Instance.LogEvent (BGUnityAnalytics.CATEGORY_ACHIEVEMENT, BGPlayServices.TRY_HARD);	
		}

	}
}
