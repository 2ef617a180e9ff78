/*
 * Drives the ending scenes from seeded PlayerPrefs: cleared writes the keys for a room 5 clear and
 * for the costumes named, then each test loads EndingPre or Ending and advances time and talk taps
 * while reading sprites, colliders and the scene name. The ring in EndingPre is expected to stop
 * time from its close-up until its collection closes. The ending follows the saved collection: the
 * nine costumes plus the ring give the happy one, the nine alone the normal one, and one costume,
 * or everything without the room 5 clear, the bad one. rankReturnsToTitle is the shared close of
 * the bad and normal endings.
 */
using UnityEngine;
using Xunit;

// EndingPre (the ring and its collection) and the three endings, picked by the collection.
public class EndingTest : GameTest
{
	/// <summary>
	/// The ending images are instantiated under this first view, so Unity names them with a (Clone)
	/// suffix.
	/// </summary>
	const string view = "UI Root (2D)/Panel/View1/";

	// Saved progress of a player who cleared room 5 with these costumes.
	static void cleared(params string[] got)
	{
		// Marks the collection's first-time explanation as already given; Room1Test's socks test
		// shows this key being saved after that explanation.
		PlayerPrefs.SetInt("iDescCollectionEnd", 1);
		// The room 5 clear; EndingBeforeRoomFiveIsTheBadOne leaves it unset and gets the bad
		// ending even with every item.
		PlayerPrefs.SetInt("iGimmickClear5_1", 1);
		// Each name becomes the key i{Name}Get, so "Tiara" sets iTiaraGet to 1.
		foreach (string item in got) PlayerPrefs.SetInt("i" + item + "Get", 1);
	}

	/// <summary>
	/// The ring is not among the nine; HappyEnding adds iRingGet separately.
	/// </summary>
	static readonly string[] nine = { "Blouse", "Globe", "Jacket", "Mic", "Ribbon", "Shoes", "Skirt", "Socks", "Tiara" };

	// The rank: hidden until the text's tween ends, untouchable until its own fade ends; then back to the title.
	void rankReturnsToTitle(string rank)
	{
		Assert.True(shown(view + "ImgDark" + rank + "(Clone)"));
		Assert.True(shown(view + "ImgText" + rank + "(Clone)"));
		Assert.False(shown(view + "ImgRank" + rank + "(Clone)"));
		// One second on, the text has faded and the rank is shown.
		Game.wait(1);
		Assert.False(shown(view + "ImgText" + rank + "(Clone)"));
		Assert.True(shown(view + "ImgRank" + rank + "(Clone)"));
		// Game.tap returns false because the rank's collider is still off during its own fade, so
		// the scene stays Ending.
		Assert.False(Game.tap(view + "ImgRank" + rank + "(Clone)", ui, "endinfMoveTopScene"));
		Assert.Equal("Ending", Engine.strScene);
		Game.wait(1);
		// After one more second the collider is on and the same press leaves for TopScene.
		Assert.True(comp<BoxCollider>(view + "ImgRank" + rank + "(Clone)").enabled);
		press(view + "ImgRank" + rank + "(Clone)", ui, "endinfMoveTopScene");
		Assert.Equal("TopScene", Engine.strScene);
		clean();
	}

	[Fact]
	public void EndingPreRingPausesTimeUntilItsCollectionCloses()
	{
		// Intro done and room 3 already entered, so Room3 loads past its first-entry sequence.
		PlayerPrefs.SetInt("iIntroEnd", 1);
		PlayerPrefs.SetInt("iLateRoom3", 1);
		cleared("Tiara");
		Game.load("Room3");
		// Opens the ending check zoom directly, then answers Yes to chkEndingFinal, which moves to
		// EndingPre.
		Game.send(ui, "ctrlZmIn", "EndingChk");
		press(panel + "Zm/ZmEndingChk", ui, "chkEndingFinal", 0, "Yes");

		Assert.Equal("EndingPre", Engine.strScene);
		Assert.False(shown(panel + "ItemIcon"));
		Assert.True(shown(view + "Ring"));
		press(view + "Ring", "Manager", "ctrlZmItemIn", 0, "Ring");
		// With timeScale at 0, anything driven by scaled time stands still while the close-up is
		// open.
		Assert.Equal(0f, Time.timeScale);

		// Collecting saves iRingGet, destroys the ring and opens the collection; time stays
		// stopped and the view animator stays disabled.
		press(panel + "ZmItem/ZmItemRing(Clone)", "Manager", "getCollectionItem", 0, "Ring");
		Assert.Equal(1, pref("iRingGet"));
		Assert.Null(obj(view + "Ring"));
		Assert.True(shown(panel + "Collection(Clone)"));
		Assert.False(comp<EndingPre>(ui).animView1.enabled);
		Assert.Equal(0f, Time.timeScale);

		// Closing the collection restores timeScale to 1 and re-enables animView1;
		// animEndingSceneMove is then sent by hand to reach Ending.
		Game.send(panel + "Collection(Clone)", "closeCollection");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(comp<EndingPre>(ui).animView1.enabled);

		Game.send("Manager", "animEndingSceneMove");
		Assert.Equal("Ending", Engine.strScene);
		clean();
	}

