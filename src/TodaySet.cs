/*
 * Loads today's three puzzles from the server and fills in the level buttons, success rates,
 * solved marks and a live countdown. Start sends the request. WaitForRequest parses the JSON,
 * calls SetPan on easy, medium and hard, and stores the pan, kill and rate lists on
 * GameController. It then starts TimeLeftFlow, which refreshes the remaining time about once a
 * second and selects menu 0 when it runs out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class TodaySet : MonoBehaviour {
	public GoogleAnalyticsV3 googleAnalytics;
	public LevelBtn easy, medium, hard;
	public Text easyRate, mediumRate, hardRate;
	public GameObject rawRect;
	public Text todayInfo;
	public GameObject solved;

	GameController gameController;
	TimeLeft timeLeft;
	string today_date;

	// Use this for initialization
	void Start () {
		RectTransform tsr = GetComponent<RectTransform> ();
		tsr.anchoredPosition = Vector2.zero;
		tsr.sizeDelta = Vector2.zero;

		GameObject gcobj = GameObject.FindWithTag ("GameController");
		gameController = gcobj.GetComponent<GameController> ();
		GET (GameController.api_adr+"appApi/daily/todayset");

		googleAnalytics.LogScreen ("Today Set");
	}

	// Update is called once per frame
	void Update () {
	}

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
	/// Adds every pair as a form field. The reply goes through the same WaitForRequest, so it is
	/// parsed as a today-set response.
	/// </summary>
	public WWW POST(string url, Dictionary<string, string> post)
	{
		WWWForm form = new WWWForm();
		foreach(KeyValuePair<string, string> post_arg in post)
		{
			form.AddField(post_arg.Key, post_arg.Value);
		}
		WWW www = null;
		if (gameController.GetCookie () == null) {
			www = new WWW (url, form);
		} else {
			www = new WWW (url, form.data, UnityCookies.GetCookieRequestHeader (gameController.GetCookie ()));
		}
		StartCoroutine(WaitForRequest(www));
		return www;
	}

	IEnumerator WaitForRequest(WWW www){
		yield return www;
		// check for errors
		if (www.error == null) {
			Debug.Log ("WWW Ok!: " + www.text);
			gameController.SetCookie(UnityCookies.ParseCookies(www));
			ArrayList pans = new ArrayList ();
			ArrayList kill = new ArrayList ();
			ArrayList rate = new ArrayList ();
			int dayid = -1;
			JSONObject j = new JSONObject (www.text);
			for (int i = 0; i < j.list.Count; i++) {
				if(j.keys[i].Equals("dayid")){
					Debug.Log ("dayid: " + j.list [i].n);
					// Numbers arrive as floats, and +0.5 rounds to the nearest integer before
					// truncation. dayid stays -1 if the key is absent.
					dayid = (int)(j.list [i].n+0.5f);
				}else if(j.keys[i].Equals("current")){
					// The first 8 characters become a dotted date split 4, 2, 2, and the rest is
					// parsed as HHMMSS. E.g. a tail 134530 gives 13:45:30, and reverse() turns it
					// into the 10:14:30 left in the day.
					today_date = j.list[i].str.Substring(0, 8);
					today_date = today_date.Substring(0, 4) + "." + today_date.Substring(4, 2) + "." + today_date.Substring(6);
					int current = int.Parse(j.list[i].str.Substring(8));
					timeLeft = new TimeLeft();
					timeLeft.h = current / 10000;
					timeLeft.m = current / 100 % 100;
					timeLeft.s = current % 100;
					timeLeft.reverse();
					timeLeft.last_time = Time.realtimeSinceStartup;
				}else{
					// Any other key holds the levels. Each entry's pan, kill (true when above 0)
					// and rate are appended in the order they appear.
					JSONObject level = j.list [i];
					for (int lvindex = 0; lvindex < level.list.Count; lvindex++) {
						JSONObject lvcount = level.list [lvindex];
						for (int countindex = 0; countindex < lvcount.list.Count; countindex++) {
							if(lvcount.keys[countindex].Equals("pan")){
								pans.Add (lvcount.list [countindex].str);
							}
							if(lvcount.keys[countindex].Equals("kill")){
								kill.Add (lvcount.list[countindex].n > 0f);
							}
							if(lvcount.keys[countindex].Equals("rate")){
								rate.Add ((int)(lvcount.list[countindex].n+0.5f));
							}
						}
					}
				}
			}
			// Needs at least three pans and three rates, with indexes 0, 1 and 2 taken as easy,
			// medium and hard.
			easy.SetPan(pans[0] as string, 0);
			medium.SetPan(pans[1] as string, 1);
			hard.SetPan(pans[2] as string, 2);
			
			for (int i = 0; i < 3; i++) {
				SetRate(i, (int)(rate[i]));
			}

			Debug.Log ("kill size: " + kill.Count);
			Debug.Log ("rate size: " + rate.Count);
			
			gameController.pans_ = pans;
			gameController.kill_ = kill;
			gameController.rate_ = rate;
			gameController.SetDayId(dayid); // after get kill ok
			
			// GetSolved is read as a bit mask: bit 0 is easy, bit 1 medium, bit 2 hard. E.g. 5
			// marks easy and hard.
			int solved_info = gameController.GetSolved();
			for (int lev = 1; lev <= 3; lev++) {
				if((solved_info & (1<<(lev-1))) > 0){
					makeSolvedMark (lev);
				}
			}
			
			StartCoroutine(TimeLeftFlow());
		} else {
			Debug.Log ("WWW Error: "+ www.error);
			// On failure no buttons are filled and no countdown starts.
			gameController.MsgBox (LanguagePack.Get ("Disconnected"));
		}
	}
	
	public void SetRate(int level, int rate){
		if(level == 0){
			easyRate.text = LanguagePack.Get("Success Rate") + " " + rate.ToString() + "%";
		}else if(level == 1){
			mediumRate.text = LanguagePack.Get("Success Rate") + " " + rate.ToString() + "%";
		}else if(level == 2){
			hardRate.text = LanguagePack.Get("Success Rate") + " " + rate.ToString() + "%";
		}
	}
	
	/// <summary>
	/// level is 1-based here, unlike SetRate; the mark is centred and tilted 30 degrees.
	/// </summary>
	public void makeSolvedMark(int level){
		RectTransform setlev;
		if (level == 1) {
			setlev = easy.GetComponent<RectTransform>();
		} else if (level == 2) {
			setlev = medium.GetComponent<RectTransform>();
		} else if (level == 3) {
			setlev = hard.GetComponent<RectTransform>();
		} else {
			return;
		}
		
		GameObject solvedmark = Instantiate(solved, Vector3.zero, Quaternion.identity) as GameObject;
		RectTransform markr = solvedmark.GetComponent<RectTransform> ();
		markr.SetParent (setlev);
		markr.anchoredPosition = Vector2.zero;
		markr.rotation = Quaternion.Euler (new Vector3 (0, 0, 30));
	}

	/// <summary>
	/// Each pass deducts the real time since the previous call, unaffected by Time.timeScale.
	/// </summary>
	IEnumerator TimeLeftFlow(){
		string txt = LanguagePack.Get ("Today Set") + "\n" + today_date + "\n\n" + LanguagePack.Get ("Time Left") + "\n";
		while (timeLeft.timeElapsed(Time.realtimeSinceStartup)) {
			todayInfo.text = txt + timeLeft.getTimeStr();
			yield return new WaitForSeconds(0.99f);
		}
		gameController.SelectMenu (0);
	}
}

[System.Serializable]
public class TimeLeft{
	public int h;
	public int m;
	public float s;
	public float last_time;

	public TimeLeft(){}

	public void reverse(){
		int rev = 86400;
		rev -= h*60*60+m*60+(int)s;

		h = rev / 3600;
		rev %= 3600;
		m = rev / 60;
		rev %= 60;
		s = rev;
	}

	/// <summary>
	/// Updates last_time and returns false once the elapsed time reaches what is left. Otherwise it
	/// rebuilds h, m and s, keeping the fraction in s. E.g. 0:01:00.5 minus 0.99 leaves 0:00:59.51.
	/// </summary>
	public bool timeElapsed(float cur_time){
		float time_elapsed = cur_time - last_time;
		last_time = cur_time;
		float left_time = h*3600 + m*60 + s;
		if (left_time <= time_elapsed) {
			return false;
		}
		left_time -= time_elapsed;
		h = 0;
		m = 0;
		s = 0;
		while (left_time >= 3600) {
			h++;
			left_time -= 3600;
		}
		while (left_time >= 60) {
			m++;
			left_time -= 60;
		}
		s = left_time;
		return true;
	}

	/// <summary>
	/// Zero-pads each part to two digits and truncates s, so h 3, m 7, s 5.8 gives 03:07:05.
	/// </summary>
	public string getTimeStr(){
		string str = string.Empty;
		if (h < 10) {
			str += '0';
		}
		str += h + ":";
		if (m < 10) {
			str += '0';
		}
		str += m + ":";
		if ((int)s < 10) {
			str += '0';
		}
		str += (int)s;
		return str;
	}
}
