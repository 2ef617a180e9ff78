/*
 * Plays Room1's puzzles one at a time by seeding saved progress with room, then zooming, turning
 * dials and tapping as a player would, and reading sprites, saved keys and talk lines after each
 * step. Each test starts from the flags its prerequisite leaves, so the chain reads across tests:
 * the manhole code saves iGimmickClear1_1, the battery iGimmickClear1_100, the TV
 * iGimmickClear1_2, the door talk iGimmickClear1_3, the bag code iGimmickClear1_4 and the hatch
 * iGimmickClear1_5. The last two tests enter right codes and tools too early and expect nothing
 * saved.
 */
using UnityEngine;
using Xunit;

// Room1, the studio: each job of the room from its start, through the host's scene table.
public class Room1Test : GameTest
{
	/// <summary>
	/// Same path as ui in GameTest.
	/// </summary>
	const string root = "UI Root (2D)";
	/// <summary>
	/// While a zoom is open the left arrow shows arrow_x and tapping it closes the zoom.
	/// </summary>
	const string arrowL = panel + "Footer/ChgViewBtn/ChgViewBtnL";
	const string arrowR = panel + "Footer/ChgViewBtn/ChgViewBtnR";
	const string icons = panel + "ItemIcon/";
	/// <summary>
	/// Reached by tapping the remote's icon twice, once to choose it and once more to open its
	/// close-up.
	/// </summary>
	const string rimocon = panel + "ZmItem/ZmItemRimocon(Clone)";

	// Room1 with the intro done, on the given view, after the saved progress in pairs of key, value.
	static void room(int iView, params object[] arrPrefs)
	{
		// Intro done and first entry already played, so no wake-up talk runs; iLastViewNo picks
		// the view shown on load.
		PlayerPrefs.SetInt("iIntroEnd", 1);
		PlayerPrefs.SetInt("iLateRoom1", 1);
		PlayerPrefs.SetInt("iLastViewNo", iView);
		// arrPrefs alternates key and value: a string value is saved with SetString and any other
		// value is cast to int, so an odd count runs past the array and a non-int value throws
		// InvalidCastException.
		for (int i = 0; i < arrPrefs.Length; i += 2) {
			if (arrPrefs[i + 1] is string str) PlayerPrefs.SetString((string)arrPrefs[i], str);
			else PlayerPrefs.SetInt((string)arrPrefs[i], (int)arrPrefs[i + 1]);
		}
		Game.load("Room1");
	}

	// A zoom button of the view shown.
	static void zoom(string strZm) { press(panel + (shown(panel + "View1") ? "View1" : "View2"), root, "ctrlZmIn", 0, strZm); }

	// Turns each dial of a lock up the given number of times.
	static void dial(string path, string strFunction, string strUp, params int[] arrTurns)
	{
		for (int i = 0; i < arrTurns.Length; i++) {
			// Dial i+1 gets arrTurns[i] presses, so turns 3, 6, 5 press dial 1 three times, dial 2
			// six times and dial 3 five times.
			for (int n = 0; n < arrTurns[i]; n++) press(path, root, strFunction, i + 1, strUp);
		}
	}

	/// <summary>
	/// Taps until the talk hides, at most ten times, so a zoom that opens no talk costs no taps.
	/// </summary>
	static void talkToEnd() { for (int i = 0; i < 10 && shown(talk); i++) next(); }

	[Fact]
	public void IntroPlaysOnceOnFirstEntry()
	{
		// With no saved progress at all the first entry plays the wake-up cutin and the intro
		// talk.
		Game.load("Room1");
		Assert.True(shown(panel + "WakeUpCutin"));
		Assert.Equal("serif_intro_01", sprite(balloon));
		next();
		Assert.Equal("serif_intro_02", sprite(fullBody));
		next(6);
		Assert.Equal("serif_intro_08", sprite(fullBody));
		next();
		// The last intro tap saves iLateRoom1; IntroCutIn and then TitleEffect each stay about 1.1
		// seconds.
		Assert.Equal(1, pref("iLateRoom1"));
		Assert.True(shown(panel + "IntroCutIn"));
		Game.wait(1.1f);
		Assert.False(shown(panel + "IntroCutIn"));
		Assert.True(shown(panel + "TitleEffect"));
		Game.wait(1.1f);
		Assert.False(shown(panel + "TitleEffect"));
		Assert.False(shown(panel + "NoCollision"));
		Assert.Equal(new[] { "arrow_l", "arrow_r" }, new[] { sprite(arrowL + "/Img"), sprite(arrowR + "/Img") });

		// Reloading with iLateRoom1 saved skips the intro.
		Game.load("Room1");
		Assert.False(shown(talk));
		Assert.False(shown(panel + "WakeUpCutin"));
		clean();
	}

