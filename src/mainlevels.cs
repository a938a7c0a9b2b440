/*
 * Runs a mobile flight game's menus and in-game HUD with Unity's immediate-mode GUI, driven by the
 * shared string Spiel.menu. OnGUI draws one screen per value: "" for the main menu with the
 * upgrade shop, "buy" for coin packs, "level" for the level grid, "Play" for the HUD and "dead"
 * for the game-over screen; buttons move between screens by assigning that string. Update reads
 * the same value to switch fog and music. Coins, upgrades, level progress, unlocked blocks, launch
 * count and highscore are kept in PlayerPrefs and copied into static fields of Spiel and
 * GameDataExample in Start. During play, OnGUI also runs the clocks that score the run, drain and
 * refill the boost meter, and set the game speed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class mainlevels : MonoBehaviour {

	/// <summary>
	/// Opened by the rating button on the main menu.
	/// </summary>
	private string rateurl="https://play.google.com/store/apps/details?id=com.altevia.speedflightsimulator";

	/// <summary>
	/// adsshow updates both counters. admobshowcounter counts interstitials started or shown. The
	/// parity of admobmodulocounter decides whether a show request goes through once three ads have
	/// been counted.
	/// </summary>
	public int admobshowcounter=0,admobmodulocounter=0;
	public float progress ;
	public Texture2D progressBarEmptyred;
	public Texture2D progressBarEmptyblack ;
	public Texture2D progressBarFullred;
	public Texture2D progressBarFullblack;
	public Texture2D progressBarEmptyw;
	public Texture2D progressBarFullw;
	public Texture2D button1;
	public Texture2D button2;
	public Texture2D button3;
	public Texture2D button4;
	public Texture2D button5;
	public Texture2D button4b;
	public Texture2D button5b;

	public Texture2D button6;
	public Texture2D button7;
	public Texture2D button8;
	public Texture2D button9;
	public Texture2D button10;
	public Texture2D button11;
	public Texture2D button12;
	public Texture2D button13;
	public Texture2D button14;

	/// <summary>
	/// OnGUI reads indices 0 to 21, so the array needs at least 22 textures.
	/// </summary>
	public Texture2D[] butUI;

	public Transform jethimself;
	public  Font font1;

	public AudioSource musik;
	public AudioSource musikmainmenu;
	public AudioSource musikjet;
	public AudioClip click ;
	/// <summary>
	/// jetfarbe recolours elements 0 to 7, so at least eight bodies are needed. Only materials 0
	/// and 1 are ever selected.
	/// </summary>
	public GameObject[] jetbody;
	public Material[] jetbodymaterial;
	/// <summary>
	/// Time of the last frame the boost view was active. Boost recovery only starts a fixed delay
	/// after this moment.
	/// </summary>
	public float booststopstart = 0;
	/// <summary>
	/// Set to 1 once the free-continue offer is used, the shop is opened, or the game-over screen
	/// is left. Nothing in this class sets it back to 0, so the free offer appears at most once per
	/// component lifetime.
	/// </summary>
	public int continuefor500 = 0;
	/// <summary>
	/// Drawn once in Awake. After more than 15 launches it replaces the fixed 0.4 chance, so the
	/// free continue is offered for the whole session only if the draw came out below 0.5.
	/// </summary>
	public float continuefor500RND = 0;

	/// <summary>
	/// 1 while the upgrade page on screen holds the saved upgrade level, which shows the buy
	/// button. 0 while another page is browsed, which shows the lock and adds 1 to the bar value so
	/// the clamped bar is drawn full.
	/// </summary>
	public int plusvisible1 = 1,plusvisible2 = 1;
	/// <summary>
	/// Paid continues left in one run. Reset to 3 on the main and level menus, lowered by each
	/// 500-coin continue.
	/// </summary>
	public int maximumcontinue = 3;
	/// <summary>
	/// 1 after the player has reset all levels; from then on, unlocking level blocks costs nothing.
	/// </summary>
	public int resetlevelsnocost = 0;

	private AudioSource[] allAudioSources;
	/// <summary>
	/// 1 while sound is on, 0 while muted; also chooses the mute button's icon.
	/// </summary>
	private int audiovlm = 1;
	public Camera menucam ;
	public Camera gamecam ;
	/// <summary>
	/// Number of app launches, read after Start has incremented it.
	/// </summary>
	public  int  inits;
	/// <summary>
	/// Nine entries, one per block of 20 levels: 1 when unlocked. Entry k is stored under the key
	/// "l" followed by (k+1)*20.
	/// </summary>
	public int[] leveloffen ;

	/// <summary>
	/// Written by GUIFade and used as the alpha of the full-screen main menu background.
	/// </summary>
	private float guiAlpha = 0;

	/// <summary>
	/// scr1 is a quarter of the screen width and scrh1 a tenth of its height. Both are recomputed
	/// on every OnGUI call and used as layout units.
	/// </summary>
	public float scr1;
	public float scrh1;

	public GUIStyle stylex;
	public GUIStyle stylex2;
	public UI guii1;
	public UI guii2;
	public UI guii2x;
	public GUIStyle punkte;
	public GUIStyle punktebg;
	public UI punkteanzeige;
	public UI punkteanzeigebg;
	public GUIStyle herzen;
	public GUIStyle herzenbg;
	/// <summary>
	/// Score clock. tmr gains one each time Time.time passes nextActionTime, and the deadline moves
	/// on by nextwarte rather than being reset to now, so missed ticks are caught up one per OnGUI
	/// call.
	/// </summary>
	private float nextActionTime =0;
	private float nextwarte = 1;
	private int tmr=0;
	/// <summary>
	/// Boost clock: once per boostnextwarte seconds of play, boosttmr rises by one if the view is
	/// widened past 90 degrees.
	/// </summary>
	private float boostnextActionTime =0;
	private float boostnextwarte = 1;
	private int boosttmr=0;
	public GUIStyle background;
	public GUIStyle background1;
	public GUIStyle menubackground;
	public GUIStyle schlossx;

	/// <summary>
	/// Counts main-menu OnGUI calls since the menu was entered. It is reset elsewhere, so
	/// re-entering the menu starts the fade again.
	/// </summary>
	private int blackfeder=0;
	/// <summary>
	/// Recovery clock: gtmr is not used here; each tick of gnextActionTime can lower boosttmr by
	/// one.
	/// </summary>
	public float gnextActionTime =0;
	public float gnextwarte = 2;
	public int gtmr=0;
	/// <summary>
	/// Upgrade points per page: 20 for tilt and 30 for boost. Paging, bar fill and page checks all
	/// divide by these.
	/// </summary>
	public int handlUP = 20;
	public int boostUP = 30;

	/// <summary>
	/// Shifts the coin counter right by 10% of the screen width while the game is paused.
	/// </summary>
	public float coinsweiterrechts;

	public mainlevels() {
		guii1 = new UI(11, 0, 0.2f, 0.09f, new UnityScript.Lang.Array(new object[]{"","Play", ""}),stylex,true);
		guii2 = new UI(11, 0, 0.1f, 0.09f, new UnityScript.Lang.Array(new object[]{""," ", " "," ","","","","","","","","",""}),herzen,false);
		guii2x = new UI(11, 0, 0.1f, 0.09f, new UnityScript.Lang.Array(new object[]{""," ", " "," ","","","","","","","","",""}),herzenbg,false);
		punkteanzeige = new UI(11, 0, 0.1f, 0.09f, new UnityScript.Lang.Array(new object[]{"",""," "}),punkte,false);
		punkteanzeigebg = new UI(11, 0, 0.1f, 0.09f, new UnityScript.Lang.Array(new object[]{"","",""," "}),punktebg,true);
	}

	/// <summary>
	/// Reloads the saved tilt and boost levels into Spiel, dropping whatever page the arrow buttons
	/// were browsing, and shows both buy buttons again. It is called before leaving the main menu,
	/// so a browsed page never carries into play.
	/// </summary>
	public void upgradesync(){
		Spiel.boostUPGRADE=PlayerPrefs.GetInt("boost");
		Spiel.tiltUPGRADE=PlayerPrefs.GetInt("tilt");
		plusvisible1=1;plusvisible2=1;
	}

	/// <summary>
	/// Gives 30000 coins only when no coin key exists yet. It caches the AudioSources that exist at
	/// this moment, so sources created later are not touched by the mute toggle.
	/// </summary>
	public void Awake () {
		if(PlayerPrefs.HasKey("coins")){}else{PlayerPrefs.SetInt("coins",30000);}
		allAudioSources =  FindObjectsOfType(typeof(AudioSource)) as AudioSource[] ;
		continuefor500RND = Random.value;
	}

	/// <summary>
	/// Mutes by setting volume to zero instead of stopping, so Update's play/stop logic keeps
	/// running and unmuting only needs to restore volumes. audiovlm is set inside the loop, so an
	/// empty array leaves it unchanged; the caller sets it again anyway.
	/// </summary>
	public void StopAllAudio ()
	{
		foreach (AudioSource ua in allAudioSources)
		{
			ua.volume=0;
			audiovlm=0;
		}
	}

	/// <summary>
	/// Restores full volume, except for two sources matched by name, which get their own lower
	/// levels.
	/// </summary>
	public void PlayAllAudio ()
	{
		foreach (AudioSource ua in allAudioSources)
		{
			ua.volume=1;
			if(ua.name=="camcenter")ua.volume=0.6f;
			if(ua.name=="untitled 1")ua.volume=0.1f;
			audiovlm=1;
		}
	}

	/// <summary>
	/// Draws the empty texture at full size, then the full texture cropped to width times progress
	/// clamped to 0..1. For example, progress 0.35 on a 200-pixel bar fills 70 pixels. GUI.color is
	/// set to the given alpha first and returned to opaque white afterwards.
	/// </summary>
	public void ladebalk( Vector2 pos, Vector2 size, float progress, Texture2D progressBarFull, Texture2D progressBarEmpty, float alfa){
		GUI.color=new Color(1,1,1,alfa);
		GUI.DrawTexture(new Rect(pos.x, pos.y, size.x, size.y), progressBarEmpty);
		GUI.DrawTexture(new Rect(pos.x, pos.y, size.x * Mathf.Clamp01(progress),size.y), progressBarFull);
		GUI.color=new Color(1,1,1,1);
	}

	/// <summary>
	/// Any nonzero "niewiederads" value turns all ad calls off. modulo is computed before the
	/// switch increments the counter. Traced for "show": with three ads counted and an odd modulo
	/// counter, the request is skipped and the counter becomes even. The next request shows the
	/// fourth ad, the one after is skipped, and the next shows the fifth. After that, "show" never
	/// passes the below-5 check. "start" always starts an ad and counts it; "load" only logs.
	/// </summary>
	public void adsshow(string modus){
		if(PlayerPrefs.GetInt("niewiederads")==0){
			int modulozahl = 5;
			int modulo = 0;
			if(admobshowcounter<3||admobmodulocounter%2==0)modulo=0;else modulo=1;
			switch (modus){
			case "start":
				admobmodulocounter++;
				GoogleMobileAd.StartInterstitialAd();
				admobshowcounter++;print("adshow:"+admobshowcounter);
				break;
			case "load":
				if(modulo==0)if(admobshowcounter<=modulozahl)	print("adshow:load"+admobshowcounter);
				break;
			case "show":
				admobmodulocounter++;
				if(modulo==0)if(admobshowcounter<modulozahl){
					GoogleMobileAd.ShowInterstitialAd();
					admobshowcounter++;print("adshow:"+admobshowcounter);}
				break;
			}}}

	/// <summary>
	/// Listener registered in Start: as soon as an interstitial opens, the next one starts loading,
	/// so a later show has one ready.
	/// </summary>
	public void OnInterstisialsOpen () {
		GoogleMobileAd.LoadInterstitialAd();
	}

	/// <summary>
	/// Maps 1, 2 and 3 to the three coin pack product ids. Any other value, or a billing manager
	/// that is not initialised, does nothing.
	/// </summary>
	public void buyproducts(int welches){
		if(GameBillingManagerExample.isInited)
		switch(welches){
			case 1 :GameBillingManagerExample.purchase("small_plus");break;
			case 2 :GameBillingManagerExample.purchase("medium_plus");break;
			case 3 :GameBillingManagerExample.purchase("big_plus");break;
		}
	}

	/// <summary>
	/// Registers the ad-opened listener and initialises billing before the first interstitial is
	/// requested. It then picks German strings when the system language is German and English for
	/// every other language. It counts this launch, loads progress into the static fields, and sets
	/// the menu to "" so the main menu is drawn first.
	/// </summary>
	public void Start(){

		GoogleMobileAd.controller.addEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);

		GameBillingManagerExample.init();

		GoogleMobileAd.LoadInterstitialAd();

		switch(Application.systemLanguage.ToString()){

		case "German":
			Spiel.LANG_kostet="Preis:";
			Spiel.LANG_steuerung="Steuerung";
			Spiel.LANG_gewonnen="GEWONNEN!";
			Spiel.LANG_anzahlspiele="Anzahl Spiele";
			Spiel.LANG_levelzuruecksetzen="Levels zurücksetzen?";
			Spiel.LANG_bereit="Bereit?";
			Spiel.LANG_los="LOS!";
			Spiel.LANG_punkte="Punkte";
			Spiel.LANG_levelverloren="Level verloren";
			Spiel.LANG_kostenlosweiterspieln="Kostenlos weiterspielen?";
			Spiel.LANG_weiterspielnfuer500="Weiterspielen für +500?";
			Spiel.LANG_keinefortsetzungmoeglich="Keine Fortsetzung möglich!";
			Spiel.LANG_bewerten="Bewerten";
			break;
		default:
			Spiel.LANG_kostet="Price:";
			Spiel.LANG_steuerung="Steering";
			Spiel.LANG_gewonnen="YOU WON!";
			Spiel.LANG_anzahlspiele="Games played";
			Spiel.LANG_levelzuruecksetzen="Reset all levels?";
			Spiel.LANG_bereit="Ready?";
			Spiel.LANG_los="GO!";
			Spiel.LANG_punkte="Points";
			Spiel.LANG_levelverloren="Level failed";
			Spiel.LANG_kostenlosweiterspieln="Continue for FREE?";
			Spiel.LANG_weiterspielnfuer500="Continue for +500?";
			Spiel.LANG_keinefortsetzungmoeglich="No continuation possible!";
			Spiel.LANG_bewerten="Rate";
			break;
		}
		resetlevelsnocost = PlayerPrefs.GetInt("resetnocost");
		// The nine entries follow the same key pattern used later when unlocking and resetting.
		leveloffen = new int[9];
		PlayerPrefs.SetInt("GAMEINITS",PlayerPrefs.GetInt("GAMEINITS")+1);
		inits=PlayerPrefs.GetInt("GAMEINITS");

		leveloffen[0]=PlayerPrefs.GetInt("l20");
		leveloffen[1]=PlayerPrefs.GetInt("l40");
		leveloffen[2]=PlayerPrefs.GetInt("l60");
		leveloffen[3]=PlayerPrefs.GetInt("l80");
		leveloffen[4]=PlayerPrefs.GetInt("l100");
		leveloffen[5]=PlayerPrefs.GetInt("l120");
		leveloffen[6]=PlayerPrefs.GetInt("l140");
		leveloffen[7]=PlayerPrefs.GetInt("l160");
		leveloffen[8]=PlayerPrefs.GetInt("l180");
		Spiel.levelSPIEL2=PlayerPrefs.GetInt("lvlgewonnen");
		// levelSPIEL2 is the next level to play, counted from 1, so a stored 0 means no save
		// exists yet.
		if(Spiel.levelSPIEL2==0){PlayerPrefs.SetInt("lvlgewonnen",1);Spiel.levelSPIEL2=1;}
		Spiel.tiltUPGRADE = PlayerPrefs.GetInt("tilt");
		Spiel.boostUPGRADE = PlayerPrefs.GetInt("boost");
		GameDataExample.gameCOINS = PlayerPrefs.GetInt("coins");
		Spiel.geschwindigkeitspiel=8;
		Spiel.menu="";
	}

	public void Update(){
		// Denser fog on the main, level and shop screens; lighter fog during play and on the
		// game-over screen.
		if(Spiel.menu=="" || Spiel.menu=="level" || Spiel.menu=="buy")RenderSettings.fogDensity=0.2f;else RenderSettings.fogDensity=0.11f;
		// While not playing, or while paused, the jet sound stops and main-menu music replaces the
		// game music. During play the reverse happens. The jet sound only restarts while its
		// GameObject is active.
		if(Spiel.menu!="Play" || Time.timeScale==0){
			if(musikjet.isPlaying) musikjet.Stop();
			if(!musikmainmenu.isPlaying)
			{
				musikmainmenu.Play();
				musik.Stop();
			}
		}else{
			if(!musikjet.isPlaying&& musikjet.active) musikjet.Play();
			if(!musik.isPlaying)
			{
				musik.Play();
				musikmainmenu.Stop();
			}
		}
	}

	/// <summary>
	/// Steps i from 0 to 1 over length seconds of scaled time, so the fade stalls while
	/// Time.timeScale is 0. The final assignment pins the exact end value. For example, with start
	/// 2.5, end 0 and length 4, alpha stays at 1 or more for the first 2.4 seconds, because Lerp
	/// exceeds 1 while i is below 0.6.
	/// </summary>
	public IEnumerator GUIFade (float start, float end, float length) {
		for (float i = 0.0f; i <= 1.0f; i += Time.deltaTime * (1.0f/length)) {
			guiAlpha = Mathf.Lerp(start, end, i);
			yield return null;
		}
		guiAlpha = end;
	}

	/// <summary>
	/// Flicker layer with a new random alpha on every call, under a steady 0.7-alpha layer.
	/// GUI.color is left at 0.7 alpha.
	/// </summary>
	public void nightvisionlayer(){
		GUI.color=new Color(1,1,1,Random.Range(0.01f,0.05f));
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "", background);
		GUI.color=new Color(1,1,1,0.7f);
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "", background1);
	}

	/// <summary>
	/// Splits seconds into whole minutes and the remainder, each padded to two digits; for example,
	/// 125.4 becomes "02:05".
	/// </summary>
	public string FormatSeconds( float timer){
		float m = Mathf.Floor(timer / 60);
		float s = timer % 60;
		return string.Format("{0:00}:{1:00}" , m, s);
	}

	/// <summary>
	/// Pulsing lock icon: PingPong at rate 5.55 takes t from 0 to 1 and back every 2/5.55, about
	/// 0.36 seconds, and the alpha follows it between 0 and 0.5.
	/// </summary>
	public void schlossGUI(){
		float abstandGUIleftright=0.5f*Screen.width/2;
		float abstandGUIuptodown=0.5f*Screen.height/1.5f;

		float t = Mathf.PingPong (Time.time * 5.55f, 1.0f) / 1.0f;
		float nextalpha=Mathf.Lerp(0.0f, 1f, t) * 0.5f;
		GUI.color=new Color(1,1,1,nextalpha);

		GUI.Label(new Rect((Screen.width/2+abstandGUIleftright*0.2f), Screen.height/4, abstandGUIleftright, abstandGUIuptodown), "", schlossx);
		GUI.color=new Color(1,1,1,1);
	}

	/// <summary>
	/// Half-open range test: with a=20 and b=40, an input of 20 passes and 40 fails. It is used to
	/// check whether the saved upgrade level lies on the page being shown.
	/// </summary>
	public bool isbetween(int a,int b,int input){
		if(input>=a && input<b)return true;else return false;
	}

	public void OnGUI(){

		scr1=Screen.width*0.25f;
		scrh1=Screen.height*0.1f;
		if(Spiel.boostMODUS==1 && Input.GetMouseButton(0) && Spiel.menu=="Play" && Time.timeScale>0){
			// A held boost shortens the score interval. With boostUPGRADE 50 it is 1 - 0.3 = 0.7
			// seconds, so points come faster while boosting.
			nextwarte=1-Spiel.boostUPGRADE*0.006f;
		}else nextwarte =1;
		if (Time.time > nextActionTime ) {
			nextActionTime += nextwarte;
			tmr++;
		}
		if (Time.time > boostnextActionTime &&Spiel.menu=="Play") {
			boostnextActionTime += boostnextwarte;
			if(Camera.main && Camera.main.fieldOfView>90){boosttmr++;}
		}
		// Each boosted second drains 0.05. About 18 seconds bring the meter to 0.1, where the
		// boost controls are hidden.
		float boostrest = 1-boosttmr*0.05f;

		if(Spiel.menu!="")blackfeder=0;

		if(Spiel.menu=="")
		{
			if(Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
			maximumcontinue=3;
			Spiel.geschwindigkeitspiel=8;
			blackfeder++;
			// The else binds to the inner if. On the first main-menu call, a slow 4-second fade
			// from 2.5 runs during the app's first 6 seconds, and a 2-second fade from 2 runs
			// after that.
			if(blackfeder==1)if(Time.time<6)StartCoroutine(GUIFade(2.5f, 0, 4));
			else    StartCoroutine(GUIFade(2f, 0, 2));

			GUI.color=new Color(1,1,1,guiAlpha);

			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "", menubackground);
			GUI.color=new Color(1,1,1,0.7f);
			// Two translucent panels behind the left upgrade column and the top strip.
			GUI.Label(new Rect(0, 0, scr1+scr1*0.3f, Screen.height), "", menubackground);
			GUI.Label(new Rect(scr1+scr1*0.3f, 0, Screen.width-scr1+scr1*0.3f, Screen.height*0.15f), "", menubackground);
			GUI.color=new Color(1,1,1,1);
			stylex2.fontSize=  Mathf.RoundToInt(Screen.width*0.02f);

			GUI.Label(new Rect(0, scrh1*0.5f, scr1, scrh1),Spiel.LANG_steuerung+" "+Spiel.tilthelper, stylex2);
			// Price of the next tilt point: 2 while below the first page, otherwise the current
			// level itself. For example, tilt 5 costs 2 and tilt 25 costs 25.
			int next=Spiel.tiltUPGRADE;
			if(Spiel.tiltUPGRADE<handlUP)next=2;
			// Fill shows progress within the page: (tilt % 20) * 0.05, so tilt 25 fills 0.25.
			ladebalk(new Vector2(scr1*0.15f, scrh1), new Vector2(scr1*0.7f, scrh1), Spiel.tiltUPGRADE%handlUP*0.05f+1-plusvisible1, progressBarFullw, progressBarEmptyw,1);
			if(Spiel.tilthelper<15){
				GUI.skin.button.normal.background = button5;
				GUI.skin.button.hover.background = button4;
				GUI.skin.button.active.background = button4;
				// Forward arrow: jumps the display to page tilthelper. If the saved level lies on
				// that page, it is restored and buying is enabled; otherwise buying is replaced by
				// the lock.
				if (GUI.Button (new Rect (scr1*0.9f,scrh1*1, scrh1, scrh1), "")) {
					Spiel.tiltUPGRADE=Spiel.tilthelper*handlUP;
					audio.PlayOneShot(click, 1);
					if(isbetween(Spiel.tilthelper*handlUP,Spiel.tilthelper*handlUP+handlUP,PlayerPrefs.GetInt("tilt")))
					{Spiel.tiltUPGRADE=PlayerPrefs.GetInt("tilt");
						plusvisible1=1;}else plusvisible1=0;
				}}

			// Back arrow, offered from the second page on, jumps to page tilthelper-2 with the
			// same saved-level check.
			if(Spiel.tiltUPGRADE>19){
				GUI.skin.button.normal.background = button5b;
				GUI.skin.button.hover.background = button4b;
				GUI.skin.button.active.background = button4b;
				if (GUI.Button (new Rect (scr1*0.9f,scrh1*2.1f, scrh1, scrh1), "")) {
					Spiel.tiltUPGRADE=(Spiel.tilthelper-2)*handlUP;
					audio.PlayOneShot(click, 1);
					if(isbetween((Spiel.tilthelper-2)*handlUP,(Spiel.tilthelper-2)*handlUP+handlUP,PlayerPrefs.GetInt("tilt")))
					{Spiel.tiltUPGRADE=PlayerPrefs.GetInt("tilt");plusvisible1=1;}else plusvisible1=0;}
			}

			if(Spiel.tiltUPGRADE<299){
				stylex2.normal.textColor=Color.grey;
				GUI.Label(new Rect(scr1*0.22f, scrh1*1.3f, scr1*0.7f-scr1*0.15f, scrh1), Spiel.LANG_kostet+" +"+next+"", stylex2);
				stylex2.normal.textColor=Color.white;

				GUI.skin.button.normal.background = button2;
				GUI.skin.button.hover.background = button3;
				GUI.skin.button.active.background = button3;
				if(plusvisible1==1){
					if (GUI.Button (new Rect (scr1*0.15f,scrh1*2.1f, scrh1, scrh1), "")) {
						audio.PlayOneShot(click, 1);
						// Charges coins, then raises the saved level by one rather than the
						// displayed one, and persists both. If coins are short, it starts a
						// purchase of the smallest coin pack instead.
						if(GameDataExample.gameCOINS >= next){
							GameDataExample.gameCOINS-=next;
							PlayerPrefs.SetInt("coins",GameDataExample.gameCOINS);
							Spiel.tiltUPGRADE=PlayerPrefs.GetInt("tilt")+1;
							PlayerPrefs.SetInt("tilt",Spiel.tiltUPGRADE);}else{print("inappkauf");buyproducts(1);}
					}}else{
					schlossGUI();
				}
			}

			stylex2.fontSize=  Mathf.RoundToInt(Screen.width*0.02f);

			GUI.Label(new Rect(0, scrh1*3.5f, scr1, scrh1), "Boost "+Spiel.boosthelper , stylex2);
			// Boost points cost twice the current level; for example, boost 40 costs 80.
			int next2=Spiel.boostUPGRADE*2;
			// The float cast keeps the page fraction: boost 40 gives 10/30, about 0.33.
			ladebalk(new Vector2(scr1*0.15f, scrh1*4), new Vector2(scr1*0.7f, scrh1), ((float)Spiel.boostUPGRADE)%boostUP/boostUP+1-plusvisible2, progressBarFullw, progressBarEmptyw,1);
			if(Spiel.boosthelper<5){
				GUI.skin.button.normal.background = button5;
				GUI.skin.button.hover.background = button4;
				GUI.skin.button.active.background = button4;
				if (GUI.Button (new Rect (scr1*0.9f,scrh1*4, scrh1, scrh1), "")) {
					Spiel.boostUPGRADE=Spiel.boosthelper*boostUP;
					audio.PlayOneShot(click, 1);
					if(isbetween(Spiel.boosthelper*boostUP,Spiel.boosthelper*boostUP+boostUP,PlayerPrefs.GetInt("boost")))
					{Spiel.boostUPGRADE=PlayerPrefs.GetInt("boost");plusvisible2=1;}else plusvisible2=0;}
			}

			if(Spiel.boostUPGRADE>29){
				GUI.skin.button.normal.background = button5b;
				GUI.skin.button.hover.background = button4b;
				GUI.skin.button.active.background = button4b;
				if (GUI.Button (new Rect (scr1*0.9f,scrh1*5.1f, scrh1, scrh1), "")) {
					Spiel.boostUPGRADE=(Spiel.boosthelper-2)*boostUP;
					audio.PlayOneShot(click, 1);
					if(isbetween((Spiel.boosthelper-2)*boostUP,(Spiel.boosthelper-2)*boostUP+boostUP,PlayerPrefs.GetInt("boost")))
					{Spiel.boostUPGRADE=PlayerPrefs.GetInt("boost");plusvisible2=1;}else plusvisible2=0;}
			}
			if(Spiel.boostUPGRADE<149){
				stylex2.normal.textColor=Color.grey;
				GUI.Label(new Rect(scr1*0.22f, scrh1*4.3f, scr1*0.7f-scr1*0.15f, scrh1), Spiel.LANG_kostet+" +"+next2+"", stylex2);
				stylex2.normal.textColor=Color.white;
				if(plusvisible2==1){
					GUI.skin.button.normal.background = button2;
					GUI.skin.button.hover.background = button3;
					GUI.skin.button.active.background = button3;
					if (GUI.Button (new Rect (scr1*0.15f,scrh1*5.1f, scrh1, scrh1), "")) {
						audio.PlayOneShot(click, 1);
						if(GameDataExample.gameCOINS >= next2){

							GameDataExample.gameCOINS-=next2;
							PlayerPrefs.SetInt("coins",GameDataExample.gameCOINS);
							Spiel.boostUPGRADE=PlayerPrefs.GetInt("boost")+1;
							PlayerPrefs.SetInt("boost",Spiel.boostUPGRADE);}else{print("inappkauf");buyproducts(1);}}
				}else{
					schlossGUI();}}
			shoppinggui();

			float t = Mathf.PingPong (Time.time * 5.55f, 1.0f) / 1.0f;
			float nextalpha=Mathf.Lerp(0.0f, 1f, t) * 0.5f;
			GUI.skin.button.normal.background = button10;
			GUI.skin.button.hover.background = button10;
			GUI.skin.button.active.background = button10;
			GUI.color=new Color(1,1,1,0.7f);
			// Two buttons share this rectangle: a translucent base and a pulsing overlay. Either
			// one starts endless mode, marked by levelSPIEL 0, after resyncing upgrades.
			if (GUI.Button (new Rect (Screen.width * 0.8f, Screen.height *0.71f,  scrh1*2.6f, scrh1*2.5f), "")) {
				upgradesync();
				Spiel.menu="Play";Spiel.extrabodeFARBE=0;Spiel.levelSPIEL=0;
				audio.PlayOneShot(click, 1);
				adsshow("load");
			}

			GUI.skin.button.normal.background = butUI[5];
			GUI.skin.button.hover.background = butUI[6];
			GUI.skin.button.active.background = butUI[6];
			GUI.color=new Color(1,1,1,nextalpha+0.5f);
			if (GUI.Button (new Rect (Screen.width * 0.8f, Screen.height *0.71f,  scrh1*2.6f, scrh1*2.5f), "")) {
				upgradesync();
				Spiel.menu="Play";Spiel.extrabodeFARBE=0;Spiel.levelSPIEL=0;
				audio.PlayOneShot(click, 1);
				adsshow("load");
			}
			GUI.color=new Color(1,1,1,1);

			GUI.skin.button.normal.background = butUI[4];
			GUI.skin.button.hover.background = butUI[4];
			GUI.skin.button.active.background = butUI[4];
			GUI.color=new Color(1,1,1,0.7f);
			// The Levels button is built the same way, a plain base plus a labelled button on top.
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height *0.71f, Screen.width*0.35f, scrh1*2.5f), "")) {
				upgradesync();
				Spiel.menu="level";Spiel.extrabodeFARBE=0;
				audio.PlayOneShot(click, 1);
			}

			GUI.skin.button.normal.background = butUI[2];
			GUI.skin.button.hover.background = butUI[3];
			GUI.skin.button.active.background = butUI[3];
			GUI.skin.button.font=font1;
			GUI.skin.button.fontSize = Mathf.RoundToInt(Screen.width*0.06f);
			GUI.color=new Color(1,1,1,0.7f);
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height *0.71f, Screen.width*0.35f, scrh1*2.5f), "Levels")) {
				upgradesync();
				Spiel.menu="level";Spiel.extrabodeFARBE=0;
				audio.PlayOneShot(click, 1);
			}
			GUI.color=new Color(1,1,1,1);
			// The icon pair reflects the current mute state, and a click flips it.
			if(audiovlm==1){
				GUI.skin.button.normal.background = button11;
				GUI.skin.button.hover.background = button12;
				GUI.skin.button.active.background = button12;}else{
				GUI.skin.button.normal.background = button13;
				GUI.skin.button.hover.background = button14;
				GUI.skin.button.active.background = button14;}
			if (GUI.Button (new Rect (scr1*0.9f, Screen.height *0.88f, scrh1, scrh1), "")) {
				audio.PlayOneShot(click, 1);
				if(audiovlm==1){
					StopAllAudio();
					audiovlm=0;
				}else{
					PlayAllAudio();
					audiovlm=1;}
			}
		}

		if(Spiel.menu==""){
			// The main menu always runs at normal speed with the menu camera, with the jet kept
			// invulnerable.
			Time.timeScale=1;
			menucam.enabled  = true;
			gamecam.enabled  = false;
			Spiel.extrabodeFARBE=8;
			Spiel.KURZunsterblich=1;
			GUI.color=new Color(1,1,1,0.5f);

			GUI.color=new Color(1,1,1,1);

			nightvisionlayer();
			tmr=0;

			// The rating button only appears after more than two launches.
			if(inits>2){
				GUI.skin.button.normal.background = progressBarFullw;
				GUI.skin.button.hover.background = progressBarFullblack;
				GUI.skin.button.active.background = progressBarFullw;
				GUI.skin.button.font=font1;
				GUI.skin.button.normal.textColor=Color.black;
				GUI.skin.button.hover.textColor=Color.white;
				GUI.skin.button.fontSize = Mathf.RoundToInt(Screen.width*0.03f);
				if(GUI.Button(new Rect(scr1*0.15f, Screen.height *0.88f, scrh1*2.8f, scrh1), Spiel.LANG_bewerten))Application.OpenURL(rateurl);
				GUI.skin.button.normal.textColor=Color.white;
			}

			// The jet shows material 1 for the first half second of every 1.5 seconds.
			if(Time.time%1.5f<0.5f )jetfarbe(1);else jetfarbe(0);

		}else if(Spiel.menu=="buy")
		{
			// Opening the shop uses up the free-continue offer.
			continuefor500=1;
			Spiel.extrabodeFARBE=1;

			GUI.color=new Color(1,1,1,0.7f);
			GUI.Label(new Rect(Screen.width*0, Screen.height*0, Screen.width*1, Screen.height*0.15f), "", menubackground);
			GUI.Label(new Rect(Screen.width*0, Screen.height*0.16f    , Screen.width*1, Screen.height*0.68f), "", menubackground);
			GUI.Label(new Rect(Screen.width*0, Screen.height*0.85f    , Screen.width*1, Screen.height*0.15f), "", menubackground);
			GUI.color=new Color(1,1,1,1);
			// Three coin packs side by side, each a third of the screen width apart. Pack i buys
			// product i+1.
			for(int i=0;i<=2;i++){
				ladebalk(new Vector2(Screen.width/3*i+Screen.width/13, scrh1*4.3f), new Vector2(scr1*0.7f, scrh1*2.8f), 1, progressBarFullblack, progressBarEmptyw,0.8f);
				string preis=null;
				if(i==0)preis="$0.99";
				if(i==1)preis="$2.99";
				if(i==2)preis="$8.99";
				string menge=null;
				if(i==0)menge="+20000";
				if(i==1)menge="+150000";
				if(i==2)menge="+9999999";
				stylex2.normal.textColor=new Color(1,0.5f,0);
				stylex2.fontSize=  Mathf.RoundToInt(Screen.width*0.03f);
				GUI.Label(new Rect(Screen.width/3*i+Screen.width/10.3f, scrh1*6.1f, scr1*0.7f-scr1*0.15f, scrh1), preis, stylex2);
				stylex2.normal.textColor=Color.white;
				stylex2.fontSize=  Mathf.RoundToInt(Screen.width*0.04f);
				GUI.Label(new Rect(Screen.width/3*i+Screen.width/10.3f, scrh1*3.5f, scr1*0.7f-scr1*0.15f, scrh1), menge, stylex2);
				GUI.skin.button.normal.background = butUI[7];
				GUI.skin.button.hover.background = butUI[8];
				GUI.skin.button.active.background = butUI[8];
				if (GUI.Button (new Rect (Screen.width/3*i+Screen.width/9, scrh1*1*4.6f, scrh1*1.5f, scrh1*1.5f), "")) {
					if(i==0)buyproducts(1);
					if(i==1)buyproducts(2);
					if(i==2)buyproducts(3);
					audio.PlayOneShot(click, 1);
				}
			}
			shoppinggui();
			GUI.skin.button.normal.background = butUI[0];
			GUI.skin.button.hover.background = butUI[1];
			GUI.skin.button.active.background = butUI[1];
			if (GUI.Button (new Rect (scr1*0.15f, Screen.height *0.88f, scrh1, scrh1), "")) {
				Spiel.menu="";
				audio.PlayOneShot(click, 1);
			}

			nightvisionlayer();

		}else if(Spiel.menu=="level"){
			maximumcontinue=3;
			menucam.enabled  = true;
			gamecam.enabled  = false;
			Spiel.KURZunsterblich=1;
			tmr=0;
			Spiel.extrabodeFARBE=1;
			GUI.color=new Color(1,1,1,0.7f);
			GUI.Label(new Rect(Screen.width*0, Screen.height*0, Screen.width*1, Screen.height*0.15f), "", menubackground);
			GUI.Label(new Rect(Screen.width*0, Screen.height*0.16f    , Screen.width*1, Screen.height*0.68f), "", menubackground);
			GUI.Label(new Rect(Screen.width*0, Screen.height*0.85f    , Screen.width*1, Screen.height*0.15f), "", menubackground);
			GUI.color=new Color(1,1,1,1);

			stylex2.fontSize=  Mathf.RoundToInt(Screen.width*0.04f);
			GUI.Label(new Rect(Screen.width*0.01f, Screen.height *0.03f, scr1, scrh1), "Levels", stylex2);

			for (int i=1;i<=9;i++){

				int zeile = i%3;if(zeile==0)zeile=3;

				float abspos1=2.3f*zeile;
				int spaltex=1;
				if(i>=1 && i<=3)spaltex=(int)(Screen.width*0.04f);
				if(i>=4 && i<=6)spaltex=(int)(Screen.width*0.37f);
				if(i>=7 && i<=9)spaltex=(int)(Screen.width*0.7f);
				// Block i is full once progress passes its range and empty before it. For example,
				// with levelSPIEL2 27, block 2 gets 7 * 0.05 = 0.35.
				float levelprogress =(Spiel.levelSPIEL2-(i-1)*20)*0.05f;
				float alfa=1;if(leveloffen[i-1]==1)alfa=1;else alfa=0.3f;
				ladebalk(new Vector2(spaltex, scrh1*abspos1), new Vector2(scr1*0.7f, scrh1), levelprogress, progressBarFullw, progressBarEmptyw,alfa);
				stylex2.fontSize=  Mathf.RoundToInt(Screen.width*0.02f);
				if(leveloffen[i-1]==1){
					GUI.skin.button.normal.background = button8;
					GUI.skin.button.hover.background = button9;
					GUI.skin.button.active.background = button9;
					// Any unlocked block at or beyond the current progress gets a play button.
					// Every such button starts levelSPIEL2, the current level, whichever block was
					// pressed.
					if(Spiel.levelSPIEL2<=i*20){
						if (GUI.Button (new Rect (spaltex+scr1*0.75f, scrh1*1*abspos1, scrh1, scrh1), "")) {
							audio.PlayOneShot(click, 1);
							Spiel.levelSPIEL=Spiel.levelSPIEL2;
							Spiel.extrabodeFARBE=0;
							Spiel.menu="Play";
							adsshow("load");
						}

						GUI.color=new Color(1,1,1,alfa);
						// Percent through the current block. At exact multiples of 20 the
						// remainder is 0, so 100 is shown; for example, level 27 shows 35.
						float prozent=((float)(Spiel.levelSPIEL2%20)/20)*100;
						if(prozent==0)prozent=100;
						GUI.Label(new Rect(spaltex-scr1*0.15f, scrh1*(abspos1-0.5f), scr1, scrh1), ""+prozent+"%", stylex2);
						GUI.color=new Color(1,1,1,1);
					}else{
						GUI.skin.button.normal.background = butUI[14];
						GUI.skin.button.hover.background = butUI[14];
						GUI.skin.button.active.background = butUI[14];
						GUI.Button (new Rect (spaltex+scr1*0.75f, scrh1*1*abspos1, scrh1, scrh1), "");
					}

				}else{
					GUI.skin.button.normal.background = butUI[20];
					GUI.skin.button.hover.background = butUI[21];
					GUI.skin.button.active.background = butUI[21];
					// Unlocking block i costs i*1000, or nothing after a reset; the first block
					// costs 10 while unlocking still has a price. The unlock button only appears
					// when progress sits on the block's first level, so block 3 needs level 41.
					int fixcost=1000;if(resetlevelsnocost==1)fixcost=0;
					int kosten=i*fixcost;
					if(Spiel.levelSPIEL2==1+(i-1)*20)
					{if(i==1 && fixcost!=0)kosten=10;
						if (GUI.Button (new Rect (spaltex+scr1*0.75f, scrh1*1*abspos1, scrh1, scrh1), "")) {
							audio.PlayOneShot(click, 1);
							if(GameDataExample.gameCOINS >= kosten){
								PlayerPrefs.SetInt( "l"+(i*20), 1);leveloffen[i-1]=1;
								GameDataExample.gameCOINS-=kosten;
								PlayerPrefs.SetInt("coins",GameDataExample.gameCOINS);
							}else{print("inappkauf");buyproducts(1);}
						}}
					stylex2.normal.textColor=Color.grey;
					GUI.Label(new Rect(spaltex+scr1*0.05f,  scrh1*(abspos1+0.3f), scr1*0.7f-scr1*0.15f, scrh1), Spiel.LANG_kostet+" +"+kosten+"", stylex2);
					stylex2.normal.textColor=Color.white;
				}
			}

			// After all 180 levels, an overlay offers either going back to the menu or a full
			// reset.
			if(Spiel.levelSPIEL2>180){

				GUI.Label(new Rect(Screen.width*0, Screen.height*0.16f    , Screen.width*1, Screen.height*0.68f), "", menubackground);
				stylex2.alignment=TextAnchor.UpperCenter;
				stylex2.fontSize=  Mathf.RoundToInt(Screen.width*0.11f);
				GUI.Label(new Rect(Screen.width*0, Screen.height *0.2f, Screen.width, scrh1), Spiel.LANG_gewonnen, stylex2);
				stylex2.fontSize=  Mathf.RoundToInt(Screen.width*0.06f);
				GUI.Label(new Rect(Screen.width*0, Screen.height *0.45f, Screen.width, scrh1), Spiel.LANG_levelzuruecksetzen, stylex2);
				stylex2.fontSize=  Mathf.RoundToInt(Screen.width*0.02f);
				GUI.Label(new Rect(Screen.width*0, Screen.height *0.2f, Screen.width, scrh1), Spiel.LANG_anzahlspiele+": "+inits, stylex2);
				stylex2.alignment=TextAnchor.UpperCenter;
				GUI.skin.button.normal.background = butUI[16];
				GUI.skin.button.hover.background = butUI[17];
				GUI.skin.button.active.background = butUI[17];
				if (GUI.Button (new Rect (Screen.width/3-scrh1*1.5f/2, Screen.height *0.6f,scrh1*1.5f, scrh1*1.5f), "")) {
					Time.timeScale = 1;
					Spiel.menu="";
					audio.PlayOneShot(click, 1);
				}

				GUI.skin.button.normal.background = butUI[14];
				GUI.skin.button.hover.background = butUI[15];
				GUI.skin.button.active.background = butUI[15];
				if (GUI.Button (new Rect (Screen.width/3*2-scrh1*1.5f/2, Screen.height *0.6f,scrh1*1.5f, scrh1*1.5f), "")) {
					Time.timeScale = 1;
					audio.PlayOneShot(click, 1);
					// A reset returns progress to level 1, relocks all nine blocks, and sets the
					// free-unlock flag permanently.
					Spiel.levelSPIEL2=1;PlayerPrefs.SetInt("lvlgewonnen",1);Spiel.levelSPIEL=1;
					for (int j=1;j<=9;j++){PlayerPrefs.SetInt( "l"+(j*20), 0);leveloffen[j-1]=0;}
					resetlevelsnocost=1;PlayerPrefs.SetInt("resetnocost",1);

				}
			}
			shoppinggui();
			GUI.skin.button.normal.background = butUI[0];
			GUI.skin.button.hover.background = butUI[1];
			GUI.skin.button.active.background = butUI[1];
			if (GUI.Button (new Rect (scr1*0.15f, Screen.height *0.88f, scrh1, scrh1), "")) {
				Spiel.menu="";
				audio.PlayOneShot(click, 1);
			}
			nightvisionlayer();
		}else if(Spiel.menu=="Play"){
			menucam.enabled  = false;
			gamecam.enabled  = true;

			// The countdown shows "ready" while tmr is 0 to 2 and "go" at 4. Later steps in this
			// method key on the same tmr values.
			if(tmr==0 || tmr==1 || tmr==2){
				stylex2.alignment=TextAnchor.UpperCenter;
				stylex2.fontSize=  Mathf.RoundToInt(Screen.width*0.11f);
				GUI.Label(new Rect(Screen.width*0, Screen.height *0.2f, Screen.width, scrh1),Spiel.LANG_bereit, stylex2);
			}
			if(tmr==4){
				stylex2.alignment=TextAnchor.UpperCenter;
				stylex2.fontSize=  Mathf.RoundToInt(Screen.width*0.11f);
				GUI.Label(new Rect(Screen.width*0, Screen.height *0.2f, Screen.width, scrh1),Spiel.LANG_los, stylex2);
			}
			GUI.color=new Color(1,1,1,0.6f);
			if(Spiel.levelSPIEL==0){

				GUI.color=new Color(1,1,1,0.8f);
				punktebg.alignment=TextAnchor.MiddleCenter;
				punktebg.fontSize=  Mathf.RoundToInt(Screen.width*0.03f);
				GUI.Label(new Rect(Screen.width*0.8f, Screen.height *0.08f, Screen.width*0.2f, Screen.height *0.07f),tmr+" "+Spiel.LANG_punkte, punktebg);

				GUI.color=new Color(1,1,1,0.5f);
				menubackground.alignment=TextAnchor.MiddleCenter;
				menubackground.fontSize=  Mathf.RoundToInt(Screen.width*0.02f);
				GUI.Label(new Rect(Screen.width*0.8f, Screen.height *0.155f, Screen.width*0.2f, Screen.height *0.05f),"+"+GameDataExample.gameCOINS, menubackground);
				GUI.color=new Color(1,1,1,1);
			}else{
				// Target score for a level: (levelSPIEL2 % 20) * 30, with 120 as the minimum. For
				// example, level 27 needs 210, while level 22 or level 40 needs 120.
				int zielpunkte=Spiel.levelSPIEL2%20*30;
				if(zielpunkte<120)zielpunkte=120;
				GUI.color=new Color(1,1,1,0.5f);
				GUI.Label(new Rect(Screen.width*0, Screen.height*0  , Screen.width, Screen.height*0.03f), "", menubackground);
				GUI.color=new Color(1,1,1,0.8f);
				GUI.Label(new Rect(Screen.width*0, Screen.height*0, Screen.width*((float)tmr/zielpunkte), Screen.height*0.03f), "", punktebg);
				// On reaching the target, coins and the next level are saved, and progress
				// advances. Control returns to the level grid, with an ad request.
				if((float)tmr/zielpunkte>=1){
					PlayerPrefs.SetInt("coins",GameDataExample.gameCOINS);PlayerPrefs.SetInt("lvlgewonnen",Spiel.levelSPIEL2+1);
					Spiel.levelSPIEL2+=1; print(Spiel.levelSPIEL2);
					Spiel.menu="level"; adsshow("show");
				}
				GUI.color=new Color(1,1,1,0.5f);
				menubackground.alignment=TextAnchor.MiddleCenter;
				menubackground.fontSize=  Mathf.RoundToInt(Screen.width*0.02f);
				GUI.Label(new Rect(Screen.width*0.8f, Screen.height *0.08f, Screen.width*0.2f, Screen.height *0.05f),"+"+GameDataExample.gameCOINS, menubackground);
				GUI.color=new Color(1,1,1,1);
			}

			// Pause overlay: coins are saved on each call while paused, and the buttons either
			// resume or quit to the main menu.
			if(Time.timeScale == 0)
			{
				PlayerPrefs.SetInt("coins",GameDataExample.gameCOINS);
				GUI.color=new Color(1,1,1,0.75f);

				GUI.Label(new Rect(Screen.width*0, Screen.height*0, Screen.width*1, Screen.height*0.15f), "", menubackground);
				GUI.Label(new Rect(Screen.width*0, Screen.height*0.16f    , Screen.width*1, Screen.height*0.68f), "", menubackground);
				GUI.Label(new Rect(Screen.width*0, Screen.height*0.85f    , Screen.width*1, Screen.height*0.15f), "", menubackground);
				GUI.color=new Color(1,1,1,1);
				GUI.skin.button.normal.background = butUI[5];
				GUI.skin.button.hover.background = butUI[6];
				GUI.skin.button.active.background = butUI[6];
				GUI.color=new Color(1,1,1,1);

				if(GUI.Button(new Rect(Screen.width*0.5f-scrh1*2.6f/2, Screen.height*0.5f-scrh1*2.5f/2,  scrh1*2.6f, scrh1*2.5f), "")){Time.timeScale=1;       audio.PlayOneShot(click, 1);}
				stylex2.fontSize=  Mathf.RoundToInt(Screen.width*0.05f);
				GUI.Label(new Rect(Screen.width*0.01f, Screen.height *0.03f, scr1, scrh1), "Pause... ", stylex2);
				GUI.skin.button.normal.background = butUI[0];
				GUI.skin.button.hover.background = butUI[1];
				GUI.skin.button.active.background = butUI[1];
				if (GUI.Button (new Rect (scr1*0.15f, Screen.height *0.88f, scrh1, scrh1), "")) {
					Time.timeScale = 1;       Spiel.menu="";
					audio.PlayOneShot(click, 1);
				}
			}else{
				// These two buttons only display the boost control; input is read from the raw
				// mouse position below.
				if(boostrest>0.1f){
					GUI.skin.button.normal.background = butUI[13];
					GUI.skin.button.hover.background = butUI[13];
					GUI.skin.button.active.background = butUI[13];
					GUI.color=new Color(1,1,1,0.7f);
					GUI.Button (new Rect (Screen.width*0.85f, Screen.height *0.8f, scrh1*1.6f, scrh1*1.5f), "");
					GUI.color=new Color(1,1,1,1);
					GUI.skin.button.normal.background = butUI[9];
					GUI.skin.button.hover.background = butUI[10];
					GUI.skin.button.active.background = butUI[10];
					GUI.Button (new Rect (Screen.width*0.85f, Screen.height *0.8f, scrh1*1.6f, scrh1*1.5f), "");
				}

				// Mouse y counts from the bottom of the screen, so this region is the bottom-right
				// corner. Boost is refused during the first five seconds and once the meter
				// reaches 0.1.
				if(Input.GetMouseButton(0) && Input.mousePosition.x>Screen.width*0.7f && Input.mousePosition.y<(Screen.height*0.2f) && tmr>5&& boostrest>0.1f){
					// Boost widens the view toward 110 degrees. A view above 90 degrees is what
					// the boost clock and the boost mode treat as boosting.
					if(Camera.main.fieldOfView<120 && boostrest>=0)Camera.main.fieldOfView = Mathf.Lerp (Camera.main.fieldOfView, 110, 1.3f * Time.deltaTime);
					if(boostrest<0.07f)boostrest=0;
					ladebalk(new Vector2(Screen.width*0, Screen.height * 0.97f), new Vector2(Screen.width*1, Screen.height*0.03f), boostrest, progressBarFullw, progressBarFullred,0.6f);
				}else{
					if(boostrest<0.05f)boostrest=0;
					ladebalk(new Vector2(Screen.width*0, Screen.height * 0.97f), new Vector2(Screen.width*1, Screen.height*0.03f), boostrest, progressBarFullw, progressBarFullred,0.3f);
					// Without input, the view narrows by 5 degrees per second until it is back at
					// 90.
					if(Camera.main.fieldOfView>90)Camera.main.fieldOfView = Camera.main.fieldOfView -5*Time.deltaTime;
				}
				if(Camera.main.fieldOfView>90 && boostrest>=0){
					// Boost mode turns on only while the input is held and the meter is at least
					// 0.1. While the widened view decays, the jet blinks every 0.4 seconds.
					if(Input.GetMouseButton(0) && boostrest>=0.1f) {Spiel.boostMODUS=1;
						jetfarbe(1);
					}else if(Time.time%0.4f<0.2f )   jetfarbe(1);else  jetfarbe(0);

					booststopstart=Time.time;

				}else {Spiel.boostMODUS=0;jetfarbe(0);}
				// Recovery step and delay shrink with the boost upgrade. At boost 50, one point of
				// boosttmr returns every 0.1 * 20 = 2 seconds, starting 20 + 20 = 40 seconds after
				// boosting ended.
				gnextwarte=0.1f*(30-Spiel.boostUPGRADE*0.2f);
				if (Time.time > gnextActionTime ) {
					gnextActionTime += gnextwarte;
					if(boosttmr>0 && Camera.main.fieldOfView<=90 && Time.time>(booststopstart+20
						+(30-Spiel.boostUPGRADE*0.2f)
					))boosttmr--;
				}

				// Engine pitch follows the view: 90 degrees gives 1, and 110 gives 1 + 0.2 * 3 =
				// 1.6.
				float fovzw=((Camera.main.fieldOfView+10)/100-1)*3;
				musikjet.pitch=1+fovzw;

				GUI.skin.button.normal.background = butUI[13];
				GUI.skin.button.hover.background = butUI[13];
				GUI.skin.button.active.background = butUI[13];
				GUI.color=new Color(1,1,1,0.7f);
				// Pause button, drawn as a base plus an overlay; either one freezes time.
				if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height * 0.05f, scrh1*1.6f, scrh1*1.5f), "")) {
					Time.timeScale = 0;       audio.PlayOneShot(click, 1);
				}
				GUI.color=new Color(1,1,1,1);
				GUI.skin.button.normal.background = butUI[11];
				GUI.skin.button.hover.background = butUI[12];
				GUI.skin.button.active.background = butUI[12];
				if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height *0.05f, scrh1*1.6f, scrh1*1.5f), "")) {
					Time.timeScale = 0;
				}
			}
			nightvisionlayer();

			// A held boost adds 1 + boostUPGRADE * 0.05; releasing the input drops the bonus to 0.
			// For example, boost 40 adds 3.
			float booster=1+Spiel.boostUPGRADE*0.05f*Spiel.boostMODUS;
			if(!Input.GetMouseButton(0))booster=0;

			// Endless mode speeds up with score, capped at 300: at tmr 300 with no input, 4.5 + 3
			// truncates to 7. In level mode, speed grows with the level instead: level 50 gives 4
			// + 1.1, which truncates to 5.
			if(Spiel.levelSPIEL==0)
			{
				int speedtmr=tmr;
				if(speedtmr>300)speedtmr=300;
				Spiel.geschwindigkeitspiel=(int)((4.5f+speedtmr*0.01f)+booster);
			}else   Spiel.geschwindigkeitspiel=(int)((4+Spiel.levelSPIEL*0.022f)+booster);

			// At tmr 0 a run starts invulnerable, with a narrow 30-degree view and a low curvature
			// factor. Invulnerability ends at tmr 5, and after tmr 3 the view eases to 90 while
			// the curvature grows 0.2 per second up to 1.
			if(tmr==0)
			{Spiel.KURZunsterblich=1;Camera.main.fieldOfView = 30;Spiel.krummungsextrafaktor=0.2f;}
			if(tmr==5)
			{Spiel. KURZunsterblich=0;}

			if(tmr>3){
				if(Camera.main.fieldOfView<90)Camera.main.fieldOfView = Mathf.Lerp (Camera.main.fieldOfView, 90, 1.0f * Time.deltaTime);
				if(Spiel.krummungsextrafaktor<1)Spiel.krummungsextrafaktor+=0.2f*Time.deltaTime;
			}

		}else     if(Spiel.menu=="dead"){
			// The game-over screen freezes time and saves coins on every call.
			Time.timeScale=0;
			PlayerPrefs.SetInt("coins",GameDataExample.gameCOINS);
			GUI.color=new Color(1,1,1,0.75f);

			GUI.Label(new Rect(Screen.width*0, Screen.height*0, Screen.width*1, Screen.height*0.15f), "", menubackground);
			GUI.Label(new Rect(Screen.width*0, Screen.height*0.16f    , Screen.width*1, Screen.height*0.68f), "", menubackground);
			GUI.Label(new Rect(Screen.width*0, Screen.height*0.85f    , Screen.width*1, Screen.height*0.15f), "", menubackground);
			GUI.color=new Color(1,1,1,1);
			if(Spiel.levelSPIEL==0){
				stylex2.fontSize=  Mathf.RoundToInt(Screen.width*0.04f);
				stylex2.alignment=TextAnchor.UpperLeft;
				// The label shows the highscore read before this run's score is saved.
				int highscore=PlayerPrefs.GetInt("highscore");
				if(tmr>highscore)PlayerPrefs.SetInt("highscore",tmr);
				GUI.Label(new Rect(Screen.width  * 0.12f, Screen.height *0.03f, scr1, scrh1), "Highscore: "+highscore, stylex2);
				stylex2.alignment=TextAnchor.UpperCenter;
				stylex2.fontSize=  Mathf.RoundToInt(Screen.width*0.11f);
				GUI.Label(new Rect(Screen.width*0, Screen.height *0.2f, Screen.width, scrh1), ""+Spiel.LANG_punkte+": "+tmr+"", stylex2);
				GUI.skin.button.normal.background = butUI[18];
				GUI.skin.button.hover.background = butUI[19];
				GUI.skin.button.active.background = butUI[19];
				GUI.Button (new Rect (scr1*0.15f, Screen.height * 0.03f, scrh1, scrh1), "");
			}else{
				stylex2.alignment=TextAnchor.UpperCenter;
				stylex2.fontSize=  Mathf.RoundToInt(Screen.width*0.11f);
				GUI.Label(new Rect(Screen.width*0, Screen.height *0.2f, Screen.width, scrh1),Spiel.LANG_levelverloren, stylex2);
			}

			// The free continue appears only while continuefor500 is 0, the launch count is odd,
			// and freechance is below 0.5. For the first 15 launches freechance is 0.4, so every
			// odd launch qualifies. The same test decides what the right button does.
			string continuetext = " ("+maximumcontinue+"/3)";
			if(maximumcontinue>0){

				stylex2.fontSize=  Mathf.RoundToInt(Screen.width*0.06f);
				float freechance=0.4f;
				if(inits>15)freechance=continuefor500RND;
				if( continuefor500==0 && inits%2==1 && freechance<0.5f)GUI.Label(new Rect(Screen.width*0, Screen.height *0.45f, Screen.width, scrh1), Spiel.LANG_kostenlosweiterspieln, stylex2);
				else{
					GUI.Label(new Rect(Screen.width*0, Screen.height *0.45f, Screen.width, scrh1), Spiel.LANG_weiterspielnfuer500, stylex2);
					stylex2.fontSize=  Mathf.RoundToInt(Screen.width*0.03f);
					GUI.color=new Color(1,1,1,0.35f);
					GUI.Label(new Rect(Screen.width * 0.16f, Screen.height *0.75f, Screen.width, scrh1),continuetext, stylex2);
					GUI.color=new Color(1,1,1,1);
				}
				stylex2.alignment=TextAnchor.UpperCenter;
				GUI.skin.button.normal.background = butUI[16];
				GUI.skin.button.hover.background = butUI[17];
				GUI.skin.button.active.background = butUI[17];
				GUI.color=new Color(1,1,1,0.5f);
				// Going back to the menu also uses up the free offer and requests an ad.
				if (GUI.Button (new Rect (Screen.width/3-scrh1*1.5f/2, Screen.height *0.6f,scrh1*1.5f, scrh1*1.5f), "")) {
					Time.timeScale = 1;
					Spiel.menu="";
					audio.PlayOneShot(click, 1);
					continuefor500=1;adsshow("show");

				}

				GUI.color=new Color(1,1,1,1);
				GUI.skin.button.normal.background = butUI[14];
				GUI.skin.button.hover.background = butUI[15];
				GUI.skin.button.active.background = butUI[15];
				if (GUI.Button (new Rect (Screen.width/3*2-scrh1*1.5f/2, Screen.height *0.6f,scrh1*1.5f, scrh1*1.5f), "")) {
					if(continuefor500==0 && inits%2==1 && freechance<0.5f)
					{      Time.timeScale = 1;Spiel.menu="Play";
						audio.PlayOneShot(click, 1);
						continuefor500=1;
					}else{
						// A paid continue costs 500 coins and one of the three continues. With too
						// few coins, it starts a purchase of the smallest coin pack instead.
						if(GameDataExample.gameCOINS >=500){
							maximumcontinue-=1;
							GameDataExample.gameCOINS-=500;
							PlayerPrefs.SetInt("coins",GameDataExample.gameCOINS);
							Time.timeScale = 1;      Spiel.menu="Play";
							audio.PlayOneShot(click, 1);
							continuefor500=1;
						}else {print("inappkauf");buyproducts(1);}

					}
				}
			}else{

				stylex2.fontSize=  Mathf.RoundToInt(Screen.width*0.06f);
				GUI.Label(new Rect(Screen.width*0, Screen.height *0.45f, Screen.width, scrh1), Spiel.LANG_keinefortsetzungmoeglich, stylex2);
			}
			GUI.skin.button.normal.background = butUI[0];
			GUI.skin.button.hover.background = butUI[1];
			GUI.skin.button.active.background = butUI[1];
			// The menu button does the same as the left button above, without the continue check.
			if (GUI.Button (new Rect (scr1*0.15f, Screen.height *0.88f, scrh1, scrh1), "")) {
				Time.timeScale = 1;       Spiel.menu="";
				audio.PlayOneShot(click, 1);
				continuefor500=1; adsshow("show");
			}
			shoppinggui();
			nightvisionlayer();
		}
	}

	/// <summary>
	/// Sets the shared material on the first eight jet parts; f must be 0 or 1.
	/// </summary>
	public void jetfarbe(int f){
		for(int i=0;i<8;i++)jetbody[i].renderer.sharedMaterial=jetbodymaterial[f];

	}

	/// <summary>
	/// Draws the coin counter zero-padded to eight digits, so 1234 shows as "+00001234", and a
	/// pulsing plus button while time runs.
	/// </summary>
	public void shoppinggui(){
		if(Time.timeScale==0)coinsweiterrechts=0.1f;else coinsweiterrechts=0;
		stylex2.fontSize=  Mathf.RoundToInt(Screen.width*0.04f);
		GUI.Label(new Rect(Screen.width*(0.75f+coinsweiterrechts), scrh1*0.3f, 0, 0), "+"+string.Format("{0:00000000}", GameDataExample.gameCOINS)+"", stylex2);

		float t = Mathf.PingPong (Time.time * 5.55f, 1.0f) / 1.0f;
		float nextalpha=Mathf.Lerp(0.0f, 1f, t) * 0.5f;
		GUI.skin.button.normal.background = button6;
		GUI.skin.button.hover.background = button7;
		GUI.skin.button.active.background = button7;
		GUI.color=new Color(1,1,1,nextalpha+0.5f);

		float plusfaktor = 0.5f + 0.5f * Mathf.Abs(Mathf.Sin(Time.time*3));
		if(Time.timeScale==1)GUI.Button (new Rect (Screen.width*0.9f+scrh1*-plusfaktor/2, scrh1*0.2f,  scrh1, scrh1), "");

		GUI.color=new Color(1,1,1,1);

		// The shop opens on a raw press in the top-right corner: right of 70% of the width and in
		// the top fifth, because mouse y counts from the bottom. It only opens while time runs,
		// and the click sound plays only when the shop is not already open.
		if(Input.GetMouseButtonDown(0)){
			if((Input.mousePosition.x)<=Screen.width*0.7f){

			}else{
				if(Input.mousePosition.y>(Screen.height-Screen.height*0.2f)){
					if(Time.timeScale==1){
						if(Spiel.menu!="buy")          audio.PlayOneShot(click, 1);
						Spiel.menu="buy";
					}
				}}
		}
	}
}
