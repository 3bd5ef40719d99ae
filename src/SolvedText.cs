using UnityEngine;
using UnityEngine.UI;

public class SolvedText : MonoBehaviour {
	float unit_px;

	// Use this for initialization
	void Start () {
		Text txt = GetComponent<Text> ();
		
		unit_px = (Screen.dpi > 0 ? Screen.dpi : 326) / 2.9f;
		// Divides by 2.5 rather than 2.9, so the text is larger: 44 at 326 DPI.
		txt.fontSize = (int)(unit_px / 2.5f);
		txt.text = LanguagePack.Get (txt.text);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
