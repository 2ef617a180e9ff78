/*
 * Plays Room2's puzzles from seeded progress: enter saves "key=value" strings, then zooms, takeUp
 * and button presses drive each step and the test reads sprites, colliders, saved keys and the
 * sound lines the host logs. The puzzles chain through saved flags: the driver (iGimmickClear2_1)
 * lets the switch cover come off (2_3), which lets the door colours (2_4) open the way to room 3,
 * while the chopsticks eat the lunch (2_2). The last three tests check refusals: a full item bar,
 * tools held but not chosen, and the door before its cover and code.
 */
using UnityEngine;
using Xunit;

// Room2, the dressing room: each job from the start, then the rules they rest on.
public class Room2Test : GameTest
{
	const string view1 = panel + "View1/";
	const string view2 = panel + "View2/";
	const string zm = panel + "Zm/";
	const string icons = panel + "ItemIcon/";
	/// <summary>
	/// Parent of the item close-ups; the ZmItem object itself is hidden when none is open.
	/// </summary>
	const string closeUp = panel + "ZmItem/";
	const string arrowL = panel + "Footer/ChgViewBtn/ChgViewBtnL";
	const string arrowR = panel + "Footer/ChgViewBtn/ChgViewBtnR";
	const string door = view2 + "Door";
	/// <summary>
	/// The door code buttons; the button number goes in the int argument.
	/// </summary>
	const string pwBtn = zm + "ZmDoorPaper/Btn";

	// Room2 after its first entry, on the given view, with saved progress as "key=value" pairs
	// (strItemSetN keys are item slots).
	private static void enter(int iView, params string[] arrPrefs)
	{
		PlayerPrefs.SetInt("iLateRoom2", 1);
		PlayerPrefs.SetInt("iLastViewNo", iView);
		foreach (string strPref in arrPrefs) {
			// Splits on '=', so "strItemSet1=ChopStick" is saved with SetString and
			// "iLunchBoxState=1" with SetInt; a value containing another '=' keeps only its first
			// part, and a non-number on an int key throws FormatException.
			string[] kv = strPref.Split('=');
			if (kv[0].StartsWith("str")) PlayerPrefs.SetString(kv[0], kv[1]);
			else PlayerPrefs.SetInt(kv[0], int.Parse(kv[1]));
		}
		Game.load("Room2");
	}

	private static void zoom(string path, string strZmName) { press(path, ui, "ctrlZmIn", 0, strZmName); }
	private static void takeUp(string path, string strItemName) { press(path, "Manager", "ctrlZmItemIn", 0, strItemName); }
	/// <summary>
	/// The part name is both the child tapped and the argument passed.
	/// </summary>
	private static void lightSwitch(string strPart) { press(zm + "ZmLightSwitch/" + strPart, ui, "ctrlLightSwitch", 0, strPart); }

	// Each colour button pressed the given number of times, buttons 1 to 4 in order.
	private static void inputCode(params int[] arrTimes)
	{
		for (int i = 0; i < arrTimes.Length; i++) {
			// Button i+1 gets arrTimes[i] presses; each press steps its colour by one from 1 and
			// wraps after 8, so inputCode(1, 6, 2, 4) shows colours 2, 7, 3, 5.
			for (int j = 0; j < arrTimes[i]; j++) press(pwBtn, ui, "inputDoorPw", i + 1);
		}
	}

	private static void openDoorPaper()
	{
		zoom(view2 + "DoorPaper", "DoorPaper");
		press(zm + "ZmDoorPaper/ImgPanel", ui, "setDoorPaperTurn");
		// Taps the two talk lines that follow turning the panel.
		next(2);
	}

	/// <summary>
	/// Exact match against a whole log line.
	/// </summary>
	private bool played(string strSound) { return log.Contains("sound " + strSound); }

	[Fact]
	public void FirstEntryPlaysTheTitleEffectAndTheIntroTalkOnce()
	{
		Game.load("Room2");
		// iLateRoom2 is saved at once; the intro talk waits for the title effect's 1.1 seconds.
		Assert.Equal(1, pref("iLateRoom2"));
		Assert.True(shown(panel + "TitleEffect"));
		Assert.False(shown(talk));

		Game.wait(1.1f);
		Assert.False(shown(panel + "TitleEffect"));
		Assert.True(shown(fullBody));
		Assert.Equal("serif_gakuya_01", sprite(fullBody));
		next(2);
		Assert.False(shown(talk));

		// Reloading plays neither the effect nor the talk.
		Game.load("Room2");
		Assert.False(shown(panel + "TitleEffect"));
		Game.wait(1.1f);
		Assert.False(shown(talk));
		clean();
	}

