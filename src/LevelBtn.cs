/*
 * Draws one level button's board preview and, when tapped, slides the level list aside to bring in
 * a fresh board. Start fits the button into the layout and caches both controllers, and TodaySet
 * later feeds it a puzzle through SetPan. SelectLevel instantiates the board, posts a request for
 * that level's problem and starts MoveLayout. The request and the slide can finish in either
 * order, and getOK and waitOK let whichever ends last release badukController.wait_ai_.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelBtn : MonoBehaviour {
	public GameObject badukobj;
	public LevelLayout layout;
	public GameObject rawRect;
	public RectTransform todayset;

	RectTransform r_;
	string state_;
	int level_;
	Baduk baduk;
	float anitime_w;
	GameController gameController;
	BadukController badukController;
	bool getOK;
	bool waitOK;

	// Use this for initialization
	void Start () {
		// Pixels per second for the slide. In MoveLayout the ratio reduces to deltaTime*5, so
		// todayset's anchor moves 1.25 widths per second.
		anitime_w = Screen.width*5; // 5 screen per sec.

		r_ = GetComponent<RectTransform> ();
		// Layout values are in units of layout.divWidth across the width, ratio converts units to
		// pixels, and vertical anchors are measured down from the top. E.g. width 1000, divWidth
		// 10, height 1600, top 2 and bottom 6 give y anchors 0.625 to 0.875.
		float ratio = r_.rect.width/layout.divWidth;
		float screenh = r_.rect.height;
		r_.anchorMin = new Vector2 (layout.left/layout.divWidth, (screenh-layout.bottom*ratio)/screenh);
		r_.anchorMax = new Vector2 (layout.right/layout.divWidth, (screenh-layout.top*ratio)/screenh);

		gameController = GameObject.FindWithTag ("GameController").GetComponent<GameController>();
		badukController = GameObject.FindWithTag ("BadukController").GetComponent<BadukController>();
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// N is the smallest integer with N*N at least pan.Length, so an 81-character pan gives a 9 by
	/// 9 grid read row by row.
	/// </summary>
	public void SetPan(string pan, int level){
		int N = 0;
		while (N*N < pan.Length) {
			N++;
		}
		state_ = pan;
		level_ = level;
		// The grid spans half the button width, offset a quarter width from the anchor. Width 400
		// and N 9 put cells about 22 px apart, each 1 px smaller to leave a gap.
		float divW = r_.rect.width/4;
		float unitW = r_.rect.width/2/N;
		int p = 0;
		for (int i=0; i<N; i++) {
			for (int j=0; j<N; j++) {
				GameObject cell = Instantiate (rawRect, Vector3.zero, Quaternion.identity) as GameObject;
				RawImage cell_ri = cell.GetComponent<RawImage> ();
				RectTransform cell_r = cell.GetComponent<RectTransform> ();
				cell_r.SetParent (r_);
				cell_r.anchoredPosition = new Vector2 (divW + j*unitW, - divW - i*unitW);
				cell_r.sizeDelta = new Vector2 (unitW-1, unitW-1);
				// '.' cells get a fixed colour and 'B' cells black; any other character keeps the
				// prefab's colour.
				if (pan[p] == '.') {
					cell_ri.color = new Color (0xA0/255.0f, 0x5C/255.0f, 0x00);
				} else if (pan[p] == 'B') {
					cell_ri.color = new Color (0x00, 0x00, 0x00);
				}
				p++;
			}
		}
	}
	public void SelectLevel(){
		if (state_ == null || state_.Length == 0 || gameController.screenSlide) {
			return;
		}
		if (gameController == null) {
			gameController = GameObject.FindWithTag ("GameController").GetComponent<GameController>();
		}
		if (badukController == null) {
			badukController = GameObject.FindWithTag ("BadukController").GetComponent<BadukController>();
		}
		if (gameController == null || badukController == null) {
			return;
		}
		GameObject badukr_obj = Instantiate (badukobj, Vector3.zero, Quaternion.identity) as GameObject;
		baduk = badukr_obj.GetComponent<Baduk>();
		RectTransform badukr = null;
		if (badukr_obj != null && baduk != null) {
			badukr = badukr_obj.GetComponent<RectTransform>();
			GameObject backGround = GameObject.Find("Background");
			if(backGround != null){
				badukr.SetParent(backGround.GetComponent<RectTransform>());
			}
		} else {
			return;
		}

		// Set before the slide so further taps return early; MoveLayout clears it when done.
		gameController.screenSlide = true;

		// hide drawer button
		GameObject drawer = GameObject.Find ("Drawer");
		if (drawer != null) {
			drawer.GetComponent<Image> ().enabled = false;
			drawer.GetComponent<Button> ().enabled = false;
		}
		// but reveal back button
		GameObject backBtn = GameObject.Find ("BackBtn");
		if (backBtn != null) {
			backBtn.GetComponent<Image> ().enabled = true;
			backBtn.GetComponent<Button> ().enabled = false; // trigger after anim
		}

		getOK = false;
		waitOK = false;
		GET (GameController.api_adr + "appApi/daily/todayprob/" + (level_+1));

		StartCoroutine (MoveLayout (badukr));
	}

	/// <summary>
	/// Board anchors follow 1 + 4 × todayset's x, so as todayset's x goes from 0 to -0.25 the
	/// board's goes from 1 to 0. The loop stops before a step would pass -0.25, and the anchors set
	/// after it snap the board to full screen.
	/// </summary>
	IEnumerator MoveLayout(RectTransform badukr){
		yield return new WaitForEndOfFrame ();
		while (true) {
			float ratio = Time.deltaTime * anitime_w / Screen.width;
			if(todayset.anchorMin.x - ratio*0.25f < -0.25f){ // arrive target
				break;
			}
			todayset.anchorMin = new Vector2(Mathf.Max(todayset.anchorMin.x - ratio*0.25f, -0.25f), 0);
			todayset.anchorMax = new Vector2(todayset.anchorMin.x + 1, 1);
			badukr.anchorMin = new Vector2(1+todayset.anchorMin.x*4 , 0);
			badukr.anchorMax = new Vector2(2+todayset.anchorMin.x*4 , 1);

			yield return new WaitForEndOfFrame ();
		}
		Debug.Log("LevelBtn Clicked Completed");

		badukr.anchorMin = new Vector2(0, 0);
		badukr.anchorMax = new Vector2(1, 1);
		gameController.SetBaduk (level_);

		badukController.baduk =  baduk;
		badukController.todaySet = todayset.GetComponent<TodaySet>();
		// If the request is still out, hold the board with wait_ai_ and let WaitForRequest release
		// it.
		if (!getOK) {
			badukController.wait_ai_ = true;
			waitOK = true;
		}

		gameController.screenSlide = false;

		// but revert position of todayset
		todayset.anchorMin = new Vector2(-1, 0);
		todayset.anchorMax = new Vector2(0, 1);

		// up back btn clickable before Initial baduk
		GameObject obj = GameObject.Find ("BackBtn");
		if (obj != null) {
			obj.GetComponent<Button> ().enabled = true;
		}

		yield return new WaitForEndOfFrame();

		badukController.Initialize ();
		baduk.SetTitleText (LanguagePack.Get ("Today Set") + " : " + GetComponentInChildren<Text> ().text);
	}

	/// <summary>
	/// WWW sends the one-field form z=0 as a POST body, with the stored cookie header when there is
	/// one. The returned WWW is still in flight.
	/// </summary>
	public WWW GET(string url){
		WWWForm blankForm = new WWWForm ();
		blankForm.AddField ("z", 0);
		WWW www = null;
		if (gameController.GetCookie () == null) {
			www = new WWW (url, blankForm.data);
		} else {
			www = new WWW (url, blankForm.data, UnityCookies.GetCookieRequestHeader (gameController.GetCookie ()));
		}
		StartCoroutine (WaitForRequest (www));
		return www;
	}

	/// <summary>
	/// Stores response cookies on success. On either outcome it sets getOK and, if MoveLayout
	/// already set waitOK, clears wait_ai_.
	/// </summary>
	IEnumerator WaitForRequest(WWW www){
		yield return www;
		// check for errors
		if (www.error == null) {
			Debug.Log ("WWW Ok!: " + www.text);
			gameController.SetCookie(UnityCookies.ParseCookies(www));
		} else {
			Debug.Log ("WWW Error: "+ www.error);
		}
		// A failed request frees the board too; its first move then fails and goes back.
		getOK = true;
		if(waitOK){
			badukController.wait_ai_ = false;
		}
	}
}
