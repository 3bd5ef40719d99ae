// Stand-in for the Google Mobile Ads plugin's classes that the game and the plugin's own interfaces
// in src/ use: no ad is fetched; loading and showing are written to the log.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class AdSize {
		public static readonly AdSize Banner = new AdSize ();
	}

	public class BannerView {
		readonly string adUnitId;

		/// <summary>
		/// The position is the plugin's AdPosition, which lies in the game's folder.
		/// </summary>
		public BannerView (string adUnitId, AdSize adSize, Enum position) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			Debug.Log ("Banner ad requested: " + adUnitId);
		}
	}

	/// <summary>
	/// Counts as loaded once LoadAd has been called.
	/// </summary>
	public class InterstitialAd {
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void Show () {
			Debug.Log ("Interstitial ad shown: " + adUnitId);
		}

		public void Destroy () {
			loaded = false;
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
	}

	public class CustomNativeEventArgs : EventArgs {
	}
}
