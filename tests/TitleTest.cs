/*
 * These tests drive the title scene through its buttons and check which room, view and talk each
 * choice leads to. The Continue button only becomes usable once prefs from an earlier run exist.
 * Start always plays the intro in Room1, and it wipes any earlier progress. Loading the title also
 * resets one Room 3 gimmick, requests an ad, and sets up the back key and pause to quit.
 */
using UnityEngine;
using Xunit;

// The title screen: new game, continue, start over, the title's collection, its visit and the back key.
public class TitleTest : GameTest
{
	const string start = "UI Root (2D)/Start";
	const string cont = "UI Root (2D)/Continue";

	[Fact]
	public void NewGameStartsRoomOneWithTheIntro()
	{
		Game.load("TopScene");
		// With no save, Continue is greyed, has no collider, and the tap reports that nothing was
		// hit.
		Assert.Equal("btntop_cont_off", sprite(cont + "/Img"));
		Assert.False(comp<BoxCollider>(cont).enabled);
		Assert.False(Game.tap(cont));
		Assert.Equal("TopScene", Engine.strScene);

		Game.tap(start);

		Assert.Equal("Room1", Engine.strScene);
		Assert.Equal("serif_intro_01", sprite(balloon));
		Assert.True(shown(balloon));
		Assert.Equal(1, pref("iIntroEnd"));
		clean();
	}

	[Fact]
	public void ContinueLoadsTheSavedRoomAtItsView()
	{
		PlayerPrefs.SetInt("iIntroEnd", 1);
		PlayerPrefs.SetInt("iLateRoom2", 1);
		Game.load("Room2");
		// The right arrow moves to view 2 and saves it as the last view, which Continue later
		// reopens.
		Game.tap(panel + "Footer/ChgViewBtn/ChgViewBtnR");
		Assert.Equal(2, pref("iLastViewNo"));

		Game.load("TopScene");
		Assert.Equal("btntop_cont", sprite(cont + "/Img"));
		Game.tap(cont);

		Assert.Equal("Room2", Engine.strScene);
		Assert.True(shown(panel + "View2"));
		Assert.False(shown(panel + "View1"));
		clean();
	}

	[Fact]
	public void StartWithASaveErasesItAndPlaysTheIntroAgain()
	{
		Game.load("TopScene");
		Game.tap(start);
		// Nine taps run through the intro, after which iLateRoom1 is set.
		next(9);
		Assert.Equal(1, pref("iLateRoom1"));

		Game.load("TopScene");
		// A second Start erases the save, so iLateRoom1 reads 0 and the intro plays again.
		Game.tap(start);

		Assert.Equal("Room1", Engine.strScene);
		Assert.Equal(0, pref("iLateRoom1"));
		Assert.Equal("serif_intro_01", sprite(balloon));
		Assert.True(shown(balloon));
	}

	[Fact]
	public void TitleCollectionOpensTalksAndCloses()
	{
		Game.load("TopScene");
		press(panel + "CollectionBtn", "Manager", "openCollection");
		Assert.NotNull(obj(panel + "Collection(Clone)"));
		Assert.Equal("serif_costume_01", sprite(fullBody));
		Assert.True(shown(fullBody));

		next();
		Assert.False(shown(talk));

		press(panel + "Collection(Clone)/CloseBtn", panel + "Collection(Clone)", "closeCollection");
		Assert.Null(obj(panel + "Collection(Clone)"));

		// the button also closes it, and opens it again after that
		press(panel + "CollectionBtn", "Manager", "openCollection");
		// The button toggles: a second press while the collection is open closes it.
		press(panel + "CollectionBtn", "Manager", "openCollection");
		Assert.Null(obj(panel + "Collection(Clone)"));
		press(panel + "CollectionBtn", "Manager", "openCollection");
		Assert.NotNull(obj(panel + "Collection(Clone)"));
		clean();
	}

	[Fact]
	public void TitleVisitLocksTheExitQuizAgain()
	{
		// The quiz flag is set before the title loads, so the reset is seen on load.
		PlayerPrefs.SetInt("iGimmickClear3_9", 1);
		Game.load("TopScene");
		Assert.Equal(0, pref("iGimmickClear3_9"));
	}

	[Fact]
	public void BackKeyAndPauseEndTheGame()
	{
		Game.load("TopScene");
		// Loading the title logs an interstitial ad call.
		Assert.Contains(log, l => l.StartsWith("AdfurikunUtility.showIntersAd"));
		Assert.False(Engine.bQuit);
		Game.key(KeyCode.Escape);
		Assert.True(Engine.bQuit);

		// A fresh start clears the quit flag, so pause is checked on its own.
		Game.start();
		Game.load("TopScene");
		Game.pause();
		Assert.True(Engine.bQuit);
	}
}
