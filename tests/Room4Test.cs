/*
 * Plays Room4 from saved progress. enter writes the first-entry flag, the given flags and the bar
 * items to PlayerPrefs and loads the scene. Each test then taps, presses or sends messages and
 * checks sprites, visibility, colliders, prefs and the sound log. zoom opens a zoom by message
 * rather than by a tap, which lets the ceiling test reach a zoom whose view object takes no taps.
 * A test that needs a second start calls enter again, so the prefs it saved first carry over, and
 * each test ends with clean.
 */
using UnityEngine;
using Xunit;

// Room4, the toilet: one test a job, then the rules and error paths they rest on.
public class Room4Test : GameTest
{
	const string zm = panel + "Zm/";
	const string tpRoom = panel + "Zm/ZmToiletPartitionRoom/";
	const string arrowL = panel + "Footer/ChgViewBtn/ChgViewBtnL";
	const string arrowR = panel + "Footer/ChgViewBtn/ChgViewBtnR";
	/// <summary>
	/// The ceiling lock's dial button; dial presses it with a dial number and a direction.
	/// </summary>
	const string lockBtn = panel + "Zm/ZmCeilingPanel/Panel/Btn";

	// Room4 after its first entry, with the given flags saved as 1 and items in the bar.
	private static void enter(string[] items, params string[] flags)
	{
		// The first-entry test shows this flag being saved by the first load; writing it
		// beforehand lets the tests act at once, with no wait after loading.
		PlayerPrefs.SetInt("iLateRoom4", 1);
		PlayerPrefs.SetInt("iDescCollectionEnd", 1);
		foreach (string flag in flags) PlayerPrefs.SetInt(flag, 1);
		// Items fill slots 1, 2 and on, in order; an empty array writes no slot.
		for (int i = 0; i < items.Length; i++) PlayerPrefs.SetString("strItemSet" + (i + 1), items[i]);
		Game.load("Room4");
	}

	/// <summary>
	/// Sends ctrlZmIn directly instead of pressing an object, so no collider is involved:
	/// CeilingLockWaitsForTheStepAndTheRightCode opens the ceiling zoom this way after its tap
	/// fails.
	/// </summary>
	private static void zoom(string name) { Game.send(ui, "ctrlZmIn", name); }

	private bool heard(string sound) { return log.Contains("sound " + sound); }

	private static void dial(int no, string dir, int times)
	{
		// Each press turns dial no one step in dir. Dials start at 1 and wrap between 1 and 6, so
		// dial 2 reads 6 after five Ups or after one Down.
		for (int i = 0; i < times; i++) press(lockBtn, ui, "inputCPanelPw", no, dir);
	}

	private static void greyed()
	{
		// The arrow state the tests expect in View1 with no zoom open: the left arrow shows its
		// off sprite and neither arrow takes taps.
		Assert.Equal("arrow_l_off", sprite(arrowL + "/Img"));
		Assert.False(comp<BoxCollider>(arrowL).enabled);
		Assert.False(comp<BoxCollider>(arrowR).enabled);
	}

	[Fact]
	public void FirstEntryPlaysTitleEffectThenFullBodyTalkOnViewOne()
	{
		// The saved view 2 is not used: the room opens on View1 and saves 1.
		PlayerPrefs.SetInt("iLastViewNo", 2);
		Game.load("Room4");
		Assert.Equal(1, pref("iLateRoom4"));
		Assert.True(shown(panel + "TitleEffect"));
		Game.wait(1.1f);
		Assert.False(shown(panel + "TitleEffect"));
		// After the effect, three lines play in the full-body window rather than the balloon.
		Assert.Equal("serif_toilet_01", sprite(fullBody));
		next();
		Assert.Equal("serif_toilet_02", sprite(fullBody));
		next();
		Assert.Equal("serif_toilet_03", sprite(fullBody));
		next();
		Assert.False(shown(talk));
		Assert.True(shown(panel + "View1"));
		Assert.Equal(1, pref("iLastViewNo"));
		greyed();
		clean();
	}

