/*
 * Drives the costume collection screen through the game's scripts. Each test writes PlayerPrefs
 * flags, loads a room scene through the room helper or Game.load, and then presses buttons,
 * advances with next or sends a message. It then checks the resulting sprite names, visibility,
 * colliders and saved prefs. The flags have to be written before the scene loads, which is why
 * each test sets its extra flags ahead of calling room. Each test ends by calling clean.
 */
using UnityEngine;
using Xunit;

// The costume collection screen in a room: what it shows, the item view, and its close.
public class CollectionTest : GameTest
{
	/// <summary>
	/// Joins the inherited panel prefix with the screen's object name; every item path below is
	/// built on it.
	/// </summary>
	const string coll = panel + "Collection(Clone)";
	const string cloth = "UI Root (2D)/Panel/Header/Btn/Cloth";

	// A room after its first visit, with the costumes given got (and new).
	static void room(int iRoom, string[] got, string[] fresh)
	{
		PlayerPrefs.SetInt("iIntroEnd", 1);
		// The key carries the room number, so room 1 sets iLateRoom1.
		PlayerPrefs.SetInt("iLateRoom" + iRoom, 1);
		// Each costume name becomes a key between "i" and a suffix: "Blouse" gives iBlouseGet here
		// and iBlouseNew on the next line.
		foreach (string item in got) PlayerPrefs.SetInt("i" + item + "Get", 1);
		foreach (string item in fresh) PlayerPrefs.SetInt("i" + item + "New", 1);
		Game.load("Room" + iRoom);
	}

	[Fact]
	public void CollectionShowsEverythingGotWithTheCompleteEffect()
	{
		// Both flags go in before room loads the scene; the gimmick flag is what separates the
		// complete effect here from no effect in the next test.
		PlayerPrefs.SetInt("iDescCollectionEnd", 1);
		PlayerPrefs.SetInt("iGimmickClear5_1", 1);
		room(1, new[] { "Blouse", "Globe", "Jacket", "Mic", "Ribbon", "Shoes", "Skirt", "Socks", "Tiara", "Ring" },
			new[] { "Blouse", "Ring" });

		press(cloth, "Manager", "openCollection");

		Assert.Equal("Panel", obj(coll).transform.parent.gameObject.name);
		Assert.Equal("serif_costume_01", sprite(fullBody));
		// Costumes listed as new show the icon with the _new suffix, the others the plain icon.
		Assert.Equal("icon_blouse_new", sprite(coll + "/IconBlouse"));
		Assert.Equal("icon_ring_new", sprite(coll + "/IconRing"));
		Assert.Equal("icon_socks", sprite(coll + "/IconSocks"));
		Assert.Equal("costume_shirts", sprite(coll + "/Blouse"));
		Assert.True(shown(coll + "/Ring") && shown(coll + "/Globe"));
		Assert.True(comp<BoxCollider>(coll + "/IconMic").enabled && comp<BoxCollider>(coll + "/IconRing").enabled);
		Assert.Equal("waku_c", sprite(coll + "/IconFrame"));
		Assert.Equal("complete", sprite(coll + "/CollectionEffect"));
		// With all ten costumes got, iCollectionEffect is expected to be 3, and both New flags are
		// expected back at 0 after opening.
		Assert.Equal(3, pref("iCollectionEffect"));
		Assert.Equal(new[] { 0, 0 }, new[] { pref("iBlouseNew"), pref("iRingNew") });
		// The effect stays hidden until one next step; then the talk is hidden and the effect
		// shows.
		Assert.False(shown(coll + "/CollectionEffect"));

		next();
		Assert.False(shown(talk));
		Assert.True(shown(coll + "/CollectionEffect"));
		clean();
	}

