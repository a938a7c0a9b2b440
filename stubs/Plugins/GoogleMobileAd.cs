// Stand-in for the interstitial-ad plug-in: no ad network; each call prints a line.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleMobileAd {
	public static GoogleMobileAd controller = new GoogleMobileAd();
	static bool loaded;
	Dictionary<string, Action> listeners = new Dictionary<string, Action>();

	public void addEventListener(string eventName, Action handler) {
		listeners.TryGetValue(eventName, out Action all);
		listeners[eventName] = all + handler;
	}

	public static void LoadInterstitialAd() {
		loaded = true;
		Debug.Log("ad: interstitial loaded");
	}

	public static void ShowInterstitialAd() {
		if (!loaded) {
			Debug.Log("ad: no interstitial loaded");
			return;
		}
		loaded = false;
		Debug.Log("ad: interstitial opened");
		controller.listeners.TryGetValue("on_interstitial_ad_opened", out Action opened);
		opened?.Invoke();
	}

	// Loads an interstitial and shows it once it is there.
	public static void StartInterstitialAd() {
		Debug.Log("ad: interstitial started");
		LoadInterstitialAd();
		ShowInterstitialAd();
	}
}