	[Fact]
	public void ArrowsSwitchViewsAndTheViewIsKeptOverAReload()
	{
		room(1);
		Game.tap(arrowR);
		Assert.True(shown(panel + "View2"));
		Assert.False(shown(panel + "View1"));
		Assert.Equal(2, pref("iLastViewNo"));
		Assert.Equal(1, comp<GameBtnMng>(arrowR).intArgument);
		// With two views, right from view 2 wraps to view 1 and left from view 1 to view 2.
		Game.tap(arrowR);
		Assert.True(shown(panel + "View1"));
		Game.tap(arrowL);
		Assert.True(shown(panel + "View2"));

		// The saved iLastViewNo of 2 is restored on load.
		Game.load("Room1");
		Assert.True(shown(panel + "View2"));
		Assert.False(shown(panel + "View1"));
		clean();
	}

	[Fact]
	public void EveryZoomShowsItsPanelAndAnArrowClosesIt()
	{
		room(1);
		// Pairs of zoom name and the panel it opens; only the poster's talk line is checked, and
		// talkToEnd closes any talk before the arrow is tapped.
		foreach (string[] pair in new[] { new[] { "manhole", "ZmManhole" }, new[] { "door", "ZmDoor" }, new[] { "poster", "ZmPoster" },
				new[] { "tv", "ZmTv" }, new[] { "Bag", "ZmBag" }, new[] { "BagLock", "ZmBagPw" }, new[] { "Futa", "ZmFuta" } }) {
			zoom(pair[0]);
			Assert.True(shown(panel + "Zm/" + pair[1]));
			if (pair[0] == "poster") Assert.Equal("serif_studio_19", sprite(balloon));
			talkToEnd();
			Assert.Equal("arrow_x", sprite(arrowL + "/Img"));
			Game.tap(arrowL);
			Assert.False(shown(panel + "Zm"));
			Assert.Equal("arrow_l", sprite(arrowL + "/Img"));
		}
		clean();
	}

	[Fact]
	public void ManholeCodeOpensItOnTheRemote()
	{
		room(2);
		zoom("manhole");
		dial(panel + "Zm/ZmManhole/Btn", "inputManholePw", "up", 3, 6, 5);
		// "365"[i - 1] picks the digit shown on display i, so the three dials read 3, 6 and 5.
		for (int i = 1; i <= 3; i++) Assert.Equal("studio_b_mazenumber" + "365"[i - 1], sprite(panel + "Zm/ZmManhole/Display/ImgDisp" + i));
		// The right code saves the clear at once; the remote becomes active half a second later.
		Assert.Equal(1, pref("iGimmickClear1_1"));
		Game.wait(0.5f);
		Assert.True(obj(panel + "Zm/ZmManhole/Rimocon").activeSelf);
		Assert.Equal("serif_studio_04", sprite(balloon));
		// The talk refuses taps until the manhole opening animation reports its end, sent here by
		// hand.
		Assert.False(Game.tap(talk));
		Game.send("Manager", "setAnimManholeOpenEnd");
		next();
		Assert.Equal("serif_studio_05", sprite(balloon));
		clean();
	}

	[Fact]
	public void RemoteGoesToTheBarAndOtherNamesAreRefused()
	{
		room(2, "iGimmickClear1_1", 1);
		zoom("manhole");
		// getItem with another name adds no icon; only Rimocon goes into slot strItemSet1 and the
		// remote in the manhole hides.
		press(panel + "Zm/ZmManhole/Rimocon", root, "getItem", 0, "Key");
		Assert.Empty(GameObject.FindGameObjectsWithTag("ItemIcon"));
		press(panel + "Zm/ZmManhole/Rimocon", root, "getItem", 0, "Rimocon");
		Assert.NotNull(obj(icons + "IconRimocon(Clone)"));
		Assert.Equal("Rimocon", PlayerPrefs.GetString("strItemSet1"));
		Assert.False(obj(panel + "Zm/ZmManhole/Rimocon").activeSelf);
		clean();
	}

