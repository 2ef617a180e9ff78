/*
 * These tests load scenes and check the stage select grid, the stage progress kept in
 * GameinfoScript, and the hint scene reached from an open stage. They also cover the JSON loading
 * scene's log output, the room template scenes' saved room and view arrows, the UI root's height
 * on a portrait screen, and sound effects. Stage progress is set before a scene loads, because the
 * select scene builds its buttons from it when it loads.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Stage select, stage progress, hint screen, JSON load, room templates, screen scaling and sound.
public class StageSelectTest : GameTest
{
	/// <summary>
	/// The first page of stage buttons; ScrolItemGrid2 is a second grid that stays empty.
	/// </summary>
	const string grid = "UI Root (2D)/ScrolItemGrid1";

	[Fact]
	public void StageSelectOpensStagesUpToOnePastTheClearedOne()
	{
		Game.load("RoomSelectScene");
		List<GameObject> buttons = Game.children(grid);
		// With nothing cleared, there are ten buttons and only stage 1 is open.
		Assert.Equal(10, buttons.Count);
		Assert.Equal("OpenButton(Clone)", buttons[0].name);
		Assert.All(buttons.GetRange(1, 9), go => Assert.Equal("CloseButton(Clone)", go.name));
		Assert.Equal("icon_stageselect_01", sprite(grid + "/OpenButton(Clone)/RoomNum"));
		Assert.Equal(1, buttons[0].GetComponent<BtnRoomMoveController>().stageNum);
		// Index 4 is the fifth button and index 9 the tenth; both sit at z -500.
		Assert.Equal(new Vector3(180, -120, -500), buttons[4].transform.localPosition);
		Assert.Equal(new Vector3(0, -360, -500), buttons[9].transform.localPosition);
		Assert.Empty(Game.children(ui + "/ScrolItemGrid2"));

		// Clearing stage 3 opens stages 1 to 4, one past the cleared one.
		GameinfoScript.setClearStage(3);
		Game.load("RoomSelectScene");
		buttons = Game.children(grid);
		Assert.Equal(4, buttons.FindAll(go => go.name == "OpenButton(Clone)").Count);
		Assert.Equal(4, buttons[3].GetComponent<BtnRoomMoveController>().stageNum);
		Assert.Equal("icon_stageselect_04", buttons[3].transform.FindChild("RoomNum").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void ScrollingPastTheSecondPageSwapsTheArrows()
	{
		Game.load("RoomSelectScene");
		Assert.True(shown(ui + "/Right"));
		Assert.False(shown(ui + "/Left"));
		// A drag of 500 pixels to the left scrolls past the second page, and dragging back to 0
		// swaps the arrows again.
		Game.drag(ui + "/ScrolPanel", -500, 0);
		Assert.True(shown(ui + "/Left"));
		Assert.False(shown(ui + "/Right"));
		Game.drag(ui + "/ScrolPanel", 0, 0);
		Assert.True(shown(ui + "/Right"));
		Assert.False(shown(ui + "/Left"));
	}

	[Fact]
	public void StageProgressKeepsReleasedStagesOnly()
	{
		Assert.Equal(0, GameinfoScript.getClearStage());
		// Setting 11 is refused and 10 stays, and a raw pref of 15 still reads back as 10, so the
		// getter caps the value at 10.
		GameinfoScript.setClearStage(10);
		GameinfoScript.setClearStage(11);
		Assert.Equal(10, GameinfoScript.getClearStage());
		PlayerPrefs.SetInt("clearStage", 15);
		Assert.Equal(10, GameinfoScript.getClearStage());
	}

	[Fact]
	public void OpenStageButtonShowsItsHint()
	{
		GameinfoScript.setClearStage(6);
		Game.load("RoomSelectScene");
		// With six stages cleared, seven buttons are open, and the one marked #7 leads to stage 7.
		Game.tap(grid + "/OpenButton(Clone)#7");

		Assert.Equal("HintScene", Engine.strScene);
		Assert.Equal(7, GameinfoScript.challengeStageNum);
		Assert.Equal("hint_07", sprite(ui + "/HintImg"));
		Assert.StartsWith("atlHint [hint7kara12]", Game.show(ui + "/atlHint"));
	}

	[Fact]
	public void HintReturnsToTheTitlePastTheLastStage()
	{
		// Stage 11 is past the last of the ten stages, so loading the hint scene goes straight
		// back to the title.
		GameinfoScript.challengeStageNum = 11;
		Game.load("HintScene");
		Assert.Equal("TopScene", Engine.strScene);
	}

	[Fact]
	public void JsonLoadPrintsTheFourPositions()
	{
		Game.load("JsonOnLoad");
		// The scene logs one value per position, and the last four log lines hold them in order.
		Assert.Equal(new[] { "100", "200", "300", "400" }, log.GetRange(log.Count - 4, 4));
	}

	[Fact]
	public void RoomTemplatesSaveTheirRoomAndOpenTheirView()
	{
		Game.load("RoomBase");
		// RoomBase stores room 2 and opens View1, with both arrows pointing at view 2.
		Assert.Equal(2, pref("iLastRoomNo"));
		Assert.True(shown(panel + "View1"));
		Assert.Equal(2, comp<GameBtnMng>(panel + "Footer/ChgViewBtn/ChgViewBtnL").intArgument);
		Assert.Equal(2, comp<GameBtnMng>(panel + "Footer/ChgViewBtn/ChgViewBtnR").intArgument);
		Game.send(ui, "ctrlZmIn", "Any");
		Assert.True(shown(panel + "Zm"));
		Game.send(ui, "ctrlZmOut", "Any");
		Assert.False(shown(panel + "Zm"));
		// After a switch to view 2, the right arrow points back to view 1.
		Game.send(ui, "setMainView", "2");
		Assert.Equal(1, comp<GameBtnMng>(panel + "Footer/ChgViewBtn/ChgViewBtnR").intArgument);

		// DeleteAll clears every pref, so RoomTest starts fresh; it stores room 3 and opens View2
		// alone.
		PlayerPrefs.DeleteAll();
		Game.load("RoomTest");
		Assert.Equal(3, pref("iLastRoomNo"));
		Assert.True(shown(panel + "View2"));
		Assert.False(shown(panel + "View1") || shown(panel + "View3"));
		Game.send(ui, "setMainView", "3");
		Assert.Equal(1, comp<GameBtnMng>(panel + "Footer/ChgViewBtn/ChgViewBtnR").intArgument);
		clean();
	}

	[Fact]
	public void UIRootHeightFollowsTallScreensOnly()
	{
		Game.load("RoomBase");
		UIRoot root = comp<UIRoot>(ui);
		Assert.Equal(UIRoot.Scaling.FixedSize, root.scalingStyle);
		Assert.Equal(new[] { 1136, 1, int.MaxValue }, new[] { root.manualHeight, root.minimumHeight, root.maximumHeight });

		// On a 768 x 1024 screen, the fixed height changes from 1136 to 960.
		Game.screen(768, 1024);
		Assert.Equal(960, root.manualHeight);
		Assert.StartsWith("UI Root (2D) [FixedSize 960]", Game.show(ui));
	}

	[Fact]
	public void PlaySEPlaysOneSoundAndStopsTheOthers()
	{
		Game.load("RoomBase");
		AudioManager.instance.playSE("commonClick");
		// The second call stops the first sound, so only soundKey is playing.
		AudioManager.instance.playSE("key");
		Assert.True(comp<AudioSource>("AudioManager/soundKey").isPlaying);
		Assert.False(comp<AudioSource>("AudioManager/soundCommonClick").isPlaying);
		Assert.EndsWith("playing: soundKey", Game.show());

		// An unknown name stops the playing sound and starts none.
		AudioManager.instance.playSE("nothing");
		Assert.EndsWith("playing: -", Game.show());
	}
}
