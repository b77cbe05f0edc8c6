// Stand-in for the AdMob ad plug-in: no ads are served here, so each call prints what it did.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour {
	public enum AdSize { SMART_BANNER }

	public static event Action InterstitialLoaded;

	public void CreateBanner(string adUnitId, AdSize adSize, bool isTop, string interstitialUnitId, bool isTest) {
		Console.WriteLine("AdMob: banner " + adSize + " for " + adUnitId + (isTop ? " at the top" : " at the bottom"));
	}

	// A served ad would arrive later; here it is loaded at once.
	public void RequestInterstitial() {
		Console.WriteLine("AdMob: interstitial requested");
		if (InterstitialLoaded != null) InterstitialLoaded();
	}

	public void ShowInterstitial() { Console.WriteLine("AdMob: interstitial shown"); }
}
