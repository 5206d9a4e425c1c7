/*
 * Keeps one Unity Analytics helper alive across scenes, starting the SDK on Start. Each custom
 * event is named by its category string and carries a dictionary keyed by the EVENT_ACTION,
 * EVENT_LABEL and EVENT_VALUE constants, with the action usually one of the EVENT_ACTION_*
 * strings. Callers reach it through Instance after checking it for null.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using System.Collections.Generic;

public class BGUnityAnalytics : MonoBehaviour {

	public const string CATEGORY_PROGRESSION = "cat_progression";
	public const string CATEGORY_ACHIEVEMENT = "cat_achievement";

	public const string EVENT_ACTION = "event_action";
	public const string EVENT_LABEL = "event_label";
	public const string EVENT_VALUE = "event_value"; 

	public const string EVENT_ACTION_START = "ea_start";
	public const string EVENT_ACTION_FAIL = "ea_fail";
	public const string EVENT_ACTION_SUCCESS = "ea_success";
	public const string EVENT_ACTION_EXIT = "ea_exit";
	public const string EVENT_ACTION_OCCURRED = "ea_occurred";

	private const string projectId = "YOUR_UNITY_ANALYTICS_PROJECT_ID";


	// Use this for initialization
	void Awake () {
		if ( Instance != null && Instance != this ) {
			Destroy( this.gameObject );
		} else {
			Instance = this;
		}
		DontDestroyOnLoad( this.gameObject );
	}
	
	void Start () {
		UnityAnalytics.StartSDK( projectId );
	}

	public static BGUnityAnalytics Instance {
		get;
		private set;
	}

	/// <summary>
	/// The category becomes the event name, and the action, label and numeric value travel as three
	/// parameters under fixed keys.
	/// </summary>
	public void LogEvent( string eventCategory, string eventAction, string eventLabel, long value )
	{
		UnityAnalytics.CustomEvent( eventCategory, new Dictionary<string, object>
		{
			{ EVENT_ACTION, eventAction },
			{ EVENT_LABEL, eventLabel },
			{ EVENT_VALUE, value }
		});
	}

	/// <summary>
	/// Sends only the action entry, with no label or value keys.
	/// </summary>
	public void LogEvent( string eventCategory, string eventAction )
	{
		UnityAnalytics.CustomEvent( eventCategory, new Dictionary<string, object>
		{
			{ EVENT_ACTION, eventAction }
		});
	}

}
