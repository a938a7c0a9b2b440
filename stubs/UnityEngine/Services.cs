// Stand-in for the game engine: its services (saved settings, time, input, screen, application, web).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine {
	// Saved as key=value lines to playerprefs.txt, or to the file that PLAYERPREFS names.
	public static class PlayerPrefs {
		static Dictionary<string, int> values;
		static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

		static Dictionary<string, int> Values => values ??= File.Exists(FilePath)
			? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Values.TryGetValue(key, out int v) ? v : 0;
		public static bool HasKey(string key) => Values.ContainsKey(key);
		// Written when a value changes; the death screen sets the coins every frame.
		public static void SetInt(string key, int value) {
			if (Values.TryGetValue(key, out int old) && old == value) return;
			values[key] = value;
			File.WriteAllLines(FilePath, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Time {
		/// <summary>
		/// These are plain writable fields starting from a fixed step of 0.02 s. In Unity, time and
		/// deltaTime are read-only and the engine sets them each frame.
		/// </summary>
		public static float time, deltaTime = 0.02f, timeScale = 1;
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		public static Vector3 acceleration, mousePosition;
		internal static bool held, down;
		internal static KeyCode key;
		/// <summary>
		/// The button number is ignored in this stub, unlike Unity, which reports each mouse button
		/// separately.
		/// </summary>
		public static bool GetMouseButton(int button) => held;
		public static bool GetMouseButtonDown(int button) => down;
		public static bool GetKeyDown(KeyCode k) => key == k;
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public enum SystemLanguage { Unknown, English, German, French, Spanish, Italian, Dutch, Portuguese, Russian, Chinese, Japanese }

	public static class Application {
		public static SystemLanguage systemLanguage =>
			Enum.TryParse(new CultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;
		/// <summary>
		/// Only logs the URL in this stub, unlike Unity, which opens it in the browser or store.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
		public static void Quit() {
			Debug.Log("Application.Quit");
			Engine.quit = true;
		}
	}

	public static class Handheld {
		/// <summary>
		/// Only logs in this stub, unlike Unity, which vibrates the device.
		/// </summary>
		public static void Vibrate() => Debug.Log("Handheld.Vibrate");
	}

	public static class RenderSettings {
		public static float fogDensity;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	// A real HTTP GET through HttpClient and its default proxy; `yield return www` waits until it is done.
	public class WWW {
		System.Threading.Tasks.Task<byte[]> request;
		string url, failure;
		byte[] bytes = new byte[0];

		public WWW(string url) {
			this.url = url;
			request = new HttpClient { Timeout = TimeSpan.FromSeconds(10) }.GetByteArrayAsync(url);
		}

		internal void Wait() {
			if (request == null) return;
			try { bytes = request.GetAwaiter().GetResult(); } catch (Exception e) { failure = e.Message; }
			request = null;
		}

		public string error { get { Wait(); return failure; } }
		public string text { get { Wait(); return System.Text.Encoding.UTF8.GetString(bytes); } }

		// Sized from the PNG header; the pixels are not decoded.
		public Texture2D texture {
			get {
				Wait();
				int Be(int at) => bytes.Length < at + 4 ? 0 : bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
				return new Texture2D(Be(16), Be(20)) { name = url };
			}
		}
	}
}

namespace UnityScript.Lang {
	public class Array : System.Collections.ArrayList {
		public Array(object[] items) : base(items) { }
	}
}
