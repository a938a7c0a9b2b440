// Stand-in for the native-popup plug-in: a popup is drawn through the engine's GUI until one of its buttons is tapped.
using System;
using UnityEngine;

public class MNFeaturePreview : MonoBehaviour { }

public class MNP {
	public static void HidePreloader() {
		Debug.Log("MNP.HidePreloader");
	}
}

public class MNPopup : MonoBehaviour {
	string title, message;
	string[] labels;
	Action<int> done;

	public static void Show(string title, string message, string[] labels, Action<int> done) {
		MNPopup popup = new GameObject("popup").AddComponent<MNPopup>();
		popup.title = title;
		popup.message = message;
		popup.labels = labels;
		popup.done = done;
		// A native popup lies over the engine's view: it draws first and takes the tap first.
		Engine.objects.Remove(popup.gameObject);
		Engine.objects.Insert(0, popup.gameObject);
	}

	void OnGUI() {
		GUIStyle style = new GUIStyle();
		GUI.Label(new Rect(100, 80, 600, 40), title, style);
		GUI.Label(new Rect(100, 120, 600, 160), message, style);
		for (int i = 0; i < labels.Length; i++)
			if (labels[i] != string.Empty && GUI.Button(new Rect(150 + i * 180, 295, 160, 40), labels[i], style)) {
				Destroy(gameObject);
				done(i);
				return;
			}
	}
}

public class MobileNativeRateUs {
	string title, message, yes, later, no;
	public Action<MNDialogResult> OnComplete;

	public MobileNativeRateUs(string title, string message, string yes, string later, string no) {
		this.title = title;
		this.message = message;
		this.yes = yes;
		this.later = later;
		this.no = no;
	}

	public void Start() {
		MNPopup.Show(title, message, new[] { yes, later, no },
			i => OnComplete?.Invoke(i == 0 ? MNDialogResult.RATED : i == 1 ? MNDialogResult.REMIND : MNDialogResult.DECLINED));
	}
}

public class MobileNativeMessage {
	public MobileNativeMessage(string title, string message) {
		MNPopup.Show(title, message, new[] { "OK" }, i => { });
	}
}