	[Fact]
	public void SunglassesFromTheBasinGoToTheBar()
	{
		enter(new string[0]);
		press(panel + "View1/WashBasin", ui, "ctrlZmIn", 0, "WashBasin");
		press(zm + "ZmWashBasin/Sunglasses", "Manager", "ctrlZmItemIn", 0, "Sunglasses");
		Assert.Equal("serif_toilet_04", sprite(balloon));
		next(2);
		Assert.Equal("serif_toilet_06", sprite(balloon));
		next();
		Assert.NotNull(obj(panel + "ItemIcon/IconSunglasses(Clone)"));
		Assert.Null(obj(zm + "ZmWashBasin/Sunglasses"));
		Assert.Equal(1, pref("iGimmickClear4_1"));
		Assert.Equal("Sunglasses", PlayerPrefs.GetString("strItemSet1"));
		clean();
	}

	[Fact]
	public void TapWaterTogglesBothWaterImages()
	{
		enter(new string[0]);
		press(panel + "View1/WashBasin", ui, "ctrlZmIn", 0, "WashBasin");
		// Turning the water on shows both the zoom's image and the view's, and it is still on
		// after the zoom is closed and reopened.
		press(zm + "ZmWashBasin/Water", ui, "ctrlWashStandWater");
		Assert.True(shown(zm + "ZmWashBasin/Water/Img"));
		Assert.True(shown(panel + "View1/WashBasin/ImgWater"));
		Game.tap(arrowR);
		press(panel + "View1/WashBasin", ui, "ctrlZmIn", 0, "WashBasin");
		Assert.True(shown(zm + "ZmWashBasin/Water/Img"));
		press(zm + "ZmWashBasin/Water", ui, "ctrlWashStandWater");
		// Turning it off again hides both.
		Assert.False(shown(zm + "ZmWashBasin/Water/Img"));
		Assert.False(obj(panel + "View1/WashBasin/ImgWater").activeSelf);
		clean();
	}

	[Fact]
	public void PosterTalksAndTheArrowGoesBackThroughTheCubicle()
	{
		enter(new string[0]);
		zoom("ToiletPartitionRoom");
		zoom("Poster");
		Assert.True(shown(zm + "ZmPoster"));
		Assert.Equal("serif_toilet_07", sprite(balloon));
		next();
		Assert.Equal("serif_toilet_08", sprite(balloon));
		next();
		Assert.Equal("arrow_x", sprite(arrowR + "/Img"));
		// The right arrow steps back one level, from poster to cubicle, and then closes the
		// cubicle zoom.
		Game.tap(arrowR);
		Assert.False(shown(zm + "ZmPoster"));
		Assert.True(shown(zm + "ZmToiletPartitionRoom"));
		Game.tap(arrowR);
		Assert.False(shown(zm));
		greyed();
		clean();
	}

	[Fact]
	public void ToiletLidsOpenAndCloseInTurn()
	{
		enter(new string[0]);
		zoom("ToiletPartitionRoom");
		press(tpRoom + "ToiletSeat2Close", ui, "ctrlToiletSeat", 0, "Open");
		Assert.True(shown(tpRoom + "ToiletSeat2Open"));
		Assert.False(shown(tpRoom + "ToiletSeat2Close"));
		press(tpRoom + "ToiletSeat1Close", ui, "ctrlToiletSeat", 0, "Open");
		Assert.True(shown(tpRoom + "ToiletSeat1Open"));
		press(tpRoom + "ToiletSeat1Open", ui, "ctrlToiletSeat", 0, "Close");
		Assert.True(shown(tpRoom + "ToiletSeat1Close"));
		Assert.True(shown(tpRoom + "ToiletSeat2Open"));
		press(tpRoom + "ToiletSeat2Open", ui, "ctrlToiletSeat", 0, "Close");
		// Closing a lid that is already closed leaves it closed, so Close sets the state rather
		// than toggling it.
		press(tpRoom + "ToiletSeat2Close", ui, "ctrlToiletSeat", 0, "Close");
		Assert.False(shown(tpRoom + "ToiletSeat1Open") || shown(tpRoom + "ToiletSeat2Open"));
		Assert.True(shown(tpRoom + "ToiletSeat1Close") && shown(tpRoom + "ToiletSeat2Close"));
		clean();
	}

	[Fact]
	public void WallSwitchCodeDropsTheKey()
	{
		enter(new string[0]);
		zoom("ToiletPartitionRoom");
		zoom("ToiletSwitch");
		Assert.Equal("serif_toilet_09", sprite(balloon));
		next();
		// Switches 2, 3, 1, 4 in that order drop the key.
		foreach (int no in new[] { 2, 3, 1, 4 }) press(zm + "ZmToiletSwitch/Btn", ui, "inputTSwitch", no);
		Assert.True(heard("soundKeyDrop"));
		Assert.Equal(1, pref("iGimmickClear4_2"));
		Assert.Null(obj(zm + "ZmToiletSwitch/Btn"));
		// Closing the switch zoom returns to the cubicle, where the key now shows.
		Game.tap(arrowR);
		Assert.True(shown(tpRoom + "ToiletKey"));
		clean();
	}

