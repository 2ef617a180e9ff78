/*
 * Plays Room3 from saved progress. Each test writes PlayerPrefs flags and one slot-1 item, loads
 * the scene, then taps, presses, sends or tilts, and checks sprites, visibility, colliders, saved
 * prefs and the log. The helpers build on each other: save writes progress, and enter adds the
 * load and waits out the title effect. zoom and push wrap press for view objects and zoom-panel
 * objects. startQuiz and answerQuiz play the exit quiz by reading the drawn question from the
 * display sprite. Where a test needs a later state part-way through, it saves a pref and calls
 * Game.load again, so saved prefs carry the step over; each test ends with clean.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Room3, the corridor: views and zooms, the hallway door, screws and skirt, trunk, step, toilet
// door, switch board, the shake and the exit quiz, each played from the room's start.
public class Room3Test : GameTest
{
	/// <summary>
	/// Prefix of the zoom panel; every path handed to push is relative to it.
	/// </summary>
	const string zm = panel + "Zm/";
	const string arrowL = panel + "Footer/ChgViewBtn/ChgViewBtnL";
	const string arrowR = panel + "Footer/ChgViewBtn/ChgViewBtnR";
	const string quiz = panel + "Zm/ZmQuizPanel/";
	// the right answer of each quiz question, by question number
	static readonly int[] arrAnswer = { 0, 6, 4, 3, 5, 5, 3, 6, 5, 2, 8, 4, 2, 7, 1, 4 };

	// Saved progress: Room3 opened from Room2, the item in slot 1, the flags set.
	static void save(string strItem, params string[] flags)
	{
		PlayerPrefs.SetInt("iOpenRoomNo", 3);
		PlayerPrefs.SetString("strItemSet1", strItem);
		// Each listed flag is saved as 1, the value the tests read back as set.
		foreach (string flag in flags) PlayerPrefs.SetInt(flag, 1);
	}

	// Room3 on that progress, its title effect over.
	static void enter(string strItem = "", params string[] flags)
	{
		save(strItem, flags);
		Game.load("Room3");
		// 1.1 seconds matches the wait after which the first-entry test sees the title effect
		// hidden and the right arrow's collider enabled again.
		Game.wait(1.1f);
	}

	/// <summary>
	/// Presses a view object with ctrlZmIn and the zoom's name; the name picks the Zm child that
	/// opens, as ViewsWrapAndEveryZoomOpensAndCloses checks for five of them.
	/// </summary>
	static void zoom(string path, string strZm) { press(panel + path, ui, "ctrlZmIn", 0, strZm); }

	static void push(string path, string function, int iArg, string strArg = "", int iTimes = 1)
	{
		// Each press is one separate step of a dial or button, so pushing dial 3 seven times means
		// seven presses; an iTimes of 0 or less presses nothing.
		for (int i = 0; i < iTimes; i++) press(zm + path, ui, function, iArg, strArg);
	}

	/// <summary>
	/// The tilts follow one another with no wait between;
	/// ShakeNeedsTheZoomTheFlagAndFiveFastStrongTilts shows that tilts spaced 0.3 seconds apart do
	/// not count.
	/// </summary>
	static void shake(params float[] arrX) { foreach (float x in arrX) Game.tilt(x); }

	/// <summary>
	/// Strips the sprite prefix and parses what is left, so a display ending in 7 gives question 7,
	/// and arrAnswer[7] = 6 is then sent. A display without that prefix, such as the solved or
	/// failed one, makes int.Parse throw, so this is only called while a question shows.
	/// </summary>
	static int question() { return int.Parse(sprite(quiz + "ImgDisplay").Replace("tuuro_b_zoom_doortext", "")); }

	// The exit door zoom with the quiz started and its three balloons read.
	static void startQuiz()
	{
		zoom("View2/DoorExit", "DoorExit");
		// The panel offers the quiz only when iGimmickClear5_1 is saved; without it the panel
		// plays a full-body talk instead, as the quiz-failure test shows.
		press(zm + "ZmDoorExit/Door/Panel", ui, "chkZmExitPanel");
		press(quiz + "PanelBtn", ui, "setQuizStart");
		Assert.Equal("serif_tuuro_25", sprite(balloon));
		// Skips the second balloon; the third closes with one more next, after which the first
		// question is on the display.
		next(2);
		Assert.Equal("serif_tuuro_27", sprite(balloon));
		next();
	}

	// The five questions drawn, each answered right; gives the questions asked.
	static HashSet<int> answerQuiz()
	{
		HashSet<int> asked = new HashSet<int>();
		// Five rounds, one answer press each; a question drawn twice would leave the set below
		// five, which the exit test rules out by asserting Count is 5.
		for (int i = 0; i < 5; i++) {
			int q = question();
			asked.Add(q);
			press(quiz + "AnswerBtn", ui, "chkQuizAnswer", arrAnswer[q]);
		}
		return asked;
	}

	[Fact]
	public void FirstEntryShowsTheTitleEffectOnce()
	{
		Game.load("Room3");
		// The corridor opens on View2 with the other two views hidden.
		Assert.True(shown(panel + "View2") && !shown(panel + "View1") && !shown(panel + "View3"));
		Assert.True(shown(panel + "TitleEffect"));
		// While the title effect plays, the right arrow takes no taps.
		Assert.False(comp<BoxCollider>(arrowR).enabled);
		// The first load saves iLateRoom3, and the reload at the end shows no effect once it is
		// saved.
		Assert.Equal(1, pref("iLateRoom3"));
		Game.wait(1.1f);
		Assert.False(shown(panel + "TitleEffect"));
		Assert.True(comp<BoxCollider>(arrowR).enabled);
		Assert.Equal("arrow_r", sprite(arrowR + "/Img"));
		Game.load("Room3");
		Assert.False(shown(panel + "TitleEffect"));
		clean();
	}

	[Fact]
	public void ViewsWrapAndEveryZoomOpensAndCloses()
	{
		enter();
		// One tap right reaches View3, whose right arrow carries argument 1; the next tap goes on
		// to View1, so the views wrap View2, View3, View1.
		Game.tap(arrowR);
		Assert.Equal(1, comp<GameBtnMng>(arrowR).intArgument);
		Game.tap(arrowR);
		Assert.True(shown(panel + "View1") && !shown(panel + "View3"));
		zoom("View1/DoorToilet", "DoorToilet");
		Assert.True(shown(zm + "ZmDoorToilet"));
		Assert.Equal("serif_tuuro_14", sprite(balloon));
		next(2);
		Assert.False(shown(talk));
		// Inside a View1 zoom the left arrow shows the close sprite and closes the zoom.
		Assert.Equal("arrow_x", sprite(arrowL + "/Img"));
		Game.tap(arrowL);
		Assert.False(shown(panel + "Zm"));
		// Opening the same zoom a second time plays no talk.
		zoom("View1/DoorToilet", "DoorToilet");
		Assert.False(shown(talk));
		// Left closes the zoom, then right moves from View1 to View2.
		Game.tap(arrowL);
		Game.tap(arrowR);
		zoom("View2/Trunk", "Trunk");
		Assert.True(shown(zm + "ZmTrunk"));
		Assert.Equal("serif_tuuro_04", sprite(balloon));
		next(2);
		Assert.Equal("serif_tuuro_06", sprite(balloon));
		next();
		// In View2 zooms it is the right arrow that closes.
		Game.tap(arrowR);
		foreach (string strZm in new[] { "SwitchBoard", "DoorExit" }) {
			zoom("View2/" + strZm, strZm);
			Assert.True(shown(zm + "Zm" + strZm));
			Game.tap(arrowR);
			Assert.False(shown(panel + "Zm"));
		}
		// Right moves from View2 to View3, whose door-paper zoom closes with the left arrow.
		Game.tap(arrowR);
		zoom("View3/Door/DoorPaper", "DoorPaper");
		Assert.True(shown(zm + "ZmDoorPaper"));
		Game.tap(arrowL);
		Assert.True(shown(panel + "View3") && !shown(panel + "Zm"));
		clean();
	}

	[Fact]
	public void HallwayDoorOpensThenLeadsBackToRoom2()
	{
		enter();
		Game.tap(arrowR);
		// The first knob tap opens the door and saves iGimmickClear3_4, the flag the toilet-door
		// code needs.
		Game.tap(panel + "View3/Door/DoorKnob");
		Assert.Equal("tuuro_d_door2", sprite(panel + "View3/Door/Img"));
		Assert.Equal(1, pref("iGimmickClear3_4"));
		// The second tap leaves for Room2 between 1.1 and 1.3 seconds later and saves 2 as the
		// last room.
		Game.tap(panel + "View3/Door/DoorKnob");
		Game.wait(1.1f);
		Assert.DoesNotContain("scene Room2", log);
		Game.wait(0.2f);
		Assert.Contains("scene Room2", log);
		Assert.Equal(2, pref("iLastRoomNo"));
		clean();
	}

	[Fact]
	public void ScrewsComeOffWithTheDriverOnly()
	{
		enter("Driver");
		Game.tap(arrowR);
		zoom("View3/Door/DoorPaper", "DoorPaper");
		// The driver is in slot 1 but not chosen, so the screw stays shown.
		push("ZmDoorPaper/Screw1", "outRoom3Screw", 1);
		Assert.True(shown(zm + "ZmDoorPaper/Screw1"));
		push("ZmDoorPaper/Paper", "outRoom3DoorPaper", 0);
		Assert.Equal("tuuro_d_zoom_door8", sprite(zm + "ZmDoorPaper/Paper"));
		Assert.Equal("serif_tuuro_09", sprite(balloon));
		next(2);
		Assert.Equal("serif_tuuro_11", sprite(balloon));
		next();
		// After its talk the paper takes no more taps: Game.tap returns false.
		Assert.False(Game.tap(zm + "ZmDoorPaper/Paper"));
		// Choosing the driver icon is what lets the screws come out.
		Game.tap(panel + "ItemIcon/IconDriver(Clone)");
		// The clear flag stays 0 until all four screws are out; the fourth saves it, uses up the
		// driver and empties slot 1.
		for (int i = 1; i <= 4; i++) {
			Assert.Equal(0, pref("iGimmickClear3_3"));
			push("ZmDoorPaper/Screw" + i, "outRoom3Screw", i);
			Assert.False(shown(zm + "ZmDoorPaper/Screw" + i));
		}
		Assert.Equal(1, pref("iGimmickClear3_3"));
		Assert.Null(obj(panel + "ItemIcon/IconDriver(Clone)"));
		Assert.Equal("", PlayerPrefs.GetString("strItemSet1"));
		clean();
	}

	[Fact]
	public void PlateGivesTheSkirtOnceTheScrewsAreOut()
	{
		enter();
		Game.tap(arrowR);
		zoom("View3/Door/DoorPaper", "DoorPaper");
		// Before the screws are out the plate takes no tap.
		Assert.False(Game.tap(zm + "ZmDoorPaper/Plate", ui, "outRoom3DoorPlate"));
		// The screws' clear flag is saved and the room reloaded, so the plate starts out unlocked.
		PlayerPrefs.SetInt("iGimmickClear3_3", 1);
		Game.load("Room3");
		zoom("View3/Door/DoorPaper", "DoorPaper");
		push("ZmDoorPaper/Plate", "outRoom3DoorPlate", 0);
		Assert.False(shown(zm + "ZmDoorPaper/Plate"));
		Assert.Equal("serif_tuuro_12", sprite(balloon));
		next();
		Assert.Equal("serif_tuuro_13", sprite(balloon));
		next();
		Assert.Equal(1, pref("iSkirtGet"));
		Assert.Null(obj(zm + "ZmDoorPaper/Skirt"));
		clean();
	}

	[Fact]
	public void TrunkOpensOnItsCodeWhileTheMagazineIsHeld()
	{
		enter("Magazine");
		zoom("View2/Trunk", "Trunk");
		next(3);
		// Dials 1, 2 and 3 get 2, 4 and 7 presses, and nothing opens before the last one. The same
		// presses without the magazine in the bar leave the trunk shut, as the wrong-code test
		// shows. Here the magazine is used up although its icon was never chosen.
		push("ZmTrunk/Btn", "inputTrunkPw", 1, "", 2);
		push("ZmTrunk/Btn", "inputTrunkPw", 2, "", 4);
		Assert.False(shown(zm + "ZmTrunk/Jacket"));
		push("ZmTrunk/Btn", "inputTrunkPw", 3, "", 7);
		Assert.Equal("tuuro_a_trunknumber8", sprite(zm + "ZmTrunk/Display/ImgDisplay3"));
		Assert.Equal("tuuro_a_trunk2", sprite(panel + "View2/Trunk/Img"));
		Assert.Equal(1, pref("iGimmickClear3_1"));
		Assert.True(shown(zm + "ZmTrunk/Jacket"));
		Assert.Null(obj(panel + "ItemIcon/IconMagazine(Clone)"));
		Assert.Equal("", PlayerPrefs.GetString("strItemSet1"));
		clean();
	}

	[Fact]
	public void JacketGoesToTheCollection()
	{
		// With iGimmickClear3_1 saved the trunk loads already open and the jacket shows at once.
		enter("", "iGimmickClear3_1");
		zoom("View2/Trunk", "Trunk");
		Assert.True(shown(zm + "ZmTrunk/Jacket"));
		// The jacket ends up in the collection flag iJacketGet, not in the bar.
		press(zm + "ZmTrunk/Jacket", "Manager", "ctrlZmItemIn", 0, "Jacket");
		Assert.Equal("serif_tuuro_07", sprite(balloon));
		next();
		Assert.Equal("serif_tuuro_08", sprite(balloon));
		next();
		Assert.Equal(1, pref("iJacketGet"));
		Assert.Null(obj(zm + "ZmTrunk/Jacket"));
		clean();
	}

	[Fact]
	public void StepGoesToTheItemBar()
	{
		enter();
		// The step is taken straight from the view with no zoom open; it goes to slot 1 and saves
		// iGimmickClear3_2.
		press(panel + "View2/Step", "Manager", "ctrlZmItemIn", 0, "Step");
		Assert.Equal("serif_tuuro_01", sprite(balloon));
		next(2);
		Assert.Equal("serif_tuuro_03", sprite(balloon));
		next();
		Assert.NotNull(obj(panel + "ItemIcon/IconStep(Clone)"));
		Assert.Equal("Step", PlayerPrefs.GetString("strItemSet1"));
		Assert.Equal(1, pref("iGimmickClear3_2"));
		Assert.Null(obj(panel + "View2/Step"));
		clean();
	}

	[Fact]
	public void ToiletDoorCodeLeadsToRoom4()
	{
		// iGimmickClear3_4 must be saved: the wrong-code test makes the same dial moves without it
		// and no pull button appears.
		enter("", "iGimmickClear3_4");
		Game.tap(arrowL);
		zoom("View1/DoorToilet", "DoorToilet");
		next(2);
		push("ZmDoorToilet/Btn", "inputTDPw", 1, "Up", 3);
		push("ZmDoorToilet/Btn", "inputTDPw", 2, "Up");
		Assert.Equal("tuuro_c_zoom_door3", sprite(zm + "ZmDoorToilet/ImgLock"));
		Assert.True(shown(zm + "ZmDoorToilet/PullBtn"));
		push("ZmDoorToilet/PullBtn", "openDoorToilet", 0);
		Assert.Equal(1, pref("iGimmickClear3_5"));
		Game.tap(arrowL);
		Assert.True(shown(panel + "View1/DoorToilet/Open") && !shown(panel + "View1/DoorToilet/Knob"));
		Game.tap(panel + "View1/DoorToilet/Open");
		// One second after the open door is tapped the scene is Room4, saved as both the opened
		// and the last room.
		Game.wait(1f);
		Assert.Contains("scene Room4", log);
		Assert.Equal(4, pref("iOpenRoomNo"));
		Assert.Equal(4, pref("iLastRoomNo"));
		clean();
	}

	[Fact]
	public void SwitchCoverCodeShowsTheSwitches()
	{
		enter();
		zoom("View2/SwitchBoard", "SwitchBoard");
		// Dial 1 up, dial 2 down, dial 4 up twice, with dial 3 left alone; pushing dial 1 up twice
		// instead leaves the cover shut.
		push("ZmSwitchBoard/Cover/Btn", "inputSwitchCoverPw", 1, "Up");
		push("ZmSwitchBoard/Cover/Btn", "inputSwitchCoverPw", 2, "Down");
		push("ZmSwitchBoard/Cover/Btn", "inputSwitchCoverPw", 4, "Up", 2);
		Assert.Equal(1, pref("iGimmickClear3_6"));
		Assert.True(shown(zm + "ZmSwitchBoard/Cover/BtnOpen") && !shown(zm + "ZmSwitchBoard/Cover/Btn"));
		push("ZmSwitchBoard/Cover/BtnOpen", "openSBCover", 0);
		Assert.True(shown(zm + "ZmSwitchBoard/Switch") && !shown(zm + "ZmSwitchBoard/Cover"));
		// The talk starts 0.5 seconds after the cover opens, not at once.
		Assert.False(shown(talk));
		Game.wait(0.5f);
		Assert.Equal("serif_tuuro_16", sprite(balloon));
		next(2);
		Assert.False(shown(talk));
		clean();
	}

	[Fact]
	public void SwitchPatternStartsTheShake()
	{
		enter("", "iGimmickClear3_6");
		zoom("View2/SwitchBoard", "SwitchBoard");
		push("ZmSwitchBoard/Cover/BtnOpen", "openSBCover", 0);
		Game.wait(0.5f);
		next(2);
		// Six of the seven switches leave the puzzle unsolved and the background tween off; switch
		// 12 completes it.
		foreach (int i in new[] { 1, 3, 5, 7, 8, 10 }) push("ZmSwitchBoard/Switch/Btn", "inputSBSwitchPw", i);
		Assert.Equal(0, pref("iGimmickClear3_7"));
		Assert.False(comp<TweenColor>(panel + "View2/ImgBg").enabled);
		push("ZmSwitchBoard/Switch/Btn", "inputSBSwitchPw", 12);
		Assert.Equal(1, pref("iGimmickClear3_7"));
		Assert.Equal("tuuro_a_zoom_switchboard4", sprite(zm + "ZmSwitchBoard/Switch/ImgLock"));
		Assert.True(shown(panel + "View2/ImgShake"));
		Assert.True(obj(zm + "ZmDoorExit/ImgShake").activeSelf);
		Assert.True(comp<TweenColor>(panel + "View2/ImgBg").enabled);
		Assert.True(comp<TweenColor>(zm + "ZmDoorExit/Door/Paper").enabled);
		Assert.False(shown(talk));
		Game.wait(0.5f);
		Assert.Equal("serif_tuuro_18", sprite(balloon));
		clean();
	}

	[Fact]
	public void SunglassesMarkTheShakeImages()
	{
		enter("Sunglasses", "iGimmickClear3_7");
		// Choosing the sunglasses while the shake runs swaps both shake images and saves
		// iGimmickClear3_100, the flag the shake needs.
		Game.tap(panel + "ItemIcon/IconSunglasses(Clone)");
		Assert.Equal("tuuro_a_shake2", sprite(panel + "View2/ImgShake"));
		Assert.Equal("tuuro_b_shake2", sprite(zm + "ZmDoorExit/ImgShake"));
		Assert.Equal(1, pref("iGimmickClear3_100"));
		clean();
	}

	[Fact]
	public void ShakingInTheExitZoomClearsTheColours()
	{
		save("Sunglasses", "iGimmickClear3_7");
		Game.load("Room3");
		Game.wait(1.1f);
		Game.tap(panel + "ItemIcon/IconSunglasses(Clone)");
		zoom("View2/DoorExit", "DoorExit");
		// Five alternating 0.5 tilts inside the exit zoom complete the shake; the paper tween in
		// the view is checked one frame later.
		shake(0.5f, -0.5f, 0.5f, -0.5f, 0.5f);
		Assert.Contains("sound soundCorrect", log);
		Game.frames(1);
		Assert.False(comp<TweenColor>(panel + "View2/DoorExit/ImgPaper").enabled);
		Assert.Equal("tuuro_a_paper2", sprite(panel + "View2/DoorExit/ImgPaper"));
		Assert.True(shown(zm + "ZmDoorExit/Mic") && !shown(zm + "ZmDoorExit/ImgShake"));
		Assert.Null(obj(panel + "ItemIcon/IconSunglasses(Clone)"));
		Assert.Equal(1, pref("iGimmickClear3_8"));
		clean();
	}

	[Fact]
	public void MicGoesToTheCollectionAndTheBar()
	{
		enter("", "iGimmickClear3_7", "iGimmickClear3_8");
		zoom("View2/DoorExit", "DoorExit");
		press(zm + "ZmDoorExit/Mic", "Manager", "ctrlZmItemIn", 0, "Mic");
		Assert.Equal("serif_tuuro_20", sprite(balloon));
		next();
		Assert.Equal("serif_tuuro_21", sprite(balloon));
		next();
		Assert.Equal(1, pref("iMicGet"));
		Assert.NotNull(obj(panel + "ItemIcon/IconMic(Clone)"));
		Assert.Null(obj(zm + "ZmDoorExit/Mic"));
		Assert.Null(obj(panel + "View2/DoorExit/ImgMic"));
		clean();
	}

	[Fact]
	public void ExitQuizOpensTheDoorOnFiveRightAnswers()
	{
		enter("", "iGimmickClear3_7", "iGimmickClear3_8", "iGimmickClear5_1");
		startQuiz();
		// Five distinct questions answered right open the exit door.
		Assert.Equal(5, answerQuiz().Count);
		Assert.Equal(1, pref("iGimmickClear3_9"));
		Assert.Contains("sound soundCorrect", log);
		Assert.Equal("tuuro_b_zoom_door3", sprite(quiz + "ImgDisplay"));
		Assert.Equal("tuuro_a_door2", sprite(panel + "View2/DoorExit/Img"));
		clean();
	}

	// The zoomed door takes taps once the quiz is solved, and again after a reload.
	[Fact]
	public void EndingChoiceGoesToEndingPreOnYesOnly()
	{
		enter("", "iGimmickClear3_7", "iGimmickClear3_8", "iGimmickClear5_1");
		zoom("View2/DoorExit", "DoorExit");
		// Before the quiz is solved the door refuses taps and starts no talk.
		Assert.False(Game.tap(zm + "ZmDoorExit/Door", ui, "chkExitDoor"));
		Assert.False(shown(talk));
		// Right closes the zoom so that startQuiz can open it again.
		Game.tap(arrowR);
		startQuiz();
		answerQuiz();
		// the X of the quiz panel leads back to the door
		Game.tap(arrowL);
		press(zm + "ZmDoorExit/Door", ui, "chkExitDoor");
		Assert.Equal("serif_tuuro_28", sprite(fullBody));
		next();
		Assert.Equal("serif_tuuro_29", sprite(fullBody));
		next();
		Assert.True(shown(zm + "ZmEndingChk") && !shown(talk));
		// No closes the zoom without leaving the room. After the reload the saved iGimmickClear3_9
		// keeps the door taking taps, and Yes loads EndingPre.
		press(zm + "ZmEndingChk", ui, "chkEndingFinal", 0, "No");
		Assert.False(shown(panel + "Zm"));
		Game.load("Room3");
		zoom("View2/DoorExit", "DoorExit");
		press(zm + "ZmDoorExit/Door", ui, "chkExitDoor");
		next(2);
		press(zm + "ZmEndingChk", ui, "chkEndingFinal", 0, "Yes");
		Assert.Contains("scene EndingPre", log);
		clean();
	}

	// Wrong codes, a missing item or flag: the dials turn, nothing opens.
	[Fact]
	public void LocksStayShutOnWrongCodesOrWithoutTheirPrerequisite()
	{
		enter();
		zoom("View2/Trunk", "Trunk");
		next(3);
		push("ZmTrunk/Btn", "inputTrunkPw", 1, "", 2);
		push("ZmTrunk/Btn", "inputTrunkPw", 2, "", 4);
		push("ZmTrunk/Btn", "inputTrunkPw", 3, "", 7);
		Assert.Equal("tuuro_a_trunknumber8", sprite(zm + "ZmTrunk/Display/ImgDisplay3"));
		Assert.Equal(0, pref("iGimmickClear3_1"));
		Assert.False(shown(zm + "ZmTrunk/Jacket"));
		// Right closes the trunk zoom; after the switchboard check, right closes again and left
		// moves to View1.
		Game.tap(arrowR);
		zoom("View2/SwitchBoard", "SwitchBoard");
		push("ZmSwitchBoard/Cover/Btn", "inputSwitchCoverPw", 1, "Up", 2);
		Assert.Equal("tuuro_a_boardnumber2", sprite(zm + "ZmSwitchBoard/Cover/Display/ImgDisplay1"));
		Assert.Equal(0, pref("iGimmickClear3_6"));
		Assert.False(shown(zm + "ZmSwitchBoard/Cover/BtnOpen"));
		Game.tap(arrowR);
		Game.tap(arrowL);
		zoom("View1/DoorToilet", "DoorToilet");
		next(2);
		push("ZmDoorToilet/Btn", "inputTDPw", 1, "Up", 3);
		push("ZmDoorToilet/Btn", "inputTDPw", 2, "Up");
		Assert.Equal("tuuro_c_doornumber1", sprite(zm + "ZmDoorToilet/Display/ImgDisplay2"));
		Assert.False(shown(zm + "ZmDoorToilet/PullBtn"));

		// The hallway door and the cover are now saved as solved, so the toilet lock is live and
		// the switchboard zoom opens on BtnOpen.
		save("", "iGimmickClear3_4", "iGimmickClear3_6");
		Game.load("Room3");
		zoom("View1/DoorToilet", "DoorToilet");
		next(2);
		// Dial 1 down seven times, dial 3 up, dial 2 up is not the code, so no pull button appears
		// and no flag is saved.
		push("ZmDoorToilet/Btn", "inputTDPw", 1, "Down", 7);
		push("ZmDoorToilet/Btn", "inputTDPw", 3, "Up");
		push("ZmDoorToilet/Btn", "inputTDPw", 2, "Up");
		Assert.Equal("tuuro_c_doornumber3", sprite(zm + "ZmDoorToilet/Display/ImgDisplay1"));
		Assert.False(shown(zm + "ZmDoorToilet/PullBtn"));
		Assert.Equal(0, pref("iGimmickClear3_5"));
		Game.tap(arrowL);
		Game.tap(arrowR);
		zoom("View2/SwitchBoard", "SwitchBoard");
		push("ZmSwitchBoard/Cover/BtnOpen", "openSBCover", 0);
		Game.wait(0.5f);
		next(2);
		// Switch 2 goes first, so the seven right switches pressed after it no longer complete the
		// pattern.
		push("ZmSwitchBoard/Switch/Btn", "inputSBSwitchPw", 2);
		Assert.Equal("tuuro_a_zoom_switchboard6", sprite(zm + "ZmSwitchBoard/Switch/Display/ImgDisplay2"));
		foreach (int i in new[] { 1, 3, 5, 7, 8, 10, 12 }) push("ZmSwitchBoard/Switch/Btn", "inputSBSwitchPw", i);
		Assert.Equal(0, pref("iGimmickClear3_7"));
		Assert.False(shown(panel + "View2/ImgShake"));
		clean();
	}

	// The shake counts only in the exit zoom, with the sunglasses' flag, fast and strong tilts.
	[Fact]
	public void ShakeNeedsTheZoomTheFlagAndFiveFastStrongTilts()
	{
		enter("", "iGimmickClear3_7");
		zoom("View2/DoorExit", "DoorExit");
		// Strong, quick tilts in the zoom do nothing without iGimmickClear3_100.
		shake(0.5f, -0.5f, 0.5f, -0.5f, 0.5f, -0.5f);
		Assert.Equal(0, pref("iGimmickClear3_8"));
		PlayerPrefs.SetInt("iGimmickClear3_100", 1);
		Game.load("Room3");
		// After the reload these tilts happen in the view, outside the zoom.
		shake(0.5f, -0.5f, 0.5f, -0.5f, 0.5f, 0f);
		zoom("View2/DoorExit", "DoorExit");
		// Tilts of 0.4 are too weak; the passing shake uses 0.5.
		shake(0.4f, -0.4f, 0.4f, -0.4f, 0.4f, -0.4f);
		Assert.Equal(0, pref("iGimmickClear3_8"));
		// Eight 0.5 tilts spaced 0.3 seconds apart are too slow to count.
		for (int i = 0; i < 8; i++) {
			Game.tilt(i % 2 == 0 ? 0.5f : -0.5f);
			Game.wait(0.3f);
		}
		Assert.Equal(0, pref("iGimmickClear3_8"));
		Assert.DoesNotContain("sound soundCorrect", log);
		clean();
	}

	// Before Room5 the panel only talks; one wrong answer fails the run and shows the right count.
	[Fact]
	public void ExitQuizStaysShutBeforeRoom5AndFailsOnOneWrongAnswer()
	{
		enter("", "iGimmickClear3_7", "iGimmickClear3_8");
		zoom("View2/DoorExit", "DoorExit");
		press(zm + "ZmDoorExit/Door/Panel", ui, "chkZmExitPanel");
		// Without iGimmickClear5_1 the panel only talks; after three lines the exit zoom stays
		// open with no quiz.
		Assert.Equal("serif_tuuro_22", sprite(fullBody));
		Assert.False(shown(quiz.TrimEnd('/')));
		next(3);
		Assert.False(shown(talk));
		Assert.True(shown(zm + "ZmDoorExit"));
		PlayerPrefs.SetInt("iGimmickClear5_1", 1);
		Game.load("Room3");
		startQuiz();
		for (int i = 0; i < 5; i++) {
			int iAnswer = arrAnswer[question()];
			// The third answer is replaced by x % 8 + 1, which differs from every value in
			// arrAnswer: 8 becomes 1, 4 becomes 5 and 0 becomes 1. That leaves four right answers,
			// the count the expected ImgCorrectNum sprite carries.
			press(quiz + "AnswerBtn", ui, "chkQuizAnswer", i == 2 ? iAnswer % 8 + 1 : iAnswer);
		}
		Assert.Contains("sound soundIncorrect", log);
		Assert.Equal("tuuro_b_zoom_door4", sprite(quiz + "ImgDisplay"));
		Assert.True(shown(quiz + "ErrorNotice"));
		Assert.Equal("tuuro_b_zoom_number4", sprite(quiz + "ErrorNotice/ImgCorrectNum"));
		Assert.Equal(0, pref("iGimmickClear3_9"));
		Assert.False(shown(talk));
		// The failure talk waits one second before it starts.
		Game.wait(1f);
		Assert.Equal("serif_tuuro_31", sprite(fullBody));
		next(3);
		Assert.True(shown(zm + "ZmDoorExit") && !shown(quiz.TrimEnd('/')) && !shown(talk));
		// Pressing the panel again shows the start button with the error notice gone, so a new run
		// can begin.
		press(zm + "ZmDoorExit/Door/Panel", ui, "chkZmExitPanel");
		Assert.True(shown(quiz + "PanelBtn") && !shown(quiz + "ErrorNotice"));
		clean();
	}
}