	// Room 5 not cleared: no effect; items not got stay untouchable; the "new" icon only once;
	// the header button closes the screen again.
	[Fact]
	public void OnlyGotItemsRespondAndTheNewIconShowsOnce()
	{
		PlayerPrefs.SetInt("iDescCollectionEnd", 1);
		room(1, new[] { "Tiara", "Socks" }, new[] { "Tiara" });

		press(cloth, "Manager", "openCollection");
		next();

		// With only two costumes got, no effect sprite is set and iCollectionEffect stays 0.
		Assert.Equal(0, pp.getCollectionClearState());
		Assert.Equal(string.Empty, sprite(coll + "/CollectionEffect"));
		Assert.False(shown(coll + "/CollectionEffect"));
		Assert.Equal(0, pref("iCollectionEffect"));
		Assert.False(comp<BoxCollider>(coll + "/IconBlouse").enabled);
		Assert.False(comp<BoxCollider>(coll + "/IconRing").enabled);
		Assert.False(shown(coll + "/Ring"));
		// An item not got has its collider off, and tapping it is expected to report false and
		// show no zoom background.
		Assert.False(Game.tap(coll + "/IconRing", coll, "ctrlZmCollectionItemIn", 0, "Ring"));
		Assert.False(shown(coll + "/ZmBg"));
		Assert.Equal("waku_b", sprite(coll + "/IconFrame"));
		Assert.Equal("icon_tiara_new", sprite(coll + "/IconTiara"));

		// A second press on the header button closes the open screen, so the object is gone.
		press(cloth, "Manager", "openCollection");
		Assert.Null(obj(coll));

		pp.setPPGimmickClear(1, true, 5);
		press(cloth, "Manager", "openCollection");
		// The Tiara icon is plain now because the first opening cleared its New flag; this state
		// gives the "excellent" effect and iCollectionEffect 1.
		Assert.Equal("icon_tiara", sprite(coll + "/IconTiara"));
		Assert.Equal("excellent", sprite(coll + "/CollectionEffect"));
		Assert.Equal(1, pref("iCollectionEffect"));
		clean();
	}

	[Fact]
	public void ItemViewOpensAndCloses()
	{
		PlayerPrefs.SetInt("iDescCollectionEnd", 1);
		room(1, new[] { "Blouse" }, new string[0]);
		press(cloth, "Manager", "openCollection");
		next();

		// Pressing a got item shows the zoom background and a clone tagged ZmCollectionItem under
		// the screen; pressing the background removes both.
		press(coll + "/IconBlouse", coll, "ctrlZmCollectionItemIn", 0, "Blouse");
		Assert.True(shown(coll + "/ZmBg"));
		Assert.Equal("ZmCollectionItem", obj(coll + "/ZmItemBlouse(Clone)").tag);

		press(coll + "/ZmBg", coll, "ctrlZmCollectionItemOut");
		Assert.False(shown(coll + "/ZmBg"));
		Assert.Null(obj(coll + "/ZmItemBlouse(Clone)"));
		clean();
	}

	[Fact]
	public void FirstCloseAfterFirstPickupEndsTheExplanation()
	{
		room(2, new string[0], new string[0]);
		// In room 2 with nothing got, the header button is not shown yet.
		Assert.False(shown(cloth));

		press(panel + "View1/Blouse", "Manager", "getCollectionItem", 0, "Blouse");
		Assert.Equal("serif_costume_01", sprite(fullBody));
		// After three next steps the explanation is still running: NoCollision is shown, the right
		// arrow's collider is off and iDescCollectionEnd is still 0.
		next(3);
		Assert.True(shown(panel + "NoCollision"));
		Assert.False(comp<BoxCollider>(panel + "Footer/ChgViewBtn/ChgViewBtnR").enabled);
		Assert.Equal(0, pref("iDescCollectionEnd"));

		// Closing is sent straight to the screen, not pressed; it ends the explanation, sets
		// iDescCollectionEnd to 1, clears iCollectionNew and gives back the header button and the
		// arrow.
		Game.send(coll, "closeCollection");

		Assert.Null(obj(coll));
		Assert.Equal(0, pref("iCollectionNew"));
		Assert.Equal(1, pref("iDescCollectionEnd"));
		Assert.True(shown(cloth) && comp<BoxCollider>(cloth).enabled);
		Assert.False(shown(panel + "NoCollision"));
		Assert.True(comp<BoxCollider>(panel + "Footer/ChgViewBtn/ChgViewBtnR").enabled);
		Assert.Equal("arrow_r", sprite(panel + "Footer/ChgViewBtn/ChgViewBtnR/Img"));
		clean();
	}
}