	[Fact]
	public void EmptyRemoteMakesTheIdolBringTheBattery()
	{
		// iRimoconState is unset and reads 0; the first SetBtn press takes the cover off, the
		// second on an empty remote starts the battery talk.
		room(2, "iGimmickClear1_1", 1, "strItemSet1", "Rimocon");
		Game.tap(icons + "IconRimocon(Clone)");
		Game.tap(icons + "IconRimocon(Clone)");
		Game.tap(rimocon);
		Assert.True(obj(rimocon + "/ImgCover").activeSelf);
		press(rimocon + "/SetBtn", "Manager", "ctrlZmItemAct", 0, "Rimocon");
		Assert.False(obj(rimocon + "/ImgCover").activeSelf);
		press(rimocon + "/SetBtn", "Manager", "ctrlZmItemAct", 0, "Rimocon");
		Assert.Equal("serif_studio_12", sprite(fullBody));
		next(2);
		Assert.Equal("serif_studio_14", sprite(fullBody));
		// Ends the idol's return animation with Battery, which opens the battery close-up; two
		// more taps store it in the next free slot, strItemSet2.
		Game.send("Manager", "setAnimIdolReturnEnd", "Battery");
		Assert.NotNull(obj(panel + "ZmItem/ZmItemBattery(Clone)"));
		next(2);
		Assert.NotNull(obj(icons + "IconBattery(Clone)"));
		Assert.Equal("Battery", PlayerPrefs.GetString("strItemSet2"));
		Assert.False(shown(talk));
		clean();
	}

	[Fact]
	public void ChosenBatteryGoesIntoTheRemote()
	{
		// State 2 with the battery chosen: SetBtn uses it up, raises the state to 3 and saves
		// iGimmickClear1_100.
		room(2, "iGimmickClear1_1", 1, "strItemSet1", "Rimocon", "strItemSet2", "Battery", "iRimoconState", 2);
		Game.tap(icons + "IconRimocon(Clone)");
		Game.tap(icons + "IconRimocon(Clone)");
		Game.tap(icons + "IconBattery(Clone)");
		press(rimocon + "/SetBtn", "Manager", "ctrlZmItemAct", 0, "Rimocon");
		// The host logs each sound as "sound NAME".
		Assert.Contains("sound soundKachi", log);
		Assert.Null(obj(icons + "IconBattery(Clone)"));
		Assert.Equal(3, pref("iRimoconState"));
		Assert.Equal(1, pref("iGimmickClear1_100"));
		clean();
	}

	[Fact]
	public void LoadedRemoteTurnsTheTvOn()
	{
		// With state 3 and iGimmickClear1_100, the chosen remote turns the TV on, saves
		// iGimmickClear1_2 and empties slot 1 to "".
		room(1, "iGimmickClear1_100", 1, "strItemSet1", "Rimocon", "iRimoconState", 3);
		Game.tap(icons + "IconRimocon(Clone)");
		press(panel + "View1/Tv", root, "setTvOn");
		Assert.True(shown(panel + "View1/Tv/Img"));
		Assert.Equal(1, pref("iGimmickClear1_2"));
		Assert.Null(obj(icons + "IconRimocon(Clone)"));
		Assert.Equal("", PlayerPrefs.GetString("strItemSet1"));
		Game.wait(0.5f);
		Assert.Equal("serif_studio_16", sprite(balloon));
		clean();
	}

	[Fact]
	public void DoorCodeUnlocksTheDoorAndItsTalkArmsTheExit()
	{
		room(2, "iGimmickClear1_2", 1);
		zoom("door");
		// With the TV on, turns 6, 2, 7, 3 show 6273 and unlock the door at once.
		dial(panel + "Zm/ZmDoor/Btn", "inputDoorPw", "up", 6, 2, 7, 3);
		for (int i = 1; i <= 4; i++) Assert.Equal("studio_b_doornumber" + "6273"[i - 1], sprite(panel + "Zm/ZmDoor/Display/ImgDisp" + i));
		Assert.Equal("studio_b_door2", sprite(panel + "View2/Door/Img"));
		Assert.True(shown(panel + "View2/MoveArrow"));
		Game.wait(0.5f);
		Assert.Equal("serif_studio_20", sprite(balloon));
		// Closing this talk closes the zoom; the first door tap gives a two-line talk that saves
		// iGimmickClear1_3, and only the tap after it leaves for Room2.
		next();
		Assert.False(shown(panel + "Zm"));
		Game.tap(panel + "View2/Door");
		Assert.Equal("serif_studio_21", sprite(fullBody));
		next();
		Assert.Equal("serif_studio_22", sprite(fullBody));
		Assert.Equal(1, pref("iGimmickClear1_3"));
		next();
		Game.tap(panel + "View2/Door");
		Game.wait(1);
		Assert.NotNull(comp<Room2>(root));
		clean();
	}

