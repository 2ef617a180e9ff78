using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty PlayerPrefs store and an empty world with the host's tables, then
// plays through the game's own classes as the host joins them: load a scene, touch, wait, read.
public abstract class GameTest
{
	protected readonly List<string> log = new List<string>();

	protected GameTest()
	{
		Engine.output = log.Add;
		PlayerPrefs.DeleteAll();
		Game.start();
	}

	protected static GameObject obj(string path) { return Game.find(path); }
	protected static T comp<T>(string path) where T : Component { return Game.find(path).GetComponent<T>(); }
	protected static string sprite(string path) { return comp<UISprite>(path).spriteName; }
	protected static bool shown(string path) { GameObject go = Game.find(path); return go != null && go.activeInHierarchy; }
	protected static PPMng pp { get { return comp<PPMng>("Manager"); } }
	protected static int pref(string key) { return PlayerPrefs.GetInt(key); }

	protected const string ui = "UI Root (2D)";
	protected const string panel = "UI Root (2D)/Panel/";
	protected const string talk = "UI Root (2D)/Panel/IdolTalk";
	protected const string balloon = "UI Root (2D)/Panel/IdolTalk/ImgBalloon";
	protected const string fullBody = "UI Root (2D)/Panel/IdolTalk/ImgFullBody";

	// Taps the talk balloon n times.
	protected static void next(int n = 1) { for (int i = 0; i < n; i++) Game.tap(talk); }

	// The scene's call on a button the scene configures (the host's `tap PATH TARGET FUNCTION`).
	protected static void press(string path, string target, string function, int iArg = 0, string strArg = "")
	{
		Game.tap(path, target, function, iArg, strArg);
	}

	// No script asked for a method that is not there, and nothing threw.
	protected void clean()
	{
		Assert.DoesNotContain(log, l => l.Contains("has no receiver") || l.Contains("Exception"));
	}
}
