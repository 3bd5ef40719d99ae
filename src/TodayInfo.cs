using UnityEngine;

public class TodayInfo : MonoBehaviour {
	public LevelLayout layout;

	RectTransform r_;
	
	// Use this for initialization
	void Start () {
		r_ = GetComponent<RectTransform> ();
		float ratio = r_.rect.width/layout.divWidth;
		float screenh = r_.rect.height;
		// Same mapping as LevelBtn.Start: y is measured from the top and scaled by width, so the
		// layout keeps its proportions on any aspect ratio.
		r_.anchorMin = new Vector2 (layout.left/layout.divWidth, (screenh-layout.bottom*ratio)/screenh);
		r_.anchorMax = new Vector2 (layout.right/layout.divWidth, (screenh-layout.top*ratio)/screenh);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
