// Stand-in for the Google Analytics plugin: a screen view is written to the log.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	public void LogScreen (string title) {
		Debug.Log ("Analytics screen: " + title);
	}
}
