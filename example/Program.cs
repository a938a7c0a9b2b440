// The start: does the engine's part. It builds the scene in code, then runs frames from commands on standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scene {
	static Texture2D Texture(string name) => new Texture2D(1, 1) { name = name };

	static GameObject Make(string name, Transform parent = null, Vector3 position = default) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = position;
		return g;
	}

	static GameObject Part(string name, Transform parent, Material material, Vector3 position = default) {
		GameObject g = Make(name, parent, position);
		g.AddComponent<Renderer>().sharedMaterial = material;
		return g;
	}

	// Fills each field of that type on the script with a placeholder named after the field.
	static void Fill(object script, Type type, Func<string, object> make) {
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => f.FieldType == type)) f.SetValue(script, make(f.Name));
	}

	// A new start: clears the engine and lays out every script of the game on its objects.
	public static void Build() {
		Engine.Clear(typeof(Spiel).Assembly);
		GameObject menu = Make("menu");
		menu.AddComponent<AudioSource>();
		mainlevels levels = menu.AddComponent<mainlevels>();
		Fill(levels, typeof(Texture2D), n => Texture(n));
		Fill(levels, typeof(GUIStyle), n => new GUIStyle { normal = { background = Texture(n) } });
		Fill(levels, typeof(AudioSource), n => Make(n).AddComponent<AudioSource>());
		levels.butUI = Enumerable.Range(0, 22).Select(i => Texture("butUI" + i)).ToArray();
		levels.click = new AudioClip { name = "click" };
		levels.font1 = new Font { name = "font1" };
		levels.menucam = Make("menucam").AddComponent<Camera>();

		GameObject pivot = Make("pivot");
		camrot tilt = pivot.AddComponent<camrot>();
		GameObject camera = Make("gamecam", pivot.transform, new Vector3(0, 1, -3));
		camera.tag = "MainCamera";
		levels.gamecam = camera.AddComponent<Camera>();
		GameObject jet = Make("jet", pivot.transform);
		jet.AddComponent<AudioSource>();
		jet.AddComponent<Collider>();
		crash crash = jet.AddComponent<crash>();
		jetupgrade upgrade = jet.AddComponent<jetupgrade>();
		GameObject model = Make("flugzeug", jet.transform);
		tilt.flugzeug = model.transform;
		crash.flugzeug = model;
		crash.exp = Make("explosion", null, new Vector3(0, -100, 0));
		crash.clicksound = new AudioClip { name = "clicksound" };
		crash.explosion = new AudioClip { name = "explosion" };
		levels.jethimself = jet.transform;
		levels.jetbodymaterial = new[] { new Material("jetbodymaterial0"), new Material("jetbodymaterial1") };
		levels.jetbody = Enumerable.Range(0, 8).Select(i => Part("jetbody" + i, model.transform, levels.jetbodymaterial[0])).ToArray();
		Fill(upgrade, typeof(Material), n => new Material(n));
		Fill(upgrade, typeof(GameObject), n => Part(n, model.transform, upgrade.upgradeM1));
		upgrade.u5 = Enumerable.Range(0, 5).Select(i => Make("u5_" + i, model.transform)).ToArray();
		upgrade.tunnelparticles = Enumerable.Range(0, 4).Select(i => Make("tunnelparticles" + i, jet.transform).transform).ToArray();

		Material[] mats = { new Material("Curvedblackwhite"), new Material("plus"), new Material("Curved") };
		Planex road = Make("road").AddComponent<Planex>();
		GameObject strasse = Part("strasse", null, mats[0]);
		strasse.renderer.size = new Vector3(10, 0.1f, 10);
		GameObject landschaft = Part("landschaft", null, mats[2]);
		landschaft.renderer.size = new Vector3(100, 10, 100);
		landschaft.AddComponent<randomhindernis>();
		Material stone = new Material("hindernis");
		for (int i = 0; i < 6; i++) {
			GameObject piece = Part(i < 4 ? "hindernis" : "plus", landschaft.transform, i < 4 ? stone : mats[1], new Vector3(i % 3 * 4 - 4, 0, i * 15));
			piece.tag = i < 4 ? "hindernis" : "Untagged";
			piece.AddComponent<Collider>();
		}
		road.model3d_strasse = strasse.transform;
		road.model3d_landschaft = landschaft.transform;

		GameObject drift = Make("drift", null, new Vector3(-54, 0, 0));
		drift.AddComponent<at>();
		rollingworld world = Make("world").AddComponent<rollingworld>();
		world.rndplan = drift;
		world.Mats = mats;
		for (int i = 1; i <= 8; i++) Make("b" + i).AddComponent<bodenswitcher>();
		Make("bodenred").AddComponent<bodenred>();
		Make(".collider").AddComponent<Collider>();
		Make("crosspromotion").AddComponent<crosspromotion>().myButtonStyle2 = new GUIStyle();
		Make("eu").AddComponent<eu_bureaucrats>();
	}

	static void Print() {
		foreach (GUI.Call c in GUI.calls) Console.WriteLine(c);
		foreach (GameObject g in Engine.Active())
			Console.WriteLine($"{g.name} {g.transform.position} {g.transform.eulerAngles} {g.GetComponent<AudioSource>()} {g.GetComponent<Camera>()} {g.renderer?.sharedMaterial}");
		Console.WriteLine(string.Join(" ", typeof(Spiel).GetFields().Select(f => f.Name + "=" + f.GetValue(null))) + " fogDensity=" + RenderSettings.fogDensity + " gameCOINS=" + GameDataExample.gameCOINS);
	}

	public static void Main() {
		Build();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float F(int i) => float.Parse(a[i], CultureInfo.InvariantCulture);
			GameObject other = a.Length > 1 ? Engine.Find(a[a.Length - 1]) : null;
			switch (a.FirstOrDefault()) {
				case "run": Engine.Run(int.Parse(a[1])); break;
				case "click": Engine.Click(F(1), F(2)); break;
				case "hold": Engine.Hold(F(1), F(2), int.Parse(a[3])); break;
				case "tilt": Input.acceleration = new Vector3(F(1), 0, 0); break;
				case "escape": Engine.Key(KeyCode.Escape); break;
				case "hit": if (other) Engine.Collide(Engine.Find("jet"), other); break;
				case "touch": if (other && Engine.Find(a[1])) Engine.Trigger(Engine.Find(a[1]), other.collider); break;
				case "screen": Print(); break;
			}
		}
	}
}
