using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh: its own playerprefs file (cookie notice seen), English, the example's scene, the output caught.
public abstract class Play {
	readonly StringWriter log = new StringWriter();
	protected string Log => log.ToString();

	protected Play() {
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.GetTempFileName());
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		Console.SetOut(log);
		Scene.Build();
		PlayerPrefs.SetInt("eu_bureaucrats", 1);
	}

	protected static GameObject Obj(string name) => Engine.objects.First(g => g.name == name);
	protected static int Pref(string key) => PlayerPrefs.GetInt(key);
	protected static bool Shows(string text) => GUI.calls.Any(c => c.text == text);
	static IEnumerable<GUI.Call> Calls(string name) => GUI.calls.Where(c => c.texture == name || c.text == name);
	protected static GUI.Call Drawn(string texture, int nth = 0) => Calls(texture).ElementAt(nth);

	// Taps the middle of the nth button drawn with that texture or text.
	protected static void Tap(string name, int nth = 0) {
		Rect r = Calls(name).Where(c => c.kind == "Button").ElementAt(nth).rect;
		Engine.Click(r.x + r.width / 2, r.y + r.height / 2);
	}

	protected static bool Until(Func<bool> done, int frames) {
		for (int i = 0; i < frames && !done(); i++) Engine.Frame();
		return done();
	}

	// From the menu into an endless run.
	protected static void Fly() {
		Engine.Run(1);
		Tap("butUI5");
	}

	// From the menu to the levels screen.
	protected static void Levels() {
		Engine.Run(1);
		Tap("Levels");
		Engine.Run(1);
	}

	protected static void Crash() => Engine.Collide(Obj("jet"), Obj("hindernis"));
}
