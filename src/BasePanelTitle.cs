/*
 * On start, sizes and places a title text using a unit derived from screen DPI, which falls back
 * to 326 when Screen.dpi is not positive. It then replaces the text with the LanguagePack entry
 * keyed by the text set in the editor.
 */
using UnityEngine;

using UnityEngine.UI;

public class BasePanelTitle : MonoBehaviour {

	private float unit_px;
	private RectTransform r_;
	private Text t_;

	// Use this for initialization
	void Start () {
		r_ = GetComponent<RectTransform> ();
		t_ = GetComponent<Text> ();

		unit_px = (Screen.dpi>0  ? Screen.dpi : 326) / 2.9f;
		r_.anchoredPosition = new Vector2 (unit_px * 1.25f, 0);

		GameObject naviObj = GameObject.FindWithTag ("Navigator");
		RectTransform nr_ = naviObj.GetComponent<RectTransform> ();

		// The width is the Navigator-tagged object's width minus the 1.25-unit left offset, and
		// the height is one unit.
		r_.sizeDelta = new Vector2 (nr_.rect.width - unit_px * 1.25f, unit_px);
		t_.fontSize = (int)(unit_px / 2.5f);

		t_.text = LanguagePack.Get(t_.text);
	}

	// Update is called once per frame
	void Update () {

	}
}
