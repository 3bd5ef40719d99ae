/*
 * On start, lowers this panel's top anchor so that a strip one unit plus two pixels tall stays
 * free above it.
 */
using UnityEngine;

public class BasePanelContent : MonoBehaviour {

	private RectTransform r_;
	private float unit_px;

	// Use this for initialization
	void Start () {
		r_ = GetComponent<RectTransform> ();

		unit_px = (Screen.dpi>0  ? Screen.dpi : 326) / 2.9f;
		r_.anchorMax = new Vector2 (1, (Screen.height - (unit_px + 2)) / Screen.height);
	}
}
