/*
 * Sizes and stacks one drawer menu button from screen DPI, and on tap toggles the drawer and tells
 * GameController which item was chosen.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuBtn : MonoBehaviour {
	public Text text;

	float unit_px;
	RectTransform rect;
	NaviUi navigator;
	GameController gameController;

	// Use this for initialization
	void Start () {
		rect = GetComponent<RectTransform> ();

		unit_px = (Screen.dpi > 0 ? Screen.dpi : 326) / 2.9f;

		GameObject menu = GameObject.FindWithTag ("Menu");
		int num = menu.transform.childCount;

		// num is the menu's child count when this Start runs. With one child the button is 20 px
		// taller; later buttons sit num-1 heights plus 20 lower.
		rect.sizeDelta = new Vector2 (unit_px * 3.25f, unit_px + (num == 1 ? 20 : 0));
		text.fontSize = (int)(unit_px / 2.5f);

		rect.anchoredPosition = new Vector2(0 , - unit_px * (num-1) - (num > 1 ? 20 : 0));

		GameObject navi = GameObject.FindWithTag ("Navigator");
		navigator = navi.GetComponent<NaviUi> ();

		GameObject gameCon = GameObject.FindWithTag ("GameController");
		gameController = gameCon.GetComponent<GameController> ();
	}

	public void onClick(){
		navigator.MoveDrawer ();
		gameController.SelectMenu (gameObject);
	}
}