	[Fact]
	public void ArrowsSwitchViewsAndZoomsShowTheirPanels()
	{
		enter(1);
		Game.tap(arrowR);
		Assert.True(shown(view2 + "Door"));
		Assert.False(shown(panel + "View1"));
		Assert.Equal(2, pref("iLastViewNo"));
		Assert.Equal(1, comp<GameBtnMng>(arrowR).intArgument);
		Game.tap(arrowR);
		Assert.True(shown(panel + "View1"));
		Assert.Equal(1, pref("iLastViewNo"));

		zoom(view1 + "Flower", "Flower");
		Assert.True(shown(zm + "ZmFlower"));
		// The right arrow closes an open zoom instead of switching view.
		Game.tap(arrowR);
		Assert.False(shown(panel + "Zm"));

		zoom(view1 + "Chair", "Chair");
		Assert.True(shown(zm + "ZmChair"));
		// The chair zoom brings the driver cutin; setChairZmLeave hides it between 0.9 and 1
		// second later.
		Assert.True(shown(panel + "DriverCutIn"));
		press(panel + "DriverCutIn", ui, "setChairZmLeave");
		Game.wait(0.9f);
		Assert.True(shown(panel + "DriverCutIn"));
		Game.wait(0.1f);
		Assert.False(shown(panel + "DriverCutIn"));

		// The first tap closes the chair zoom and the left arrow then moves to view 2.
		Game.tap(arrowR);
		Game.tap(arrowL);
		zoom(view2 + "LightSwitch", "LightSwitch");
		Assert.True(shown(zm + "ZmLightSwitch"));
		Assert.Equal("serif_gakuya_18", sprite(balloon));
		next(3);
		Game.tap(arrowR);
		zoom(view2 + "DoorPaper", "DoorPaper");
		Assert.True(shown(zm + "ZmDoorPaper"));
		Assert.False(shown(zm + "ZmLightSwitch"));
		// Before the cover is off the door panel shows door3; with the cover off it shows door4.
		Assert.Equal("gakuya_b_zoom_door3", sprite(zm + "ZmDoorPaper/ImgPanel"));
		clean();
	}

	[Fact]
	public void TheDriverInTheChairGoesToTheBar()
	{
		enter(1);
		zoom(view1 + "Chair", "Chair");
		press(panel + "DriverCutIn", ui, "setChairZmLeave");
		// The driver can be taken only once the cutin has left.
		Game.wait(1);
		takeUp(zm + "ZmChair/ImgDriver", "Driver");
		Assert.Equal("serif_gakuya_05", sprite(balloon));
		next();

		Assert.True(shown(icons + "IconDriver(Clone)"));
		Assert.False(shown(zm + "ZmChair/ImgDriver"));
		// After the talk the chair zoom's collider is off and the close-up parent hidden.
		Assert.False(comp<BoxCollider>(zm + "ZmChair").enabled);
		Assert.False(shown(closeUp.TrimEnd('/')));
		Assert.False(shown(talk));
		Assert.Equal(1, pref("iGimmickClear2_1"));
		Assert.Equal("Driver", PlayerPrefs.GetString("strItemSet1"));
		clean();
	}

	[Fact]
	public void TheChopsticksInTheFlowersGoToTheBar()
	{
		enter(1);
		zoom(view1 + "Flower", "Flower");
		takeUp(zm + "ZmFlower/ImgChopStick", "ChopStick");
		Assert.Equal("serif_gakuya_06", sprite(balloon));
		next();
		Assert.Equal("serif_gakuya_07", sprite(balloon));
		next();

		Assert.True(shown(icons + "IconChopStick(Clone)"));
		Assert.False(shown(zm + "ZmFlower/ImgChopStick"));
		Assert.False(shown(talk));
		Assert.Equal("ChopStick", PlayerPrefs.GetString("strItemSet1"));
		clean();
	}

	[Fact]
	public void TheLunchBoxGoesToTheBar()
	{
		enter(2);
		takeUp(view2 + "LunchBox", "LunchBox");
		Assert.Equal("serif_gakuya_08", sprite(balloon));
		next(2);
		Assert.Equal("serif_gakuya_10", sprite(balloon));
		next();

		Assert.True(shown(icons + "IconLunchBox(Clone)"));
		Assert.False(shown(view2 + "LunchBox"));
		Assert.False(shown(talk));
		Assert.Equal("LunchBox", PlayerPrefs.GetString("strItemSet1"));
		clean();
	}

