using UnityEngine;
using UnityEngine.UI;

public class LevelText : MonoBehaviour {
	float unit_px;

	// Use this for initialization
	void Start () {
		Text txt = GetComponent<Text> ();

		// Without a reported DPI, 326 is assumed. That gives unit_px ≈ 112.4 and a font size of
		// 38.
		unit_px = (Screen.dpi>0? Screen.dpi : 326)/2.9f;
		txt.fontSize = (int)(unit_px/2.9f);
		txt.text = LanguagePack.Get(txt.text);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