	[Fact]
	public void ToiletKeyGoesToTheBar()
	{
		enter(new string[0], "iGimmickClear4_2");
		zoom("ToiletPartitionRoom");
		press(tpRoom + "ToiletKey", "Manager", "ctrlZmItemIn", 0, "ToiletKey");
		Assert.Equal("serif_toilet_10", sprite(balloon));
		next(3);
		Assert.Equal("serif_toilet_13", sprite(balloon));
		next();
		Assert.NotNull(obj(panel + "ItemIcon/IconToiletKey(Clone)"));
		Assert.Null(obj(tpRoom + "ToiletKey"));
		Assert.Equal("ToiletKey", PlayerPrefs.GetString("strItemSet1"));
		clean();
	}

	[Fact]
	public void CabinetOpensOnlyWithTheKeyChosen()
	{
		enter(new[] { "ToiletKey" }, "iGimmickClear4_2");
		zoom("WashStand");
		// The key is in the bar but not chosen: the door sounds locked and nothing is saved.
		press(zm + "ZmWashStand/Door", ui, "openWashStandDoor");
		Assert.True(heard("soundDoorNotOpen"));
		Assert.False(heard("soundDoorOpen"));
		Assert.True(shown(zm + "ZmWashStand/Door"));
		Assert.Equal(0, pref("iGimmickClear4_3"));
		Game.tap(panel + "ItemIcon/IconToiletKey(Clone)");
		press(zm + "ZmWashStand/Door", ui, "openWashStandDoor");
		Assert.True(heard("soundDoorOpen"));
		Assert.False(shown(zm + "ZmWashStand/Door"));
		Assert.Null(obj(panel + "ItemIcon/IconToiletKey(Clone)"));
		Assert.Equal("", PlayerPrefs.GetString("strItemSet1"));
		Assert.Equal(1, pref("iGimmickClear4_3"));
		// The talk appears between 0.4 and 0.5 seconds after the door opens.
		Game.wait(0.4f);
		Assert.False(shown(balloon));
		Game.wait(0.1f);
		Assert.Equal("serif_toilet_14", sprite(balloon));
		Assert.True(shown(balloon));
		clean();
	}

	[Fact]
	public void RibbonIsCollected()
	{
		enter(new string[0], "iGimmickClear4_3");
		zoom("WashStand");
		press(zm + "ZmWashStand/Ribbon", "Manager", "ctrlZmItemIn", 0, "Ribbon");
		Assert.Equal("serif_toilet_16", sprite(balloon));
		next();
		Assert.Equal("serif_toilet_17", sprite(balloon));
		next();
		Assert.Equal(1, pref("iRibbonGet"));
		Assert.Null(obj(zm + "ZmWashStand/Ribbon"));
		clean();
	}

	[Fact]
	public void StepFromRoomThreeIsPlacedUnderTheCeiling()
	{
		enter(new[] { "Step" });
		Assert.False(shown(panel + "View1/ItemSetStep"));
		// Choosing the step shows its placement spot with no image yet; pressing the spot places
		// it.
		Game.tap(panel + "ItemIcon/IconStep(Clone)");
		Assert.True(shown(panel + "View1/ItemSetStep"));
		Assert.False(shown(panel + "View1/ItemSetStep/Img"));
		press(panel + "View1/ItemSetStep", ui, "setStep");
		Assert.True(shown(panel + "View1/ItemSetStep/Img"));
		// Once the step is placed its spot takes no more taps and the ceiling collider turns on.
		Assert.False(comp<BoxCollider>(panel + "View1/ItemSetStep").enabled);
		Assert.True(comp<BoxCollider>(panel + "View1/CeilingPanel").enabled);
		Assert.Equal(1, pref("iGimmickClear4_4"));
		Assert.Null(obj(panel + "ItemIcon/IconStep(Clone)"));
		Assert.Equal("", PlayerPrefs.GetString("strItemSet1"));
		Game.wait(0.2f);
		Assert.Equal("serif_toilet_18", sprite(balloon));
		Assert.True(shown(balloon));
		clean();
	}

