/*
 * Shows a one-time notice about device identifiers and data sharing as a native popup, and
 * remembers it under the PlayerPrefs key "eu_bureaucrats". Awake opens the popup unless that key
 * holds 1. The close handler stores 1 and, on a DECLINED result, starts a coroutine that opens a
 * policy page after a brief wait. OnDialogClose does the same for a yes/no dialog and opens the
 * page on NO.
 */
using UnityEngine;
using System.Collections;

public enum MNDialogResult {
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}


public class eu_bureaucrats : MNFeaturePreview {
	public bool mitexitbutton = false;
	private bool hatescgedruckt = false;
	public string appleId 			= string.Empty;
	public string apdroidAppUrl 	= string.Empty;
	private string eu_text = "We use device identifiers to personalise content and ads, to provide social media features and to analyse our traffic. We also share such identifiers and other information from your device with our social media, advertising and analytics partners.";

void Awake (){
	// A missing key reads as 0, so the popup appears on every start until a close handler stores
	// 1.
	if (PlayerPrefs.GetInt ("eu_bureaucrats") != 1) {
				MobileNativeRateUs showRateYou = new MobileNativeRateUs ("EU Cookie Law", eu_text, ">> OK <<", string.Empty, "See details");
				showRateYou.OnComplete += OnRatePopUpClose;
				showRateYou.Start ();
	}
}


	void OnGUI() 
	{
	}

		void OnPreloaderTimeOut() {
			MNP.HidePreloader();
		}

	IEnumerator openeuurl() {
		yield return new WaitForSeconds(.01f);  
	
				Application.OpenURL (
						"https://www.google.com/intl/en/policies/privacy/partners/"
						); 
	}	
	void OnRatePopUpClose(MNDialogResult result) {
		// The flag is stored before the switch, so any result, including CLOSED, keeps the popup
		// from showing again.
		PlayerPrefs.SetInt("eu_bureaucrats", 1);
		switch(result) {
		case MNDialogResult.RATED:
			Debug.Log ("Rate Option pickied");
			break;
		case MNDialogResult.REMIND:
			Debug.Log ("Remind Option pickied");
			break;
		case MNDialogResult.DECLINED:
			Debug.Log ("Declined Option pickied");
			StartCoroutine(openeuurl());
			break;
		}
	}


	void OnDialogClose(MNDialogResult result) {
		PlayerPrefs.SetInt("eu_bureaucrats", 1);
				switch(result) {
				case MNDialogResult.YES:
						Debug.Log("Yes button pressed");
						break;
				case MNDialogResult.NO:
						Debug.Log("No button pressed");
						StartCoroutine(openeuurl());
						break;
			} 
	}
	
	void OnMessageClose() {
		MobileNativeMessage message = new MobileNativeMessage("Result", "Message Closed");
	}
}
