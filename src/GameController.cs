/*
 * Runs the main screen. It loads language data in Awake, restores a saved cookie map in Start, and
 * then builds one menu button per entry, one frame apart. SelectMenu turns a clicked button into
 * its index: entry 1 opens a link, while entries 0 and 2 clear the background and spawn a subpage.
 * The class also stores daily puzzle progress in PlayerPrefs as a bitmask that resets when the day
 * id changes. It passes problem data from the parallel pans_, kill_ and rate_ lists on to
 * BadukController.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;

public class GameController : MonoBehaviour {


	public GameObject menu;
	public GameObject menuBtn;
	public GameObject background;

	public GameObject about;

	public GameObject todayset;

	public BadukController badukController;

	public MsgBox msgBox;

	public GameObject drawer;
	public GameObject backBtn;

	public bool screenSlide;

	public static string api_adr = "https://dorrilor.example/";

	public int dayid_;

	public ArrayList pans_;
	public ArrayList kill_;
	public ArrayList rate_;

	private ArrayList menuObj;
	private Dictionary<string, string> cookie;

	void Awake() {
		LanguagePack.LoadLanguage ();
	}

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.HasKey ("Cookie")) {
			JSONObject j = new JSONObject(PlayerPrefs.GetString("Cookie"));
			cookie = new Dictionary<string, string>();
			// Rebuilds the map pair by pair from the JSON object's keys and values, reversing what
			// SetCookie writes.
			for (int i = 0; i < j.Count; ++i) {
				cookie.Add (j.keys [i], j.list [i].str);
			}
		}
		StartCoroutine (AddMenu ());
	}

	IEnumerator AddMenu() {

		ArrayList menus = new ArrayList ();
		menuObj = new ArrayList ();

		// 메뉴 텍스트를 리스트에 넣기
		menus.Add (LanguagePack.Get("Today Set"));
		menus.Add (LanguagePack.Get("Sahwalcom"));
		menus.Add (LanguagePack.Get("About"));

		foreach (string menu in menus) {
			// 메뉴 텍스트만 다를 뿐, 모든 메뉴의 형태는 동일
			GameObject menuBtnObj = (GameObject)Instantiate (menuBtn, Vector3.zero, Quaternion.identity);

			// The order of buttons in menuObj matches the menus list, and SelectMenu relies on
			// that order for indexes 0, 1 and 2.
			menuObj.Add (menuBtnObj);

			Text menuText = menuBtnObj.GetComponentInChildren<Text> ();
			menuText.text = menu;

			menuBtnObj.transform.SetParent (this.menu.transform);

			// Because of this wait, the menu fills in over several frames rather than all at once.
			yield return new WaitForEndOfFrame ();
		}
	}

	public void SelectMenu(int idx) {
		SelectMenu (menuObj [idx]);
	}

	public void SelectMenu(object o) {
		int idx = -1;
		// The index is found by equality. An object that is not in menuObj makes the method return
		// with no effect.
		for (int i = 0; i < menuObj.Count; ++i) {
			if (o.Equals (menuObj [i])) {
				idx = i;
				break;
			}
		}
		if (idx < 0)
			return;

		if (idx == 1) {
			Application.OpenURL (LanguagePack.Get("Android App Link"));
			return;
		}

		// Destroys any open subpage and swaps the back button for the drawer button again.
		if (background.transform.childCount > 0) {
			for (int i = background.transform.childCount - 1; i >= 0; --i) {
				Destroy (background.transform.GetChild (i).gameObject);
			}
			drawer.GetComponent<Image> ().enabled = true;
			drawer.GetComponent<Button> ().enabled = true;

			backBtn.GetComponent<Image> ().enabled = false;
			backBtn.GetComponent<Button> ().enabled = false;
		}

		if (idx == 0) {
			GameObject submenu = (GameObject)Instantiate (todayset, Vector3.zero, Quaternion.identity);
			submenu.transform.SetParent (background.transform);
		}

		if (idx == 2) {
			GameObject subpage = (GameObject)Instantiate (about, Vector3.zero, Quaternion.identity);
			subpage.transform.SetParent (background.transform);
		}

	}

	public void SetBaduk(int index) {
		Debug.Log ("kill type: " + kill_[index].GetType());
		Debug.Log ("rate type: " + rate_[index].GetType());
		// All three lists are read at the same index and must hold a string, a bool and an int
		// there. The level passed on is one-based.
		badukController.SetProblem (pans_[index] as string, dayid_, (bool)kill_ [index], index + 1, (int)rate_[index]);
	}

	public void MsgBox(string msg) {
		msgBox.gameObject.SetActive (true);
		msgBox.SetText (msg);
	}

	public void SetDayId(int dayid) {
		dayid_ = dayid;
		if (!PlayerPrefs.HasKey ("dayid"))
			PlayerPrefs.SetInt ("dayid", -1);

		// A new day id clears the solved mask. The -1 default makes the first call store the id
		// for any id other than -1.
		if (PlayerPrefs.GetInt ("dayid") != dayid) {
			PlayerPrefs.SetInt ("dayid", dayid);
			PlayerPrefs.SetInt ("solved", 0);
		}
	}

	public int GetSolved() {
		return PlayerPrefs.GetInt ("solved");
	}

	public void SetSolved(int level) {
		Debug.Log ("level: " + level);
		int orig = PlayerPrefs.GetInt ("solved");
		// Level n sets bit n-1. For example, solving level 3 with a stored mask of 1 saves 1 | 4 =
		// 5.
		PlayerPrefs.SetInt ("solved", orig | (1 << (level - 1)));
	}

	public void SetCookie(Dictionary<string, string> cookie) {
		this.cookie = cookie;

		JSONObject j = new JSONObject (JSONObject.Type.OBJECT);
		foreach (KeyValuePair<string, string> ent in cookie) {
			j.AddField (ent.Key, ent.Value);
		}
		// Saves the map as a flat JSON object of strings, which Start reads back on the next
		// launch.
		PlayerPrefs.SetString ("Cookie", j.Print());
	}

	public Dictionary<string, string> GetCookie() {
		return cookie;
	}
}