	[Fact]
	public void DoorLeadsToRoomTwoAfterAReload()
	{
		room(2, "iGimmickClear1_3", 1);
		Assert.True(shown(panel + "View2/MoveArrow"));
		Game.tap(panel + "View2/Door");
		Game.wait(1);
		Assert.NotNull(comp<Room2>(root));
		// Leaving saves 2 as both the opened and the last room.
		Assert.Equal(new[] { 2, 2 }, new[] { pref("iOpenRoomNo"), pref("iLastRoomNo") });

		// Back in Room1 with the door already open, a single tap leaves again; 1.2 seconds covers
		// the move.
		PlayerPrefs.SetInt("iLastViewNo", 2);
		Game.load("Room1");
		Game.tap(panel + "View2/Door");
		Game.wait(1.2f);
		Assert.NotNull(comp<Room2>(root));
		Assert.Equal(2, pref("iLastRoomNo"));
		clean();
	}

	[Fact]
	public void FirstCollectedSocksOpenTheCollectionWithItsExplanation()
	{
		room(2);
		press(panel + "View2/Socks", "Manager", "ctrlZmItemIn", 0, "Socks");
		Assert.Equal("serif_studio_01", sprite(balloon));
		next(2);
		Assert.Equal("serif_studio_03", sprite(balloon));
		next();
		// The first collected costume opens the collection with the costume explanation after its
		// own talk.
		Assert.Equal(1, pref("iSocksGet"));
		Assert.Null(obj(panel + "View2/Socks"));
		Assert.NotNull(obj(panel + "Collection(Clone)"));
		Assert.Equal("serif_costume_01", sprite(fullBody));
		next(2);
		Assert.Equal("serif_costume_03", sprite(fullBody));
		next();
		Assert.Equal("btn_cos_new", sprite(panel + "Header/Btn/Cloth/Img"));
		// With the collection already open, openCollection closes it, and iDescCollectionEnd is
		// saved.
		press(panel + "Header/Btn/Cloth", "Manager", "openCollection");
		Assert.Null(obj(panel + "Collection(Clone)"));
		Assert.Equal(1, pref("iDescCollectionEnd"));
		clean();
	}

	[Fact]
	public void BagCodeOpensTheBagAfterLunch()
	{
		// Lunch eaten in Room2 and the lunch box held: code 5, 2, 4 opens the bag, takes the box
		// off the bar and shows the globe. The bag lock takes "Up" where the manhole and door take
		// "up".
		room(1, "iGimmickClear2_2", 1, "strItemSet1", "LunchBox");
		zoom("BagLock");
		talkToEnd();
		dial(panel + "Zm/ZmBagPw/Btn", "inputBagPw", "Up", 5, 2, 4);
		Assert.Equal("studio_a_bag2", sprite(panel + "View1/Bag/Img"));
		Assert.Null(obj(icons + "IconLunchBox(Clone)"));
		Assert.True(obj(panel + "Zm/ZmBag/Globe").activeSelf);
		Assert.Equal(1, pref("iGimmickClear1_4"));
		Game.wait(0.5f);
		Assert.True(shown(panel + "Zm/ZmBag/Globe"));
		Assert.Equal("serif_studio_28", sprite(balloon));
		clean();
	}

	[Fact]
	public void GlobeIsCollectedFromTheOpenBag()
	{
		// iDescCollectionEnd is set so no collection explanation follows the globe's three lines.
		room(1, "iGimmickClear1_4", 1, "iDescCollectionEnd", 1);
		zoom("Bag");
		talkToEnd();
		press(panel + "Zm/ZmBag/Globe", "Manager", "ctrlZmItemIn", 0, "Globe");
		Assert.Equal("serif_studio_29", sprite(balloon));
		next(2);
		Assert.Equal("serif_studio_31", sprite(balloon));
		next();
		Assert.Equal(1, pref("iGlobeGet"));
		Assert.Null(obj(panel + "Zm/ZmBag/Globe"));
		clean();
	}

	[Fact]
	public void ChosenMicHeadOpensTheFloorHatch()
	{
		room(1, "strItemSet1", "MicHead");
		zoom("Futa");
		// Choosing MicHead before tapping the hatch puts it in; two taps later the hatch is open,
		// iGimmickClear1_5 saved and the icon gone.
		Game.tap(icons + "IconMicHead(Clone)");
		press(panel + "Zm/ZmFuta/Futa", root, "openFuta");
		Assert.True(shown(panel + "Zm/ZmFuta/ImgMicHead"));
		Game.wait(0.5f);
		Assert.Equal("serif_studio_32", sprite(balloon));
		next(2);
		Assert.Equal("studio_a_futa2", sprite(panel + "View1/Futa/Img"));
		Assert.Equal(1, pref("iGimmickClear1_5"));
		Assert.Null(obj(icons + "IconMicHead(Clone)"));
		Assert.Equal("serif_studio_34", sprite(balloon));
		clean();
	}

