// Stand-in for the Unity engine (a host program, not rebuilt): the static services the scripts
// call. The host sets the screen, the keys and the tilt; PlayerPrefs are kept in a file in the
// working directory.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public const float fFrameTime = 1f / 30f;

		public static float timeScale = 1f;
		public static float time { get; internal set; }
		public static float deltaTime { get { return fFrameTime * timeScale; } }
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 1136;
	}

	public enum KeyCode { None, Escape, Home, Menu }

	public static class Input
	{
		// the keys held in this frame, and the device tilt; both set by the host
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 acceleration;

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		internal static void PressKey(KeyCode key) { keys.Add(key); }
	}

	public static class Random
	{
		internal static System.Random rnd = new System.Random();

		public static float Range(float min, float max) { return min + (float)rnd.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return max <= min ? min : rnd.Next(min, max); }
		public static void InitState(int seed) { rnd = new System.Random(seed); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.log(message == null ? "Null" : message.ToString()); }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.strPendingScene = name; }
		public static void Quit() { Engine.quit(); }
	}

	public static class PlayerPrefs
	{
		public static string strFile = "PlayerPrefs.txt";
		static Dictionary<string, string> dicPrefs;

		static Dictionary<string, string> prefs {
			get {
				if (dicPrefs == null) {
					dicPrefs = new Dictionary<string, string>();
					if (File.Exists(strFile)) {
						foreach (string line in File.ReadAllLines(strFile)) {
							int iTab = line.IndexOf('\t');
							if (iTab > 0) dicPrefs[line.Substring(0, iTab)] = line.Substring(iTab + 1);
						}
					}
				}
				return dicPrefs;
			}
		}

		static void save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in prefs) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(strFile, lines);
		}

		public static int GetInt(string key)
		{
			string value;
			int iValue;
			return prefs.TryGetValue(key, out value) && int.TryParse(value, out iValue) ? iValue : 0;
		}
		public static void SetInt(string key, int value) { prefs[key] = value.ToString(); save(); }
		public static string GetString(string key)
		{
			string value;
			return prefs.TryGetValue(key, out value) ? value : string.Empty;
		}
		public static void SetString(string key, string value) { prefs[key] = value; save(); }
		public static void DeleteAll() { prefs.Clear(); save(); }
		public static IEnumerable<KeyValuePair<string, string>> all() { return prefs; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> dicLoaded = new Dictionary<string, Object>();

		// A TextAsset where src/Resources/<path>.json or .txt was copied beside the program;
		// otherwise the prefab: a blank object named after the last segment, kept outside the
		// scene, with what the host's prefab table gives it.
		public static Object Load(string path)
		{
			Object asset;
			if (dicLoaded.TryGetValue(path, out asset)) return asset;
			string strBase = Path.Combine(System.AppContext.BaseDirectory, "Resources", path);
			foreach (string strExt in new[] { ".json", ".txt" }) {
				if (File.Exists(strBase + strExt)) asset = new TextAsset(File.ReadAllText(strBase + strExt));
			}
			if (asset == null) {
				GameObject goPrefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
				if (Engine.prefabBuilder != null) Engine.prefabBuilder(path, goPrefab);
				asset = goPrefab;
			}
			asset.name = path.Substring(path.LastIndexOf('/') + 1);
			dicLoaded[path] = asset;
			return asset;
		}

		public static Object Load(string path, System.Type systemTypeInstance)
		{
			Object asset = Load(path);
			return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}

		internal static void clear() { dicLoaded.Clear(); }
	}

	// Immediate-mode GUI: nothing is drawn here (no renderer).
	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) { }
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Color textColor;
	}
}
