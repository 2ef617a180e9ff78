/*
 * Each test writes progress through the save manager pp and then reads it back, either after
 * loading RoomBase a second time so a new manager reads the stored prefs, or at once for the
 * collection clear state.
 */
using UnityEngine;
using Xunit;

// PPMng: what one manager saves, a fresh one loads back; and the collection clear state.
public class SaveDataTest : GameTest
{
	[Fact]
	public void SavedProgressIsLoadedBackByAFreshManager()
	{
		Game.load("RoomBase");
		// The arguments run gimmick number, flag, room, so (3, true, 2) sets iGimmickClear2_3.
		pp.setPPGimmickClear(3, true, 2);
		pp.setPPCollectionGet("Socks");
		pp.setPPItemSet(2, "Driver");
		pp.setPPEtcData("iCollectionEffect", 3);

		Game.load("RoomBase");

		Assert.Equal(1, pp.iGimmickClear2_3);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { pp.iSocksGet, pp.iSocksNew, pp.iCollectionNew });
		Assert.Equal("Driver", comp<ItemMng>("Manager").strArrItemSet[1]);
		Assert.Equal(3, pref("iCollectionEffect"));
		pp.setPPGimmickClear(3, false, 2);
		Assert.Equal(0, pref("iGimmickClear2_3"));
	}

	[Fact]
	public void CollectionClearStateFollowsRoomFiveAndTheItems()
	{
		Game.load("RoomBase");
		foreach (string item in new[] { "Blouse", "Globe", "Jacket", "Mic", "Ribbon", "Shoes", "Skirt", "Socks", "Tiara" }) {
			pp.setPPCollectionGet(item);
		}
		Assert.Equal(0, pp.getCollectionClearState());
		pp.setPPGimmickClear(1, true, 5);
		// Nine items alone give 0; the Room 5 first gimmick raises it to 2, the ring to 3, and
		// dropping the tiara flag brings it down to 1.
		Assert.Equal(2, pp.getCollectionClearState());
		pp.setPPCollectionGet("Ring");
		Assert.Equal(3, pp.getCollectionClearState());
		pp.iTiaraGet = 0;
		Assert.Equal(1, pp.getCollectionClearState());
	}
}
