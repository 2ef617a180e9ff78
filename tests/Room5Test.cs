using UnityEngine;
using Xunit;

// Room 5: the first entry, the stand puzzle of 25 pieces, the swing, the tiara, reload and leaving.
public class Room5Test : GameTest
{
	const string stand = "UI Root (2D)/Panel/Zm/ZmStand/";
	const string arrowL = "UI Root (2D)/Panel/Footer/ChgViewBtn/ChgViewBtnL";
	const string arrowR = "UI Root (2D)/Panel/Footer/ChgViewBtn/ChgViewBtnR";

	static string piece(int i) { return stand + "PuzzlePiece/Piece" + i; }

	// The solved spot of piece i as the scene places it (a 5 x 5 grid 0.1 apart).
	static Vector3 spot(int i) { return new Vector3(((i - 1) % 5 - 2) * 0.1f, (2 - (i - 1) / 5) * 0.1f, 0f); }

	// Drags piece i to the screen pixel of its solved spot moved by (dx, dy) world units.
	static void dropAt(int i, float dx = 0f, float dy = 0f)
	{
		Vector3 v3 = spot(i);
		Game.drag(piece(i), (v3.x + dx) * 568f + 320f, (v3.y + dy) * 568f + 568f);
	}

	static float turn(int i) { return obj(piece(i)).transform.rotation.eulerAngles.z; }
	static bool snapped(int i) { return !comp<BoxCollider>(piece(i)).enabled; }

	// Drops piece i on its spot, then taps it round until the release snaps it.
	static void solve(int i)
	{
		dropAt(i);
		for (int k = 0; k < 4 && !snapped(i); k++) Game.tap(piece(i));
	}

	static void load(params string[] keys)
	{
		foreach (string key in keys) PlayerPrefs.SetInt(key, 1);
		Game.load("Room5");
	}

	static void openStand() { press(panel + "View1/StandBtn", ui, "ctrlZmIn", 0, "Stand"); }

	[Fact]
	public void FirstEntryPlaysTitleAndTalkWithArrowsGreyed()
	{
		Game.load("Room5");
		Assert.Equal(1, pref("iLateRoom5"));
		Assert.True(shown(panel + "TitleEffect"));
		Game.wait(1.1f);
		Assert.False(shown(panel + "TitleEffect"));
		Assert.Equal("serif_studio_38", sprite(fullBody));
		next();
		Assert.Equal("serif_studio_39", sprite(fullBody));
		next();
		Assert.False(shown(talk));
		Assert.Equal("arrow_l_off", sprite(arrowL + "/Img"));
		Assert.False(comp<BoxCollider>(arrowL).enabled);
		Assert.Equal(1, comp<GameBtnMng>(arrowR).intArgument);

		// the next entry plays neither the title nor the talk
		Game.load("Room5");
		Game.wait(1.1f);
		Assert.False(shown(panel + "TitleEffect"));
		Assert.False(shown(talk));
		Assert.Equal("arrow_l_off", sprite(arrowL + "/Img"));
		clean();
	}

	[Fact]
	public void PieceWakesShuffledTurnsAndSnapsOnlyUprightOnItsSpot()
	{
		Random.InitState(5);
		load("iLateRoom5");
		// asleep until the stand is first shown: still on the solved spots
		Assert.Equal(spot(7), obj(piece(7)).transform.position);
		openStand();
		for (int i = 1; i <= 25; i++) {
			Vector3 v3 = obj(piece(i)).transform.position;
			Assert.InRange(v3.x, -0.5f, 0.5f);
			Assert.InRange(v3.y, -0.5f, 0.5f);
			Assert.Contains(turn(i), new[] { -90f, -180f, -270f, -360f });
			Assert.False(snapped(i));
		}

		// a tap turns a quarter, upright wrapping to one quarter
		float fTurn = turn(1);
		Game.tap(piece(1));
		Assert.Equal(fTurn == -360f ? -90f : fTurn - 90f, turn(1));
		if (turn(1) == -360f) Game.tap(piece(1));

		// on its spot but turned: no snap
		dropAt(1);
		Assert.InRange(Vector3.Distance(spot(1), obj(piece(1)).transform.position), 0f, 0.001f);
		Assert.False(snapped(1));
		Assert.Equal(103, comp<UISprite>(piece(1)).depth);
		while (turn(1) != -360f) Game.tap(piece(1));
		Assert.False(snapped(1));

		// upright, 0.05 off: no snap; 0.02 off: snaps to the spot
		dropAt(1, 0.05f, 0f);
		Assert.False(snapped(1));
		dropAt(1, 0.02f, 0f);
		Assert.True(snapped(1));
		Assert.Equal(spot(1), obj(piece(1)).transform.position);
		Assert.Equal(0f, turn(1));
		Assert.Equal(102, comp<UISprite>(piece(1)).depth);
		Assert.Equal(1, comp<Room5>(ui).iCorrectPieceNum);
		// a solved piece takes no more touches
		Assert.False(Game.tap(piece(1)));
		Assert.Equal(1, comp<Room5>(ui).iCorrectPieceNum);
		clean();
	}

