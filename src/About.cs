using UnityEngine;

public class About : MonoBehaviour {
	public  GoogleAnalyticsV3 googleAnalytics;

	// Use this for initialization
	void Start() {
		RectTransform r = GetComponent<RectTransform>();
		// Zero offset and size make the page fill its anchor rectangle.
		r.anchoredPosition = Vector2.zero;
		r.sizeDelta = Vector2.zero;
		googleAnalytics.LogScreen("About");
	}
	// Update is called once per frame
	void Update() {
	}

}
