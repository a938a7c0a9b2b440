/*
 * Shows a full-screen promotion image with a close button. A server record is fetched at most once
 * per interval stored on the device. Start decides whether to show it and downloads the image,
 * OnGUI draws it only once that has finished, and clicking the image opens the promoted link.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class crosspromotion : MonoBehaviour {

	private string url = "http://crosspromo.example/getdata/android";
	public string achtung = "productname(=app name) von playersettings muss im appstorelink(appengine) vorkommen um eigen crosspromotion zu vermeiden";
	string appname = "jepter";

	private Texture image;
	private string appstorelink;
	/// <summary>
	/// Becomes 1 only after the image download has finished.
	/// </summary>
	private int loaded = 0;
	bool show = true;

	 int w;
	 int h;
	 int px;
	 int py;
	 int w2;
	 int h2;
	 int px2;
	 int py2;
	int startups = 0;
	private string data;
	/// <summary>
	/// Comma-separated record: [0] "true"/"false", [1] link, [2] image URL, [3] seconds until next
	/// fetch, [4] startups required.
	/// </summary>
	private string[] info;

	IEnumerator Start() {
		// Seconds are counted from a fixed UTC reference instant and then cut to int for storage.
		var epochStart = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
		double timestamp = (System.DateTime.UtcNow - epochStart).TotalSeconds;
		
		int lasttimestamp;
		lasttimestamp = PlayerPrefs.GetInt("clasttimestamp");
		
		// Every launch adds one to the stored startup count.
		startups = PlayerPrefs.GetInt("cstartups") +1;
		PlayerPrefs.SetInt("cstartups", startups);
		
		print(lasttimestamp +PlayerPrefs.GetInt("cmintime"));
		print(timestamp);
		
		// A new fetch happens only after cmintime seconds have passed since the last one. The time
		// is saved before the request, so a failed request still waits the full interval.
		if(lasttimestamp +PlayerPrefs.GetInt("cmintime")<timestamp){
			PlayerPrefs.SetInt("clasttimestamp",(int)timestamp);
			WWW www = new WWW(url);
			yield return www;
			data = www.text;
			info = data.Split(","[0]);
			// Expects at least four fields with a numeric fourth; otherwise int.Parse or indexing
			// throws and the coroutine ends before anything is shown.
			PlayerPrefs.SetInt("cmintime", int.Parse(info[3]));
		}else{
			data = "false,0,0,0,0";
			info = data.Split(","[0]);
		}
		appstorelink = info[1];
		
		// Any first field other than "true" or "false" stops here, so no image is loaded.
		if(info[0]!="true" && info[0]!="false"){
			show=false;
			yield break;
			}
		
		show = bool.Parse(info[0]);
		// The promotion is hidden until the device has launched at least the fifth field's number
		// of times.
		if(startups<int.Parse(info[4]))	show=false;
		
		appstorelink = info[1];
		
		// The app name is lowercased with its spaces removed; a link containing it counts as
		// pointing to this app and is hidden.
		string prodname = System.Text.RegularExpressions.Regex.Replace(appname, "( )+", string.Empty).ToLower();
		
		if(appstorelink.Contains(prodname))
			show=false;
		else
			if(show){
				WWW Pimage = new WWW(info[2]);
				yield return Pimage;
				loaded = 1;
				image =  Pimage.texture;
				
			}
	}

	void Update () {
		
	}
	public GUIStyle myButtonStyle2;


	void OnGUI () {
		if(loaded == 1 && show)
			screen();
	}
	void screen () {
		GUIStyle myButtonStyle = new GUIStyle(GUI.skin.button);
		// The font is 6% of the mean screen side, using integer division; 1920×1080 gives 1500 ×
		// 0.06 = 90.
		myButtonStyle.fontSize = Mathf.RoundToInt((Screen.width + Screen.height) / 2 * 0.06f);
		myButtonStyle.alignment = TextAnchor.MiddleCenter;
		myButtonStyle.normal.textColor = Color.white;
		myButtonStyle.hover.textColor = Color.black;
		
		myButtonStyle2.stretchHeight = true;
		myButtonStyle2.alignment = TextAnchor.MiddleCenter;
		myButtonStyle2.normal.background = image as Texture2D;
		
		GUI.depth = 0;	//0 front
		
		// In both layouts the close button's right edge meets the image's right edge: 73% + 7% =
		// 20% + 60% in landscape and 85% + 10% = 5% + 90% in portrait. A square screen takes
		// neither branch and keeps the last rectangles, which are zero at first.
		if (Screen.width > Screen.height) {
			 w = (int)(Screen.width * 0.6f);
			 h = (int)(Screen.height * 0.9f);
			 px = (int)(Screen.width * 0.2f);
			 py = (int)(Screen.height * 0.05f);
			 w2 = (int)(Screen.width * 0.07f);
			 h2 = (int)(Screen.height * 0.1f);
			 px2 = (int)(Screen.width * 0.73f);
			 py2 = (int)(Screen.height * 0.05f);
			
		} else if (Screen.width < Screen.height) {
			 w = (int)(Screen.width * 0.9f);
			 h = (int)(Screen.height * 0.5f);
			 px = (int)(Screen.width * 0.05f);
			 py = (int)(Screen.height * 0.25f);
			 w2 = (int)(Screen.width * 0.1f);
			 h2 = (int)(Screen.height * 0.07f);
			 px2 = (int)(Screen.width * 0.85f);
			 py2 = (int)(Screen.height * 0.25f);
		}
		
		if (GUI.Button(new Rect(px2, py2, w2, h2), "X", myButtonStyle))
				show =false;
		if (GUI.Button(new Rect(px, py, w, h),"",myButtonStyle2)) {
    		show =false;
			//set offset for later refresh
			PlayerPrefs.SetInt("cmintime", 24*60*60*1);
			Application.OpenURL(appstorelink);
		}
		
	}
	
}// script ende