	[Fact]
	public void TwentyFifthPieceSwingsTheStandAndShowsTheTiara()
	{
		Random.InitState(3);
		load("iLateRoom5");
		openStand();
		for (int i = 1; i <= 24; i++) solve(i);
		Assert.Equal(0, pref("iGimmickClear5_1"));
		Assert.False(shown(stand + "ImgCorrect"));

		solve(25);
		Assert.Equal(1, pref("iGimmickClear5_1"));
		Assert.True(shown(stand + "ImgCorrect"));
		Assert.False(shown(stand + "PuzzlePiece"));
		Assert.False(shown(panel + "View1/StandBtn"));
		Assert.True(comp<TweenPosition>(stand.TrimEnd('/')).enabled);
		Assert.False(shown(panel + "View1/Tiara"));

		// the swing ends: the zoom closes, the tiara fades in, balloon 5/1, 5/2
		Game.wait(1f);
		Assert.False(shown(panel + "Zm"));
		Assert.True(shown(panel + "View1/Tiara"));
		Assert.InRange(comp<TweenAlpha>(panel + "View1/Tiara").value, 0f, 0.5f);
		Assert.Equal("serif_extra_01", sprite(balloon));
		next();
		Assert.Equal("serif_extra_02", sprite(balloon));
		Game.wait(1f);
		Assert.Equal(1f, comp<TweenAlpha>(panel + "View1/Tiara").value);
		next();
		Assert.False(shown(talk));
		Assert.False(shown(panel + "View1/StandBtn"));

		// the animation event reaches the same end of the swing
		Game.load("Room5");
		Assert.False(comp<TweenAlpha>(panel + "View1/Tiara").enabled);
		Game.send("Manager", "setRoom5StandSwingEnd");
		Assert.True(comp<TweenAlpha>(panel + "View1/Tiara").enabled);
		Assert.True(shown(panel + "View1/Tiara"));
		Assert.Equal("serif_extra_01", sprite(balloon));
		clean();
	}

	[Fact]
	public void TiaraIsTakenWithTheMemoriesTalk()
	{
		// reached through the rooms before, where the collection was explained
		load("iLateRoom5", "iGimmickClear5_1", "iDescCollectionEnd");
		press(panel + "View1/Tiara", "Manager", "ctrlZmItemIn", 0, "Tiara");
		Assert.Equal("serif_extra_03", sprite(balloon));
		next();
		Assert.Equal("serif_extra_04", sprite(balloon));
		next();
		Assert.Equal(1, pref("iTiaraGet"));
		Assert.Null(obj(panel + "View1/Tiara"));
		Assert.Equal("serif_extra_05", sprite(balloon));
		Assert.True(shown(panel + "ImgMemories"));
		next(5);
		Assert.Equal("serif_extra_10", sprite(balloon));
		Assert.True(shown(panel + "ImgMemories"));
		next();
		Assert.False(shown(panel + "ImgMemories"));
		Assert.True(shown(panel + "View1/StandBtn"));
		Assert.False(shown(talk));
		clean();
	}

	[Fact]
	public void ReloadShowsTheSolvedStandAndNoTiaraOnceTaken()
	{
		load("iLateRoom5", "iGimmickClear5_1");
		Assert.True(obj(stand + "ImgCorrect").activeSelf);
		Assert.False(obj(stand + "PuzzlePiece").activeSelf);
		Assert.True(shown(panel + "View1/Tiara"));
		Assert.False(shown(panel + "View1/StandBtn"));

		load("iTiaraGet");
		Assert.True(obj(stand + "ImgCorrect").activeSelf);
		Assert.False(shown(panel + "View1/Tiara"));
		Assert.True(shown(panel + "View1/StandBtn"));
		clean();
	}

	[Fact]
	public void LeavingMovesToRoom1OnlyWhenOpen()
	{
		// no room open yet: the move is refused
		load("iLateRoom5");
		Game.send("Manager", "setRoomMove", "1");
		Game.wait(1.5f);
		Assert.Equal("Room5", Engine.strScene);
		Assert.False(shown(panel + "NoCollision"));
		Assert.True(comp<BoxCollider>(panel + "Header/Btn/Cloth").enabled);

		PlayerPrefs.SetInt("iOpenRoomNo", 5);
		Game.load("Room5");
		Game.send("Manager", "setRoomMove", "1");
		Assert.Equal(1, pref("iLastRoomNo"));
		Assert.Equal(1, pref("iLastViewNo"));
		Game.wait(1.1f);
		Assert.Equal("Room5", Engine.strScene);
		Game.wait(0.1f);
		Assert.Equal("Room1", Engine.strScene);
		clean();
	}
}