	[Fact]
	public void CeilingZoomLocksButtonsForTheLadder()
	{
		enter(new string[0], "iGimmickClear4_4");
		// With the step placed, the ceiling takes a tap.
		Assert.True(Game.tap(panel + "View1/CeilingPanel", ui, "ctrlZmIn", 0, "CeilingPanel"));
		Assert.True(heard("soundHashigo"));
		// During the ladder, NoCollision shows and the right arrow is off. The zoom appears
		// between 1.4 and 1.5 seconds, and the block goes after its two lines.
		Assert.True(shown(panel + "NoCollision"));
		Assert.False(comp<BoxCollider>(arrowR).enabled);
		Game.wait(1.4f);
		Assert.False(shown(zm + "ZmCeilingPanel"));
		Game.wait(0.1f);
		Assert.True(shown(zm + "ZmCeilingPanel"));
		Assert.Equal("serif_toilet_20", sprite(balloon));
		next(2);
		Assert.False(shown(panel + "NoCollision"));
		Assert.Equal("arrow_x", sprite(arrowR + "/Img"));
		clean();
	}

	[Fact]
	public void CeilingLockOpensOn163()
	{
		enter(new string[0], "iGimmickClear4_4");
		zoom("CeilingPanel");
		Game.wait(1.5f);
		next(2);
		// Dial 1 stays at 1, dial 2 goes up five steps to 6 and dial 3 up two steps to 3, giving
		// 1, 6, 3. The lock opens on the last step: the button is removed and the flag saved.
		dial(2, "Up", 5);
		dial(3, "Up", 2);
		Assert.Equal("toilet_a_ceilingmark6", sprite(panel + "Zm/ZmCeilingPanel/Panel/Display/ImgDisplay2"));
		Assert.Equal("toilet_a_ceilingmark3", sprite(panel + "Zm/ZmCeilingPanel/Panel/Display/ImgDisplay3"));
		Assert.Equal(1, pref("iGimmickClear4_5"));
		Assert.Null(obj(lockBtn));
		Assert.True(shown(panel + "Zm/ZmCeilingPanel/Panel/PanelOpen"));
		Game.wait(0.5f);
		Assert.Equal("serif_toilet_22", sprite(fullBody));
		Assert.True(shown(fullBody));
		next();
		press(panel + "Zm/ZmCeilingPanel/Panel/PanelOpen", ui, "openCPanel");
		Assert.True(heard("soundYukaOpen"));
		Assert.False(shown(panel + "Zm/ZmCeilingPanel/Panel"));
		clean();
	}

	[Fact]
	public void ShoesAreCollected()
	{
		enter(new string[0], "iGimmickClear4_4", "iGimmickClear4_5");
		zoom("CeilingPanel");
		Game.wait(1.5f);
		Assert.False(shown(talk));
		press(zm + "ZmCeilingPanel/Shoes", "Manager", "ctrlZmItemIn", 0, "Shoes");
		Assert.Equal("serif_toilet_23", sprite(balloon));
		next();
		Assert.Equal(1, pref("iShoesGet"));
		Assert.Null(obj(zm + "ZmCeilingPanel/Shoes"));
		clean();
	}

	[Fact]
	public void LeavingGoesToRoomThreeViewTwo()
	{
		PlayerPrefs.SetInt("iOpenRoomNo", 4);
		enter(new string[0]);
		// Leaving saves View2 and room 3 at once. Room4's script is still there at 1.1 seconds and
		// Room3's is there by 1.2, opening on View2.
		Game.send("Manager", "setRoomMove", "3");
		Assert.Equal(2, pref("iLastViewNo"));
		Assert.Equal(3, pref("iLastRoomNo"));
		Game.wait(1.1f);
		Assert.NotNull(comp<Room4>(ui));
		Game.wait(0.1f);
		Assert.NotNull(comp<Room3>(ui));
		Assert.True(shown(panel + "View2"));
		clean();
	}

	// Job 2 with four items held: nothing is taken and the sunglasses stay.
	[Fact]
	public void FullBarTakesNoSunglasses()
	{
		// All four slots are filled, so the sunglasses cannot be taken.
		enter(new[] { "Driver", "ChopStick", "Magazine", "Mic" });
		press(panel + "View1/WashBasin", ui, "ctrlZmIn", 0, "WashBasin");
		press(zm + "ZmWashBasin/Sunglasses", "Manager", "ctrlZmItemIn", 0, "Sunglasses");
		next(3);
		Assert.False(shown(talk));
		Assert.Null(obj(panel + "ItemIcon/IconSunglasses(Clone)"));
		Assert.NotNull(obj(zm + "ZmWashBasin/Sunglasses"));
		Assert.Equal(0, pref("iGimmickClear4_1"));
		Assert.False(heard("soundItemGet"));
		clean();
	}

