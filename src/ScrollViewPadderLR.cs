using UnityEngine;
using UnityEngine.UI;

public class ScrollViewPadderLR : MonoBehaviour {
	public RectTransform PadderTB;

	RectTransform r_;
	float padding;

	/// <summary>
	/// Runs lazily, because SetHeight can be called before Start.
	/// </summary>
	void Initialize(){
		r_ = GetComponent<RectTransform> ();
		padding = r_.rect.width / 12;
	}

	// Use this for initialization
	void Start () {
		if (r_ == null) {
			Initialize();
		}
		Debug.Log ("svp start");
	}

	public void SetHeight(float height){
		// set myself's size to fit height. it will set by parent space
		if (r_ == null) {
			Initialize();
		}
		r_.sizeDelta = new Vector2 (0, height + padding*2);
		// Insets PadderTB by padding above and below, as fractions of the total height. Height 300
		// with padding 50 gives a total of 400 and anchors of 0.125 to 0.875.
		PadderTB.anchorMin = new Vector2 (0, padding/(height+padding*2));
		PadderTB.anchorMax = new Vector2 (1, (height+padding)/(height+padding*2));

		Debug.Log ("svp setheight");
	}
}
