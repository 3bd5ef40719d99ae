/*
 * Runs a single daily Go problem for the player. The player's move goes through PanV1.putStone,
 * then the board is sent to the server, which answers with the reply move, a WIN or LOSE verdict,
 * and on a solve a rate. Put and Refresh start a request that is sent by GET or POST and awaited
 * by WaitForRequest. Update calls ProcessResponse only once the reply has arrived and a short
 * delay has passed. SetProblem must run before the other methods, because it sets the board, the
 * side length n and a fresh ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using System;

public class BadukController : MonoBehaviour {

    public GoogleAnalyticsV3 googleAnalytics;
    public Baduk baduk;
    public TodaySet todaySet;
    public GameController gameController;
    /// <summary>
    /// Boards are row-major strings of n*n cells. pan_state_ keeps the starting position, and
    /// cur_pan_ is the position in play.
    /// </summary>
    public string pan_state_;
    public string cur_pan_;
    public int dayid_;
    public bool kill_;
    public bool first_;
    public int level_;
    public int percent_;
    public int kth_yes_;
    public int last_move_;
    public bool wait_ai_;
    /// <summary>
    /// This is the board side length. It is derived from the board string in SetProblem and used to
    /// turn a cell index into a row and column.
    /// </summary>
    int n;
    /// <summary>
    /// A response is processed only when resp_comp (the reply has arrived) and book_comp (book_time
    /// has passed) are both true. A book_time of 1e35 means the delay never expires.
    /// </summary>
    float book_time;
    bool book_comp, resp_comp;
    string resp_text;
    bool clear_;

    string[] level_names;

    GoogleMobileAds.Api.InterstitialAd interstitial;
    GoogleMobileAds.Api.AdRequest request;
    /// <summary>
    /// request_seed copies seed when a request is sent. A new problem draws a new seed, so a late
    /// reply to an old problem is dropped.
    /// </summary>
    int seed;
    int request_seed;
    

    /// Has to be called manually
    public void SetProblem(string _pan_state, int _dayid, bool _kill, int _level, int _percent)
    {
        pan_state_ = _pan_state;
        cur_pan_ = _pan_state;
        dayid_ = _dayid;
        kill_ = _kill;
        first_ = true;

        level_ = _level;
        percent_ = _percent;
        kth_yes_ = 0;
        last_move_ = -1;
        wait_ai_ = false;
        
        clear_ = false;

        seed = UnityEngine.Random.Range(123456789, 987654321);

        // This gives the smallest n with n*n at least the board length. For example, 81 cells give
        // n = 9.
        n = 0;
        while (n * n < _pan_state.Length) n++;

        googleAnalytics.LogScreen("Today Level " + level_);
        /// GoogleMobileAds
        if (interstitial != null) interstitial.Destroy();
        interstitial = new GoogleMobileAds.Api.InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
        request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
    }
    public void Reset()
    {
        first_ = true;
        cur_pan_ = pan_state_;
        last_move_ = -1;
        wait_ai_ = false;
    }
    public void Put(int y, int x)
    {
        Debug.Log("put! " + y + ", " + x);
        // The player plays 'B' when kill_ is set and 'W' otherwise, and the AI plays the other
        // colour. An unchanged board means the move was refused, so nothing is sent.
        string next = PanV1.putStone(cur_pan_, y, x, kill_ ? 'B' : 'W');
        if (next == cur_pan_) return;
        cur_pan_ = next;
        wait_ai_ = true;

        // For example, y = 2 and x = 3 on a 9-wide board give index 21. The server's move is
        // decoded the same way.
        last_move_ = y * n + x;

        baduk.drawPan(cur_pan_, last_move_);

        baduk.SetTurnText(!kill_ ? 'B' : 'W');

        // The whole board after the player's move is part of the URL path.
        string url = GameController.api_adr + "dailyApi/move/" + dayid_ + "/" + cur_pan_ + "/100";
        
        first_ = false;

        resp_comp = false;
        book_comp = false;
        // The reply is shown no sooner than 0.4 s after the move, even if it arrives earlier.
        book_time = Time.time + 0.4f;

        request_seed = seed;
        GET(url);
    }
    public void Refresh()
    {
        // Refresh does nothing until a move has been made in this attempt.
        if (first_) return;

        wait_ai_ = true;
        string url = GameController.api_adr + "dailyApi/refresh/100";

        resp_comp = false;
        book_comp = false;
        book_time = Time.time;

        request_seed = seed;
        GET(url);
    }
    public void Initialize()
    {
        baduk.drawPan(cur_pan_, last_move_);
        baduk.SetGreenCircle(level_*2+1, 0);
        baduk.SetRedXs();
        baduk.SetRate(percent_);
        baduk.SetTurnText(kill_ ? 'B' : 'W');
    }
    public void Draw()
    {
        baduk.drawPan(cur_pan_, last_move_);
    }
    void Start () {
        resp_comp = false;
        book_comp = false;
        // This keeps book_comp false until a request sets a real time.
        book_time = 1e35f;
        level_names = new string[3];
        level_names[0] = "Easy";
        level_names[1] = "Medium";
        level_names[2] = "Hard";
    }
	void Update () {
	    // Once the delay has passed, book_comp latches true and the timer is pushed back out so it
	    // fires only once per request.
	    if (!book_comp && book_time < Time.time)
	    {
	        book_comp = true;
	        book_time = 1e35f;
	    }
        if (book_comp && resp_comp)
        {
            ProcessResponse();
        }
	}
    public WWW GET(string url)
    {
        WWWForm form = new WWWForm();
        // Because form data is passed, WWW sends the request with a body as a POST, even though
        // the method is named GET.
        form.AddField("z", 0);
        WWW www = null;
        if (gameController.GetCookie() == null)
        {
            www = new WWW(url, form.data);
        }
        else
        {
            www = new WWW(url, form.data, UnityCookies.GetCookieRequestHeader(gameController.GetCookie()));
        }
        StartCoroutine(WaitForRequest(www));
        return www;
    }
    public WWW POST(string url, Dictionary<string, string> post)
    {
        WWWForm form = new WWWForm();
        foreach (KeyValuePair<string, string> post_arg in post)
        {
            form.AddField(post_arg.Key, post_arg.Value);
        }
        WWW www = null;
        if (gameController.GetCookie() == null)
        {
            www = new WWW(url, form);
        }
        else
        {
            www = new WWW(url, form.data, UnityCookies.GetCookieRequestHeader(gameController.GetCookie()));
        }
        StartCoroutine(WaitForRequest(www));
        return www;
    }
    private IEnumerator WaitForRequest(WWW www)
    {
        // wait until the download is done
        yield return www;

        // check for errors
        if (www.error == null)
        {
            Debug.Log("WWW Ok!: " + www.text);
            // After a successful reply, the session cookie is replaced with the cookies from the
            // response. On an error, resp_comp stays false, so Update never processes anything.
            gameController.SetCookie(UnityCookies.ParseCookies(www));
            resp_text = www.text;
            resp_comp = true;
        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
            gameController.SelectMenu(0);
        }
    }
    void ProcessResponse()
    {
        // Both flags are cleared before any early return, so each reply is handled only once.
        book_comp = false;
        resp_comp = false;

        Debug.Log("processresponse");

        if (seed != request_seed) return;
        if (resp_text == "TIMEOVER" || resp_text == "ERROR")
        {
            gameController.SelectMenu(0);
            return;
        }
        // A reply of "0" ends the attempt. The board resets, and AfterDraw decides on the ad and
        // the solved message.
        if (resp_text.Equals("0"))
        {
            AfterDraw();
            return;
        }
        
        int n_move = -1;
        string result = string.Empty;

        // Only the keys move, result and rate are read, and any of them may be missing. If move is
        // missing, n_move stays -1 and no AI stone is placed.
        JSONObject resp_json = new JSONObject(resp_text, -2, false, false);
        resp_text = string.Empty;

        for (int i = 0; i < resp_json.list.Count; ++i)
        {
            if (resp_json.keys[i].Equals("move"))
            {
                n_move = (int)resp_json.list[i].n;
            }
            else if(resp_json.keys[i].Equals("result"))
            {
                result = resp_json.list[i].str;
            }
            else if (resp_json.keys[i].Equals("rate"))
            {
                percent_ = (int)resp_json.list[i].n;
                // A rate in the reply marks this level as solved, both in GameController and in
                // TodaySet.
                clear_ = true;
                gameController.SetSolved(level_);
                todaySet.makeSolvedMark(level_);
            }
        }


        Debug.Log("result: " + result);
        Debug.Log("result equal: " + (result == "WIN"));

        if (n_move != -1)
        {
            // The AI stone is placed in the opposite colour to the player's. Index 21 with n = 9
            // becomes row 2, column 3.
            cur_pan_ = PanV1.putStone(cur_pan_, n_move / n, n_move % n, !kill_ ? 'B' : 'W');

            last_move_ = n_move;
            baduk.drawPan(cur_pan_, last_move_);
            baduk.SetTurnText(kill_ ? 'B' : 'W');
        }

        if (result == "WIN")
        {
            kth_yes_++;

            // The interstitial starts loading on the first win, so it can be ready when AfterDraw
            // checks for it.
            if (kth_yes_ == 1)
            {
                interstitial.LoadAd(request);
            }

            baduk.drawO();
        }
        else if(result == "LOSE")
        {
            baduk.drawX();
        }
        else
        {
            // Only a reply with no verdict lets the player move again. After WIN or LOSE, wait_ai_
            // stays true until Reset runs.
            wait_ai_ = false;
        }

    }
    public void AfterDraw()
    {
        // Reset restores the starting board but keeps kth_yes_, clear_ and percent_, so the win
        // count builds up across attempts.
        Reset();
        baduk.drawPan(cur_pan_, last_move_);
        baduk.SetTurnText(kill_ ? 'B' : 'W');
        baduk.SetRate(percent_);
        // Ad and clear message appear only on exactly the required win count; level is 1-based
        // here, indexing level_names and rate_ with level - 1.
        if (kth_yes_ == level_ * 2 + 1)
        {
            // POP AD!
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }

            if (clear_)
            {
                Debug.Log("level" + level_ + " clear!");

                // With level 1, three wins (1*2+1) are needed, and the rate is stored at index 0.
                todaySet.SetRate(level_ - 1, percent_);
                gameController.rate_[level_ - 1] = percent_;
                gameController.MsgBox(LanguagePack.Get("Solved " + level_names[level_ - 1]));
            }
        }
    }
}