	// A wrong switch empties the input, so the full code still works after it.
	[Fact]
	public void WrongSwitchEmptiesTheInput()
	{
		enter(new string[0]);
		zoom("ToiletSwitch");
		next();
		// 2, 3, 1 are right and 3 is wrong, which empties the input. 2 is right again and 1 is
		// wrong, which empties it again. The 2, 3, 1, 4 that follows then opens.
		foreach (int no in new[] { 2, 3, 1, 3, 2, 1 }) press(zm + "ZmToiletSwitch/Btn", ui, "inputTSwitch", no);
		Assert.Equal(0, pref("iGimmickClear4_2"));
		Assert.False(obj(tpRoom + "ToiletKey").activeSelf);
		foreach (int no in new[] { 2, 3, 1, 4 }) press(zm + "ZmToiletSwitch/Btn", ui, "inputTSwitch", no);
		Assert.Equal(1, pref("iGimmickClear4_2"));
		Assert.True(obj(tpRoom + "ToiletKey").activeSelf);
		clean();
	}

	// Before the step the ceiling can't be touched and its lock takes no input; with it, a wrong
	// code saves nothing and Down wraps from 1 to 6.
	[Fact]
	public void CeilingLockWaitsForTheStepAndTheRightCode()
	{
		enter(new string[0]);
		// Without the step the ceiling tap fails. The zoom sent by message still opens, but the
		// dial press leaves the display sprite empty.
		Assert.False(Game.tap(panel + "View1/CeilingPanel", ui, "ctrlZmIn", 0, "CeilingPanel"));
		zoom("CeilingPanel");
		Game.wait(1.5f);
		next(2);
		dial(2, "Down", 1);
		Assert.Equal("", sprite(panel + "Zm/ZmCeilingPanel/Panel/Display/ImgDisplay2"));

		enter(new string[0], "iGimmickClear4_4");
		zoom("CeilingPanel");
		Game.wait(1.5f);
		next(2);
		// Dial 2 down once wraps from 1 to 6. Dial 3 at 2 is not yet right, so nothing is saved
		// and the button remains, and one more Up opens the lock.
		dial(2, "Down", 1);
		dial(3, "Up", 1);
		Assert.Equal("toilet_a_ceilingmark6", sprite(panel + "Zm/ZmCeilingPanel/Panel/Display/ImgDisplay2"));
		Assert.Equal(0, pref("iGimmickClear4_5"));
		Assert.NotNull(obj(lockBtn));
		dial(3, "Up", 1);
		Assert.Equal(1, pref("iGimmickClear4_5"));
		clean();
	}

	// Saved progress is replayed on load: what was taken or solved stays so.
	[Fact]
	public void SavedProgressIsRestoredOnLoad()
	{
		// Each saved flag is applied on load: taken items are gone, the key lies in the cubicle,
		// the step is placed and the ceiling takes taps.
		enter(new string[0], "iGimmickClear4_1", "iGimmickClear4_2", "iGimmickClear4_4", "iGimmickClear4_5", "iRibbonGet", "iShoesGet");
		Assert.Null(obj(zm + "ZmWashBasin/Sunglasses"));
		Assert.Null(obj(zm + "ZmToiletSwitch/Btn"));
		Assert.Null(obj(zm + "ZmWashStand/Ribbon"));
		Assert.Null(obj(zm + "ZmCeilingPanel/Shoes"));
		Assert.Null(obj(lockBtn));
		Assert.True(obj(tpRoom + "ToiletKey").activeSelf);
		Assert.True(shown(panel + "View1/ItemSetStep/Img"));
		Assert.True(comp<BoxCollider>(panel + "View1/CeilingPanel").enabled);
		zoom("ToiletSwitch");
		// A solved switch zoom opens with no talk.
		Assert.False(shown(talk));

		// With the key held in the bar, it no longer shows in the cubicle.
		enter(new[] { "ToiletKey" }, "iGimmickClear4_2");
		Assert.False(obj(tpRoom + "ToiletKey").activeSelf);
		clean();
	}
}