	[Fact]
	public void TheLunchIsEatenWithTheChopsticks()
	{
		enter(2, "strItemSet1=ChopStick", "strItemSet2=LunchBox");
		Game.tap(icons + "IconLunchBox(Clone)");
		Game.tap(icons + "IconLunchBox(Clone)");
		string box = closeUp + "ZmItemLunchBox(Clone)";
		Game.tap(box);
		// The unchosen tap opens the lid: state 1 and the lunch2 sprite.
		Assert.Equal(1, pref("iLunchBoxState"));
		Assert.Equal("gakuya_item_lunch2", sprite(box + "/Img"));

		Game.tap(icons + "IconChopStick(Clone)");
		Game.tap(box);
		Assert.Equal("serif_gakuya_11_a", sprite(balloon));
		next();
		Assert.True(played("soundEat"));
		Assert.Equal("gakuya_item_lunch3", sprite(box + "/Img"));
		Assert.Equal("gakuya_itemicon_lunch3", sprite(icons + "IconLunchBox(Clone)/Img"));
		Assert.Null(obj(icons + "IconChopStick(Clone)"));
		Assert.Equal("", PlayerPrefs.GetString("strItemSet1"));
		// With chopsticks chosen the talk's close eats the lunch: state jumps from 1 to 3, the
		// chopsticks leave slot 1 and 2_2 is saved.
		Assert.Equal(3, pref("iLunchBoxState"));
		Assert.Equal(1, pref("iGimmickClear2_2"));

		// The next line replaces 11_a between 0.9 and 1 second later.
		Game.wait(0.9f);
		Assert.Equal("serif_gakuya_11_a", sprite(balloon));
		Game.wait(0.1f);
		Assert.Equal("serif_gakuya_12", sprite(balloon));
		clean();
	}

	[Fact]
	public void TheMagazineIsTakenAndItsPagesTurn()
	{
		enter(2);
		takeUp(view2 + "Magazine", "Magazine");
		Assert.Equal("serif_gakuya_15", sprite(balloon));
		next();
		Assert.True(shown(icons + "IconMagazine(Clone)"));
		Assert.Null(obj(view2 + "Magazine"));
		Assert.Equal(1, pref("iGimmickClear2_100"));

		Game.tap(icons + "IconMagazine(Clone)");
		Game.tap(icons + "IconMagazine(Clone)");
		string page = closeUp + "ZmItemMagazine(Clone)";
		string[] arrTalks = { "serif_gakuya_16", "serif_gakuya_17" };
		for (int i = 0; i < 2; i++) {
			Game.tap(page);
			// Pages go 2 then 3; taps during the half second before each page's talk return false,
			// and the third tap goes back to page 1.
			Assert.Equal("gakuya_item_magazine" + (i + 2), sprite(page + "/Img"));
			Assert.False(Game.tap(page));
			Game.wait(0.5f);
			Assert.Equal(arrTalks[i], sprite(balloon));
			next();
		}
		Game.tap(page);
		Assert.Equal("gakuya_item_magazine1", sprite(page + "/Img"));
		clean();
	}

	[Fact]
	public void TheBlouseGoesToTheCollection()
	{
		enter(1);
		takeUp(view1 + "Blouse", "Blouse");
		Assert.Equal("serif_gakuya_03", sprite(balloon));
		next();
		Assert.Equal("serif_gakuya_04", sprite(balloon));
		next();

		Assert.Equal(1, pref("iBlouseGet"));
		Assert.Null(obj(view1 + "Blouse"));
		Game.load("Room2");
		// A collected costume is destroyed now and loads inactive after a reload.
		Assert.False(obj(view1 + "Blouse").activeSelf);
		clean();
	}

