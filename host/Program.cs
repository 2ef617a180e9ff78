// The start: plays the host's part of the Unity player. It hooks the scene and prefab tables into
// the engine stand-in, starts on TopScene and runs the command loop, reading commands from
// standard input or from a file given as argument, with frames between them.
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public static class Game
{
	// An empty world with the host's tables: what the player does before loading the first scene.
	public static void start()
	{
		Engine.sceneLoader = Scenes.build;
		Engine.prefabBuilder = Scenes.buildPrefab;
		Engine.Reset();
	}

	public static bool load(string strScene)
	{
		bool bFound = Engine.LoadScene(strScene);
		frames(0);
		return bFound;
	}

	public static void frames(int iCount)
	{
		for (int i = 0; i < iCount && !Engine.bQuit; i++) Engine.Step();
		// the player sees a new scene only after its first frame
		if (Engine.bFreshScene && !Engine.bQuit) Engine.Step();
	}

	public static void wait(float fSeconds) { frames((int)System.Math.Ceiling(fSeconds / Time.fFrameTime - 0.001)); }

	// The object at a '/' path from a root, active or not; null when there is none. A segment
	// NAME#N picks the Nth object of that name (1 = the first).
	public static GameObject find(string path)
	{
		string[] names = path.Split('/');
		List<GameObject> list = new List<GameObject>(Engine.roots);
		GameObject go = null;
		foreach (string segment in names) {
			int iHash = segment.LastIndexOf('#');
			string name = iHash < 0 ? segment : segment.Substring(0, iHash);
			int iNth = iHash < 0 ? 1 : int.Parse(segment.Substring(iHash + 1));
			List<GameObject> found = list.FindAll(g => g.name == name && g);
			if (iNth < 1 || iNth > found.Count) return null;
			go = found[iNth - 1];
			list = new List<GameObject>();
			foreach (Transform child in go.transform.children) list.Add(child.gameObject);
		}
		return go;
	}

	public static List<GameObject> children(string path)
	{
		List<GameObject> list = new List<GameObject>();
		foreach (Transform child in find(path).transform.children) list.Add(child.gameObject);
		return list;
	}

	// A touch on the object; with a function, first the GameBtnMng inspector values the scene
	// would hold (target, function, int and string argument). False when the touch reached nothing.
	public static bool tap(string path, string strTarget = null, string strFunction = null, int iArgument = 0, string strArgument = "")
	{
		GameObject go = find(path);
		// a button the scene holds and the code never looks up is made where it is not there yet
		if (go == null && strFunction != null && find(path.Split('/')[0]) != null) go = Scenes.obj(path);
		if (go != null && strFunction != null) {
			GameBtnMng gbm = go.GetComponent<GameBtnMng>();
			gbm.goTarget = find(strTarget);
			gbm.functionName = strFunction;
			gbm.intArgument = iArgument;
			gbm.strArgument = strArgument;
		}
		bool bReached = UICamera.Tap(go);
		frames(1);
		return bReached;
	}

	public static bool drag(string path, float x, float y)
	{
		bool bReached = UICamera.Drag(find(path), new Vector2(x, y));
		frames(1);
		return bReached;
	}

	// What an animation event does: the message to the object, with an int or string argument.
	public static void send(string path, string strMethod, string strArgument = null)
	{
		GameObject go = find(path);
		int iArgument;
		if (strArgument == null) go.SendMessage(strMethod);
		else if (int.TryParse(strArgument, out iArgument)) go.SendMessage(strMethod, iArgument);
		else go.SendMessage(strMethod, strArgument);
		frames(1);
	}

	public static void key(KeyCode key)
	{
		Input.PressKey(key);
		frames(1);
	}

	public static void tilt(float x)
	{
		Input.acceleration = new Vector3(x, 0f, 0f);
		frames(1);
	}

	// The device's screen size in pixels; the UI root follows it in the next frame.
	public static void screen(int iWidth, int iHeight)
	{
		Screen.width = iWidth;
		Screen.height = iHeight;
		frames(1);
	}

	public static void pause()
	{
		Engine.broadcast("OnApplicationPause", true);
		frames(1);
	}

	// The object tree: what is hidden, the sprites, atlas replacements, the UI root's scaling, the
	// colliders that are off; then the sounds.
	public static string show(string path = null)
	{
		StringBuilder sb = new StringBuilder();
		List<string> sounds = new List<string>();
		if (path == null) {
			foreach (GameObject root in Engine.roots) tree(root, 0, sb, sounds);
		} else if (find(path) != null) {
			tree(find(path), 0, sb, sounds);
		} else {
			sb.AppendLine("no object " + path);
		}
		sb.Append("playing: " + (sounds.Count == 0 ? "-" : string.Join(", ", sounds)));
		return sb.ToString();
	}

	static void tree(GameObject go, int iDepth, StringBuilder sb, List<string> sounds)
	{
		sb.Append(new string(' ', iDepth * 2)).Append(go.name);
		if (!go.activeSelf) sb.Append(" (hidden)");
		foreach (Component comp in go.components) {
			if (comp is UISprite uis && uis.spriteName != string.Empty) sb.Append(" [" + uis.spriteName + "]");
			if (comp is UIAtlas atlas && atlas.replacement != null) sb.Append(" [" + atlas.replacement.name + "]");
			if (comp is UIRoot root) sb.Append(" [" + root.scalingStyle + " " + root.manualHeight + "]");
			if (comp is BoxCollider bc && !bc.enabled) sb.Append(" (collider off)");
			if (comp is AudioSource aus && aus.isPlaying && go.activeInHierarchy) sounds.Add(go.name);
		}
		sb.AppendLine();
		foreach (Transform child in go.transform.children) tree(child.gameObject, iDepth + 1, sb, sounds);
	}

	public static string prefs()
	{
		StringBuilder sb = new StringBuilder();
		foreach (KeyValuePair<string, string> pair in PlayerPrefs.all()) sb.AppendLine(pair.Key + " = " + pair.Value);
		return sb.ToString().TrimEnd();
	}

	// One command line of the loop; false after quit.
	public static bool run(string line)
	{
		List<string> args = split(line);
		if (args.Count == 0 || args[0].StartsWith("#")) return true;
		string arg1 = args.Count > 1 ? args[1] : null;
		switch (args[0]) {
		case "load":
			load(arg1);
			break;
		case "tap":
			if (find(arg1) == null && args.Count < 4) Engine.log("no object " + arg1);
			else if (!tap(arg1, args.Count > 3 ? args[2] : null, args.Count > 3 ? args[3] : null,
					args.Count > 4 ? int.Parse(args[4]) : 0, args.Count > 5 ? args[5] : string.Empty)) {
				Engine.log("the touch reached nothing");
			}
			break;
		case "drag":
			if (find(arg1) == null) Engine.log("no object " + arg1);
			else if (!drag(arg1, float.Parse(args[2]), float.Parse(args[3]))) Engine.log("the touch reached nothing");
			break;
		case "send":
			if (find(arg1) == null) Engine.log("no object " + arg1);
			else send(arg1, args[2], args.Count > 3 ? args[3] : null);
			break;
		case "key":
			key((KeyCode)System.Enum.Parse(typeof(KeyCode), arg1));
			break;
		case "tilt":
			tilt(float.Parse(arg1));
			break;
		case "screen":
			screen(int.Parse(arg1), int.Parse(args[2]));
			break;
		case "pause":
			pause();
			break;
		case "wait":
			wait(float.Parse(arg1));
			break;
		case "show":
			Engine.log(show(arg1));
			break;
		case "prefs":
			Engine.log(prefs());
			break;
		case "quit":
			return false;
		default:
			Engine.log("commands: load SCENE, tap PATH [TARGET FUNCTION [INT] [STRING]], drag PATH X Y, send PATH METHOD [ARG], key NAME, tilt X, screen W H, pause, wait SECONDS, show [PATH], prefs, quit");
			break;
		}
		return !Engine.bQuit;
	}

	// Words split on spaces; "double quotes" keep a path with spaces together.
	static List<string> split(string line)
	{
		List<string> args = new List<string>();
		StringBuilder sb = new StringBuilder();
		bool bQuoted = false, bWord = false;
		foreach (char c in line.Trim()) {
			if (c == '"') { bQuoted = !bQuoted; bWord = true; }
			else if (c == ' ' && !bQuoted) {
				if (bWord) args.Add(sb.ToString());
				sb.Clear();
				bWord = false;
			}
			else { sb.Append(c); bWord = true; }
		}
		if (bWord) args.Add(sb.ToString());
		return args;
	}
}

public static class Program
{
	public static int Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : System.Console.In;
		Game.start();
		Game.load("TopScene");
		string line;
		while (!Engine.bQuit && (line = input.ReadLine()) != null) {
			try {
				if (!Game.run(line)) break;
			}
			catch (System.Exception ex) {
				Engine.log("cannot run '" + line + "': " + ex.Message);
			}
		}
		if (Engine.bQuit) Engine.log("quit");
		return 0;
	}
}
