// The host's part: builds what the game's scene and prefabs would hold, with the names, tags, fields
// and button listeners the scripts use. Art is left blank.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scene {
	/// <summary>
	/// Empties the player, sets a 1080 x 1920 screen with no reported dpi, points the game at the
	/// server and builds the scene; Awake runs as it is switched on.
	/// </summary>
	public static void Build (string apiAddress) {
		Player.Clear ();
		Screen.width = 1080;
		Screen.height = 1920;
		Screen.dpi = 0;
		GameController.api_adr = apiAddress;

		// The canvas stays inactive while it is built, so no script on it wakes before its fields
		// are filled; switching it on must remain the last step of Build.
		GameObject canvas = new GameObject ("Canvas");
		canvas.SetActive (false);
		GameObject prefabs = Make ("Prefabs", canvas);
		// Prefabs is never switched on, so its children stay inactive even after the canvas is;
		// they are templates handed to the scripts' fields, and the tests find their copies under
		// names ending in (Clone).
		prefabs.SetActive (false);

		GameController game = Make ("GameController", canvas, "GameController").AddComponent<GameController> ();
		BadukController badukController = Make ("BadukController", canvas, "BadukController").AddComponent<BadukController> ();
		GoogleAnalyticsV3 analytics = Make ("GoogleAnalytics", canvas).AddComponent<GoogleAnalyticsV3> ();
		// One analytics component is shared: the same object also goes to About and to today's set
		// below.
		badukController.googleAnalytics = analytics;
		badukController.gameController = game;

		GameObject background = Make ("Background", canvas);
		background.AddComponent<BasePanelContent> ();

		GameObject navigator = Make ("Navigator", canvas, "Navigator");
		NaviUi navi = navigator.AddComponent<NaviUi> ();
		GameObject menu = Make ("Menu", navigator, "Menu");
		GameObject drawer = Make ("Drawer", navigator);
		// The listener is bound to this NaviUi instance, so the component has to be added before
		// the drawer is wired.
		Tap (drawer, navi.MoveDrawer);
		GameObject backBtn = Make ("BackBtn", navigator);
		BackBtn back = backBtn.AddComponent<BackBtn> ();
		back.background = background;
		// The back button starts unclickable with its picture hidden, as the first page needs; the
		// back test expects this same state again after a board is left.
		Tap (backBtn, back.Clicked).enabled = false;
		// This is the Image that Tap added as the button's graphic.
		backBtn.GetComponent<Image> ().enabled = false;
		GameObject topSpliter = Make ("TopSpliter", navigator);
		topSpliter.AddComponent<RawImage> ().color = Color.black;
		Label ("Title", navigator, "DailyDorrilor").gameObject.AddComponent<BasePanelTitle> ();
		GameObject modal = Make ("InvisibleModal", navigator);
		// Starts inactive; the drawer test expects it active, and so found by GameObject.Find,
		// while the drawer is open, and inactive again once a menu entry is clicked.
		modal.SetActive (false);
		navi.Menu = menu.GetComponent<RectTransform> ();
		navi.Drawer = drawer.GetComponent<RectTransform> ();
		navi.TopSpliter = topSpliter.GetComponent<RectTransform> ();
		navi.InvisibleModal = modal;

		GameObject msgObj = Make ("MsgBox", canvas);
		// The message box starts inactive; the tests detect that it is shown by GameObject.Find
		// returning it.
		msgObj.SetActive (false);
		MsgBox msgBox = msgObj.AddComponent<MsgBox> ();
		GameObject panel = Make ("Panel", msgObj);
		panel.AddComponent<RawImage> ();
		msgBox.msgPanel = panel.GetComponent<RectTransform> ();
		msgBox.msgText = Label ("Message", panel, "");
		GameObject ok = Make ("OK", panel);
		Tap (ok, msgBox.ClickOK);
		msgBox.msgBtnOK = ok.GetComponent<RectTransform> ();
		msgBox.msgBtnText = Label ("Label", ok, "OK");
		msgBox.badukController = badukController;

		GameObject menuBtn = Make ("MenuBtn", prefabs);
		MenuBtn menuScript = menuBtn.AddComponent<MenuBtn> ();
		menuScript.text = Label ("Label", menuBtn, "");
		Tap (menuBtn, menuScript.onClick);

		// One Rect template is shared by the board, today's set and all three level buttons.
		GameObject rawRect = Picture ("Rect", prefabs);
		GameObject solved = Label ("Solved", prefabs, "Solved").gameObject;
		solved.AddComponent<SolvedText> ();

		GameObject about = Make ("About", prefabs);
		about.AddComponent<About> ().googleAnalytics = analytics;
		GameObject padder = Make ("Padder", about);
		ScrollViewPadderLR padderScript = padder.AddComponent<ScrollViewPadderLR> ();
		GameObject padderTB = Make ("PadderTB", padder);
		padderScript.PadderTB = padderTB.GetComponent<RectTransform> ();
		Label ("AboutText", padderTB, "").gameObject.AddComponent<AboutText> ().Padder = padderScript;

		GameObject board = Make ("Baduk", prefabs);
		Baduk baduk = board.AddComponent<Baduk> ();
		// Baduk and BadukInit sit on the same template object, so each copy of the board carries
		// both.
		board.AddComponent<BadukInit> ();
		GameObject pan = Make ("Pan", board);
		baduk.pan = pan.GetComponent<RectTransform> ();
		baduk.order1 = Make ("Order1", pan).GetComponent<RectTransform> ();
		baduk.order2 = Make ("Order2", pan).GetComponent<RectTransform> ();
		baduk.order3 = Make ("Order3", pan).GetComponent<RectTransform> ();
		baduk.order4 = Make ("Order4", pan).GetComponent<RectTransform> ();
		GameObject crosshair = Make ("Crosshair", pan);
		baduk.crosshair = crosshair.AddComponent<Crosshair> ();
		baduk.crosshair.hori = Picture ("Hori", crosshair).GetComponent<RectTransform> ();
		baduk.crosshair.vert = Picture ("Vert", crosshair).GetComponent<RectTransform> ();
		baduk.titleText = Label ("BoardTitle", board, "");
		baduk.rawRect = rawRect;
		baduk.rawCircle = Picture ("Circle", prefabs);
		baduk.rawCircleFill = Picture ("CircleFill", prefabs);
		baduk.rawText = Label ("Text", prefabs, "").gameObject;
		baduk.rawTextOutline = Label ("TextOutline", prefabs, "").gameObject;
		baduk.rawTextOutline.AddComponent<Outline> ();
		baduk.rawTextShadow = Label ("TextShadow", prefabs, "").gameObject;
		baduk.rawX = Picture ("X", prefabs);
		baduk.rawRefresh = Picture ("Refresh", prefabs);

		GameObject todayset = Make ("TodaySet", prefabs);
		TodaySet set = todayset.AddComponent<TodaySet> ();
		set.googleAnalytics = analytics;
		set.rawRect = rawRect;
		set.solved = solved;
		LevelBtn[] levels = new LevelBtn[3];
		string[] names = { "Easy", "Medium", "Hard" };
		// Layout(i % 2, i / 2) fills the grid row by row: Easy gets column 0 row 0, Medium column
		// 1 row 0, Hard column 0 row 1, which leaves column 1 row 1 for TodayInfo.
		for (int i = 0; i < 3; i++) {
			GameObject level = Make (names [i], todayset);
			levels [i] = level.AddComponent<LevelBtn> ();
			// Every level button is given the same board template.
			levels [i].badukobj = board;
			levels [i].layout = Layout (i % 2, i / 2);
			levels [i].rawRect = rawRect;
			levels [i].todayset = todayset.GetComponent<RectTransform> ();
			Label ("Label", level, names [i]).gameObject.AddComponent<LevelText> ();
			Tap (level, levels [i].SelectLevel);
		}
		set.easy = levels [0];
		set.medium = levels [1];
		set.hard = levels [2];
		set.easyRate = Label ("EasyRate", todayset, "");
		set.mediumRate = Label ("MediumRate", todayset, "");
		set.hardRate = Label ("HardRate", todayset, "");
		foreach (Text rate in new[] { set.easyRate, set.mediumRate, set.hardRate })
			rate.gameObject.AddComponent<RateText> ();
		set.todayInfo = Label ("TodayInfo", todayset, "");
		// TodayInfo and TodayInfoText share one label, and TodayInfo takes the fourth square of
		// the grid.
		set.todayInfo.gameObject.AddComponent<TodayInfo> ().layout = Layout (1, 1);
		set.todayInfo.gameObject.AddComponent<TodayInfoText> ();

		// The controller's references are set last, once every object they point to exists.
		game.menu = menu;
		game.menuBtn = menuBtn;
		game.background = background;
		game.about = about;
		game.todayset = todayset;
		game.badukController = badukController;
		game.msgBox = msgBox;
		game.drawer = drawer;
		game.backBtn = backBtn;

		canvas.SetActive (true);
	}

	static GameObject Make (string name, GameObject parent, string tag = "Untagged") {
		GameObject g = new GameObject (name);
		// Every object gets a tag; Untagged is Unity's name for none, and a tag passed by a caller
		// is what FindWithTag looks up, as the tests do for Menu and Navigator.
		g.tag = tag;
		// In Build, the canvas is the only object not made through Make, so it is the single root
		// and everything else hangs below it.
		g.transform.SetParent (parent.transform);
		return g;
	}

	static Text Label (string name, GameObject parent, string text) {
		Text t = Make (name, parent).AddComponent<Text> ();
		t.text = text;
		return t;
	}

	static GameObject Picture (string name, GameObject parent) {
		GameObject g = Make (name, parent);
		g.AddComponent<RawImage> ();
		return g;
	}

	static Button Tap (GameObject g, Action listener) {
		// The Image is added before the Button as its graphic; callers rely on it being there, as
		// the back button hides it.
		g.AddComponent<Image> ();
		Button b = g.AddComponent<Button> ();
		// The Button is returned so a caller can change it after wiring, as the back button is
		// disabled.
		b.onClick.AddListener (listener);
		return b;
	}

	/// <summary>
	/// One square of a two by two grid on today's set page.
	/// </summary>
	static LevelLayout Layout (int column, int row) {
		// The width is split in two; for column 1, row 0 this gives left 1, right 2, top 0, bottom
		// 1, the top right square.
		LevelLayout l = new LevelLayout ();
		l.divWidth = 2;
		l.left = column;
		l.right = column + 1;
		l.top = row;
		l.bottom = row + 1;
		return l;
	}
}
