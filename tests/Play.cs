using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh: its own playerprefs file, English, the example's scene, the output caught.
public abstract class Play {
	protected readonly StringWriter log = new StringWriter();

	protected Play() {
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.GetTempFileName());
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		Console.SetOut(log);
		Scene.Build();
	}

	protected static bool Shows(string text) => GUI.calls.Any(c => c.text == text);

	// Taps the middle of the first button drawn with that texture (or text).
	protected static void Tap(string name) {
		Rect r = GUI.calls.First(c => c.kind == "Button" && (c.texture == name || c.text == name)).rect;
		Engine.Click(r.x + r.width / 2, r.y + r.height / 2);
	}
}
