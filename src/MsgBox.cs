/*
 * Shows a message panel sized to its text and pauses the board while open. SetText saves
 * badukController.wait_ai_ and forces it true, and ClickOK restores the saved value and hides the
 * box, so SetText must come first.
 */
using UnityEngine;
using UnityEngine.UI;

public class MsgBox : MonoBehaviour {
	public RectTransform msgPanel;
	public Text msgText;
	public RectTransform msgBtnOK;
	public Text msgBtnText;
	public BadukController badukController;
	
	float unit_px;
	float padding;
	RectTransform r_;
	bool wait_ai_last_;

	void Awake () {
		r_ = GetComponent<RectTransform> ();
		unit_px = (Screen.dpi>0? Screen.dpi : 326)/2.9f;
		padding = Screen.width/28;
		msgText.fontSize = (int)(unit_px/2.5f);
		msgBtnText.fontSize = (int)(unit_px/2.5f);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetText(string msg){
		msgText.text = msg;
		float preferH = msgText.preferredHeight;

		Debug.Log ("preferedheight: " + preferH);

		// The panel spans 1/14 to 13/14 of the width, with its top unit_px+2*padding below the
		// screen top. Its height is the text's preferred height plus six paddings and the 3/4-unit
		// OK button.
		msgPanel.anchorMin = new Vector2 (1.0f/14.0f, 1 - (unit_px + padding*8 + unit_px*3/4 + preferH) / r_.rect.height);
		msgPanel.anchorMax = new Vector2 (13.0f/14.0f, 1 - (unit_px + padding*2) / r_.rect.height);

		msgText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -padding*2);

		msgBtnOK.anchoredPosition = new Vector2 (0, padding*2 + unit_px*3/4);
		msgBtnOK.sizeDelta = new Vector2 (0, unit_px*3/4);
		
		msgBtnText.text = LanguagePack.Get ("OK");

		wait_ai_last_ = badukController.wait_ai_;
		badukController.wait_ai_ = true;
	}

	public void ClickOK(){
		badukController.wait_ai_ = wait_ai_last_;
		gameObject.SetActive (false);
	}
}
