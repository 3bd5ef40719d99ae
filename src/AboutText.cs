/*
 * Builds the localized About text from LanguagePack entries plus a contact line, sizes its font
 * from the screen DPI, then passes the text's preferred height to Padder.
 */
using UnityEngine;
using UnityEngine.UI;

public class AboutText : MonoBehaviour {
	public  ScrollViewPadderLR Padder;
	Text t_;
	float unit_px;

	// Use this for initialization
	void Start () {
		t_ = GetComponent<Text>();
		unit_px = ( Screen.dpi > 0 ) ? ( Screen.dpi ): 326;
		unit_px /= 2.9f;
		string s = string.Empty;
		s += LanguagePack.Get("DailyDorrilor") + "\n\n";
		s += LanguagePack.Get("DailyDorrilor About 1") + "\n";
		s += LanguagePack.Get("DailyDorrilor About 2") + "\n";
		s += LanguagePack.Get("DailyDorrilor About 3") + "\n";
		s += LanguagePack.Get("DailyDorrilor About 4") + "\n";
		s += LanguagePack.Get("DailyDorrilor About 5") + "\n\n";
		s += LanguagePack.Get("Contact") + " : contact(at)mail.example\n\n";
		s += LanguagePack.Get("Produced By") + "\n\n";
		// When DPI is 0 (unknown) it falls back to 326, giving unit_px about 112.4 and a font size
		// of 44.
		t_.fontSize = (int)(unit_px/2.5f);
		t_.text = s;
		Debug.Log("at start");
		Padder.SetHeight(t_.preferredHeight);
	}
	
}
