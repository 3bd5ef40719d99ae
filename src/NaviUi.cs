/*
 * Sizes the navigation bar, drawer button and splitter from screen DPI, and requests one bottom
 * banner ad at Start. MoveDrawer toggles: at x 0 it animates the panel right and shows
 * InvisibleModal; otherwise it snaps back to 0 and hides it.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class NaviUi : MonoBehaviour {
	public RectTransform Menu;
	public RectTransform Drawer;
	public RectTransform TopSpliter;
	public GameObject InvisibleModal;

	float unit_px;
	float anitime_w;
	RectTransform Navi;

	// Use this for initialization
	void Start () {
		Navi = GetComponent<RectTransform> ();

		// unit_px is DPI/2.9, with 326 used when Screen.dpi is 0 or less; 326 gives about 112 px.
		unit_px = (Screen.dpi > 0 ? Screen.dpi : 326) / 2.9f;
		anitime_w = Screen.width * 5;

		Menu.sizeDelta = new Vector2 (unit_px * 3.25f, 0);
		Drawer.sizeDelta = new Vector2 (unit_px, unit_px);
		TopSpliter.anchoredPosition = new Vector2(0, -unit_px-2);
		TopSpliter.sizeDelta = new Vector2 (Navi.rect.width, 2);

		GameObject respawn = GameObject.FindWithTag ("Respawn");
		if (respawn) {
			RectTransform respawnr = respawn.GetComponent<RectTransform> ();
			respawnr.sizeDelta = new Vector2 (Navi.rect.width, Navi.rect.width * 2/3);
		}

		BannerView bannerView = new BannerView ("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", AdSize.Banner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder ().Build ();
		bannerView.LoadAd (request);
	}

	public void MoveDrawer(){
		if (Navi.anchoredPosition.x == 0) {
			StartCoroutine(OpenDrawer());
			InvisibleModal.SetActive(true);
		} else {
			Navi.anchoredPosition = new Vector2(0, 0);
			InvisibleModal.SetActive(false);
		}
	}

	/// <summary>
	/// Moves five screen widths per second and stops before overshooting MenuWidth, then snaps
	/// there exactly.
	/// </summary>
	IEnumerator OpenDrawer(){
		float MenuWidth = unit_px * 3.25f;
		while (true) {
			if(Navi.anchoredPosition.x + Time.deltaTime * anitime_w > MenuWidth){ // arrive target
				break;
			}
			Navi.anchoredPosition = new Vector2 (Mathf.Min(Navi.anchoredPosition.x + Time.deltaTime * anitime_w, MenuWidth), 0);

			yield return null;
		}
		Navi.anchoredPosition = new Vector2 (MenuWidth, 0);
	}
}