	[Fact]
	public void LadderLeadsToRoomFive()
	{
		// iOpenRoomNo starts at 4 and the ladder raises it to 5.
		room(1, "iGimmickClear1_5", 1, "iOpenRoomNo", 4);
		zoom("Futa");
		press(panel + "Zm/ZmFuta/Base", root, "setUnderCutIn");
		Game.wait(1);
		Assert.NotNull(comp<Room5>(root));
		Assert.Equal(5, pref("iOpenRoomNo"));
		clean();
	}

	[Fact]
	public void WrongOrEarlyCodesOnlyTurnTheDials()
	{
		// door and bag: the right code before the TV is on and before room 2's lunch
		room(2, "strItemSet1", "LunchBox");
		zoom("manhole");
		// Turns 3, 6, 4 leave 4 on the third display and save nothing.
		dial(panel + "Zm/ZmManhole/Btn", "inputManholePw", "up", 3, 6, 4);
		Assert.Equal("studio_b_mazenumber4", sprite(panel + "Zm/ZmManhole/Display/ImgDisp3"));
		zoom("door");
		dial(panel + "Zm/ZmDoor/Btn", "inputDoorPw", "up", 6, 2, 7, 3);
		zoom("BagLock");
		talkToEnd();
		dial(panel + "Zm/ZmBagPw/Btn", "inputBagPw", "Up", 5, 2, 4);
		// One second covers the delayed talks and effects the codes would have started.
		Game.wait(1);
		Assert.Equal(new[] { 0, 0, 0 }, new[] { pref("iGimmickClear1_1"), pref("iGimmickClear1_3"), pref("iGimmickClear1_4") });
		Assert.False(obj(panel + "Zm/ZmManhole/Rimocon").activeSelf);
		Assert.False(obj(panel + "View2/MoveArrow").activeSelf);
		Assert.NotEqual("studio_b_door2", sprite(panel + "View2/Door/Img"));
		Assert.NotNull(obj(icons + "IconLunchBox(Clone)"));
		Assert.False(shown(talk));
		// The bag lock zoom stays open with no talk.
		Assert.True(shown(panel + "Zm/ZmBagPw"));
		clean();
	}

	[Fact]
	public void ItemsAndTheLadderDoNothingBeforeTheirPrerequisite()
	{
		// Everything held, with the remote at state 2 but no item chosen.
		room(1, "iGimmickClear1_1", 1, "strItemSet1", "Rimocon", "strItemSet2", "Battery", "strItemSet3", "MicHead", "iRimoconState", 2);
		// battery held but not chosen: the remote's set button does nothing
		Game.tap(icons + "IconRimocon(Clone)");
		Game.tap(icons + "IconRimocon(Clone)");
		press(rimocon + "/SetBtn", "Manager", "ctrlZmItemAct", 0, "Rimocon");
		Assert.Equal(2, pref("iRimoconState"));
		Assert.NotNull(obj(icons + "IconBattery(Clone)"));
		Assert.False(shown(talk));
		// remote chosen without its battery: only the hint talk
		Game.tap(arrowL);
		Game.tap(icons + "IconRimocon(Clone)");
		// Without iGimmickClear1_100 the chosen remote only gives the serif_studio_09 hint.
		press(panel + "View1/Tv", root, "setTvOn");
		Assert.Equal("serif_studio_09", sprite(fullBody));
		Assert.False(obj(panel + "View1/Tv/Img").activeSelf);
		talkToEnd();
		Assert.Equal(0, pref("iGimmickClear1_2"));
		// MicHead held but not chosen, and the ladder before the hatch is open
		zoom("Futa");
		// The hatch tap without MicHead chosen does nothing, and the ladder before
		// iGimmickClear1_5 keeps Room1 on the root even after 1.2 seconds.
		press(panel + "Zm/ZmFuta/Futa", root, "openFuta");
		press(panel + "Zm/ZmFuta/Base", root, "setUnderCutIn");
		Game.wait(1.2f);
		Assert.False(obj(panel + "Zm/ZmFuta/ImgMicHead").activeSelf);
		Assert.False(shown(talk));
		Assert.NotNull(obj(icons + "IconMicHead(Clone)"));
		Assert.NotNull(comp<Room1>(root));
		clean();
	}
}
