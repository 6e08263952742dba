// Stand-in for the Google Analytics plug-in (not its code): each call prints one line through
// Debug.Log; no server is called.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {

	public void LogScreen(string title){
		Debug.Log("Analytics screen: " + title);
	}

	public void LogEvent(string category, string action, string label, long value){
		Debug.Log(string.Format("Analytics event: {0} / {1} / {2} / {3}", category, action, label, value));
	}
}