	[Fact]
	public void EndingPreRemovesTheRingWithoutTheTiaraOrOnceGot()
	{
		cleared("Blouse");
		Game.load("EndingPre");
		// Blouse only, no Tiara: the ring is gone on load.
		Assert.Null(obj(view + "Ring"));

		// cleared only adds keys, so Blouse stays set; with Tiara and iRingGet the ring is removed
		// because it was already got.
		cleared("Tiara", "Ring");
		Game.load("EndingPre");
		Assert.Null(obj(view + "Ring"));
		clean();
	}

	[Fact]
	public void BadEnding()
	{
		cleared("Tiara");
		Game.load("Ending");
		// The first line appears between 1.8 and 2 seconds after load; before that the full-body
		// sprite name is empty.
		Game.wait(1.8f);
		Assert.Equal(string.Empty, sprite(fullBody));
		Game.wait(0.2f);
		Assert.Equal("serif_ending_bad_01", sprite(fullBody));
		next(3);
		Assert.Equal("serif_ending_bad_04", sprite(fullBody));
		next();
		Assert.False(shown(talk));
		rankReturnsToTitle("Bad");
	}

	// Every costume and the ring, but room 5 not cleared: state 0 falls to the bad ending.
	[Fact]
	public void EndingBeforeRoomFiveIsTheBadOne()
	{
		foreach (string item in nine) PlayerPrefs.SetInt("i" + item + "Get", 1);
		PlayerPrefs.SetInt("iRingGet", 1);
		PlayerPrefs.SetInt("iDescCollectionEnd", 1);
		Game.load("Ending");
		// The bad background is created as soon as the scene loads.
		Assert.NotNull(obj(view + "ImgBgBad(Clone)"));
		Game.wait(2);
		Assert.Equal("serif_ending_bad_01", sprite(fullBody));
		clean();
	}

	[Fact]
	public void NormalEnding()
	{
		cleared(nine);
		Game.load("Ending");
		// Normal's first line comes later: still empty at 4.3 seconds and shown by 4.5.
		Game.wait(4.3f);
		Assert.Equal(string.Empty, sprite(fullBody));
		Game.wait(0.2f);
		Assert.Equal("serif_ending_normal_01", sprite(fullBody));
		Assert.False(shown(view + "ImgCake(Clone)"));
		next(2);
		Assert.True(shown(view + "ImgCake(Clone)"));
		Assert.False(comp<TweenAlpha>(view + "ImgCake(Clone)").enabled);
		next(4);
		Assert.True(comp<TweenAlpha>(view + "ImgCake(Clone)").enabled);
		next(3);
		Assert.Equal("serif_ending_normal_10", sprite(fullBody));
		next();
		rankReturnsToTitle("Normal");
	}

	[Fact]
	public void HappyEnding()
	{
		cleared(nine);
		PlayerPrefs.SetInt("iRingGet", 1);
		Game.load("Ending");
		Game.wait(2.5f);
		Assert.Equal("serif_ending_happy_01", sprite(fullBody));
		Assert.False(shown(view + "Man(Clone)"));
		next();
		Assert.True(shown(view + "Man(Clone)"));
		Assert.Equal("serif_ending_happy_02", sprite(balloon));
		next(17);
		Assert.Equal("serif_ending_happy_19", sprite(balloon));
		next();
		Assert.Equal("serif_ending_happy_20", sprite(fullBody));
		next(5);
		Assert.Equal("serif_ending_happy_25", sprite(fullBody));
		Assert.False(comp<TweenAlpha>(view + "Man(Clone)/ImgMask").enabled);
		next();
		Assert.True(comp<TweenAlpha>(view + "Man(Clone)/ImgMask").enabled);

		Game.wait(2);
		Assert.True(obj("SoundThemaBgm(Clone)").activeSelf);
		Assert.False(obj("SoundHappyBgm(Clone)").activeSelf);
		Assert.Equal("serif_ending_happy_26", sprite(balloon));
		Assert.False(comp<BoxCollider>(talk).enabled);
		Assert.False(shown(view + "ImgWhite(Clone)"));
		// ImgWhite shows within three more seconds at depth 1000, drawn over the rest, and drops
		// to depth 10 three seconds later as the happy text shows.
		Game.wait(3);
		Assert.True(shown(view + "ImgWhite(Clone)"));
		Assert.Equal(1000, comp<UISprite>(view + "ImgWhite(Clone)").depth);
		Game.wait(3);
		Assert.Equal(10, comp<UISprite>(view + "ImgWhite(Clone)").depth);
		Assert.True(shown(view + "ImgTextHappy(Clone)"));
		// The last-ending image appears between 14.5 and 15 seconds later, and the rank within
		// seven seconds after that.
		Game.wait(14.5f);
		Assert.False(shown(view + "ImgLastEnding(Clone)"));
		Game.wait(0.5f);
		Assert.True(shown(view + "ImgLastEnding(Clone)"));
		Game.wait(7);
		Assert.True(shown(view + "ImgRankHappy(Clone)"));
		press(view + "ImgRankHappy(Clone)", ui, "endinfMoveTopScene");
		Assert.Equal("TopScene", Engine.strScene);
		clean();
	}
}