	[Fact]
	public void TheDriverTakesTheSwitchCoverOff()
	{
		enter(2, "strItemSet1=Driver", "iGimmickClear2_1=1");
		zoom(view2 + "LightSwitch", "LightSwitch");
		next(3);
		Game.tap(icons + "IconDriver(Clone)");
		lightSwitch("ScrewRight");
		// Right screw alone leaves the cover's collider off; with both screws out it is on, and
		// taking the cover saves 2_3 and enables the switch base.
		Assert.False(comp<BoxCollider>(zm + "ZmLightSwitch/Cover").enabled);
		lightSwitch("ScrewLeft");
		Assert.False(shown(zm + "ZmLightSwitch/ScrewLeft"));
		Assert.False(shown(zm + "ZmLightSwitch/ScrewRight"));
		Assert.True(comp<BoxCollider>(zm + "ZmLightSwitch/Cover").enabled);

		lightSwitch("Cover");
		Assert.False(shown(zm + "ZmLightSwitch/Cover"));
		Assert.False(shown(view2 + "LightSwitch/ImgCover"));
		Assert.True(comp<BoxCollider>(zm + "ZmLightSwitch/Base").enabled);
		Assert.Equal(1, pref("iGimmickClear2_3"));
		clean();
	}

	[Fact]
	public void TheSwitchTurnsTheLightsOffAndOn()
	{
		enter(2, "iGimmickClear2_3=1");
		zoom(view2 + "LightSwitch", "LightSwitch");
		// With the cover already off the switch zoom starts no talk.
		Assert.False(shown(talk));
		lightSwitch("Base");
		Assert.Equal("gakuya_a_chair2", sprite(view1 + "Chair/Img"));
		Assert.False(comp<BoxCollider>(view1 + "Chair").enabled);
		Assert.True(shown(view2 + "ImgLightOff"));
		Assert.True(shown(zm + "ZmLightSwitch/ImgLightOff"));
		// View1 is hidden while on view 2, so its overlay is checked with activeSelf; shown would
		// read false through the inactive parent.
		Assert.True(obj(view1 + "ImgLightOff").activeSelf);
		Assert.Equal("serif_gakuya_21", sprite(balloon));
		next();

		lightSwitch("Base");
		Assert.Equal("gakuya_a_chair1", sprite(view1 + "Chair/Img"));
		Assert.True(comp<BoxCollider>(view1 + "Chair").enabled);
		Assert.False(shown(view2 + "ImgLightOff"));
		Assert.False(obj(view1 + "ImgLightOff").activeSelf);
		clean();
	}

	[Fact]
	public void TheDoorColoursOpenTheWayOnceTheCoverIsOff()
	{
		enter(2, "iGimmickClear2_3=1");
		openDoorPaper();
		Assert.Equal("gakuya_b_zoom_door4", sprite(zm + "ZmDoorPaper/ImgPanel"));
		inputCode(1, 6, 2, 4);
		string[] arrColours = { "2", "7", "3", "5" };
		for (int i = 0; i < 4; i++) {
			Assert.Equal("gakuya_b_doorcolor" + arrColours[i], sprite(zm + "ZmDoorPaper/Display/ImgDisplay" + (i + 1)));
		}
		// MoveTsuro shows and 2_4 is saved at once; the open image and talk follow half a second
		// later.
		Assert.True(shown(view2 + "MoveTsuro"));
		Assert.Equal(1, pref("iGimmickClear2_4"));
		Assert.True(played("soundKey"));
		Assert.False(shown(fullBody));

		Game.wait(0.5f);
		Assert.True(shown(zm + "ZmDoorPaper/ImgOpen"));
		Assert.True(shown(fullBody));
		Assert.Equal("serif_gakuya_24", sprite(fullBody));
		next(2);
		Assert.False(shown(talk));
		clean();
	}

	[Fact]
	public void TheOpenDoorLeadsToRoom3AndDoesAgainAfterAReload()
	{
		enter(2, "iGimmickClear2_3=1", "iGimmickClear2_4=1");
		// getDoorClick on an unlocked door plays the open sound and sets door2; the next tap saves
		// last room 3 and view 2.
		press(door, ui, "getDoorClick");
		Assert.True(played("soundDoorOpen"));
		Assert.Equal("gakuya_b_door2", sprite(door + "/Img"));
		Game.tap(door);
		Assert.Equal(3, pref("iLastRoomNo"));
		Assert.Equal(2, pref("iLastViewNo"));
		// Room2 stays on the root until between 0.9 and 1 second after the tap.
		Game.wait(0.9f);
		Assert.NotNull(comp<Room2>(ui));
		Game.wait(0.1f);
		Assert.NotNull(comp<Room3>(ui));
		Assert.Equal(3, pref("iOpenRoomNo"));

		// Entering Room2 resets iLastRoomNo to 2 while the door keeps its open sprite.
		Game.load("Room2");
		Assert.Equal("gakuya_b_door2", sprite(door + "/Img"));
		Assert.Equal(2, pref("iLastRoomNo"));
		Game.tap(door);
		Assert.Equal(3, pref("iLastRoomNo"));
		Game.wait(1.2f);
		Assert.NotNull(comp<Room3>(ui));
		clean();
	}

