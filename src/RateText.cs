using UnityEngine;
using UnityEngine.UI;

public class RateText : MonoBehaviour {
	float unit_px;

	// Use this for initialization
	void Start () {
		Text txt = GetComponent<Text> ();
		unit_px = (Screen.dpi>0? Screen.dpi : 326)/2.9f;
		// At the fallback 326 DPI this gives a font size of 38.
		txt.fontSize = (int)(unit_px/2.9f);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
