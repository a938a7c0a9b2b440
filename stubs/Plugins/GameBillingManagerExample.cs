// Stand-in for the billing plug-in: no store is reached, and it answers unpaid.
using UnityEngine;

public class GameBillingManagerExample {
	public static bool isInited;
	static bool paid;

	public static void init() {
		isInited = true;
		Debug.Log("billing: inited");
	}

	public static void purchase(string sku) {
		if (!paid) {
			Debug.Log("billing: " + sku + " not paid");
			return;
		}
		GameDataExample.gameCOINS += sku == "small_plus" ? 20000 : sku == "medium_plus" ? 150000 : 9999999;
		PlayerPrefs.SetInt("coins", GameDataExample.gameCOINS);
	}
}