	[Fact]
	public void AFullBarTakesNothingAndClosesTheTalk()
	{
		// All four slots filled: taking the driver only shows its talk, nothing is saved and the
		// driver stays in the chair.
		enter(1, "strItemSet1=Battery", "strItemSet2=Step", "strItemSet3=Sunglasses", "strItemSet4=ToiletKey");
		zoom(view1 + "Chair", "Chair");
		press(panel + "DriverCutIn", ui, "setChairZmLeave");
		Game.wait(1);
		takeUp(zm + "ZmChair/ImgDriver", "Driver");
		next();

		Assert.Null(obj(icons + "IconDriver(Clone)"));
		Assert.True(shown(zm + "ZmChair/ImgDriver"));
		Assert.False(shown(talk));
		Assert.False(shown(closeUp.TrimEnd('/')));
		Assert.Equal(0, pref("iGimmickClear2_1"));
		Assert.Equal("Battery", PlayerPrefs.GetString("strItemSet1"));
		clean();
	}

	[Fact]
	public void HeldToolsWorkOnlyWhenChosen()
	{
		// chopsticks held but not chosen: the open lunch box only talks
		enter(2, "strItemSet1=ChopStick", "strItemSet2=LunchBox", "strItemSet3=Driver", "iLunchBoxState=1");
		Game.tap(icons + "IconLunchBox(Clone)");
		Game.tap(icons + "IconLunchBox(Clone)");
		Game.tap(closeUp + "ZmItemLunchBox(Clone)");
		Assert.Equal("serif_gakuya_11_b_1", sprite(balloon));
		next(2);
		Assert.False(shown(talk));
		Assert.Equal(1, pref("iLunchBoxState"));
		Assert.Equal("gakuya_item_lunch2", sprite(closeUp + "ZmItemLunchBox(Clone)/Img"));
		Assert.NotNull(obj(icons + "IconChopStick(Clone)"));
		Assert.False(played("soundEat"));
		Game.tap(arrowR);

		// driver held but not chosen: a screw only clicks, the cover stays locked
		zoom(view2 + "LightSwitch", "LightSwitch");
		next(3);
		lightSwitch("ScrewLeft");
		lightSwitch("ScrewRight");
		Assert.True(shown(zm + "ZmLightSwitch/ScrewLeft"));
		Assert.True(shown(zm + "ZmLightSwitch/ScrewRight"));
		Assert.False(comp<BoxCollider>(zm + "ZmLightSwitch/Cover").enabled);
		Assert.Equal(0, pref("iGimmickClear2_3"));
		clean();
	}

	[Fact]
	public void TheDoorStaysShutBeforeTheCoverAndTheCode()
	{
		enter(2);
		// before the code: locked sound, the shake restarts on every tap
		press(door, ui, "getDoorClick");
		Assert.True(played("soundDoorNotOpen"));
		// The locked shake runs under a second and restarts on each tap; iOpenRoomNo stays 0.
		Assert.True(comp<TweenPosition>(door).enabled);
		Game.wait(1);
		Assert.False(comp<TweenPosition>(door).enabled);
		Game.tap(door);
		Assert.True(comp<TweenPosition>(door).enabled);
		Assert.NotEqual("gakuya_b_door2", sprite(door + "/Img"));
		Assert.Equal(0, pref("iOpenRoomNo"));

		// the colours wrap after eight; the right ones before the cover is off are ignored
		openDoorPaper();
		// Eight presses bring button 1 back to colour 1.
		inputCode(8);
		Assert.Equal("gakuya_b_doorcolor1", sprite(zm + "ZmDoorPaper/Display/ImgDisplay1"));
		inputCode(1, 6, 2, 4);
		// Button 4 was never pressed, so four presses take it from 1 to 5; the right colours
		// before the cover is off open nothing.
		Assert.Equal("gakuya_b_doorcolor5", sprite(zm + "ZmDoorPaper/Display/ImgDisplay4"));
		Assert.False(shown(view2 + "MoveTsuro"));
		Assert.True(shown(pwBtn));
		Assert.Equal(0, pref("iGimmickClear2_4"));
		// No talk even after the half second the opening talk would take.
		Game.wait(0.5f);
		Assert.False(shown(fullBody));
		clean();
	}
}
