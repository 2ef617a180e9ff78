/*
 * Save data kept both in PlayerPrefs and in this component's public int fields, each stored under
 * a key equal to its field name. Awake fills every such field from its key by reflection and
 * copies the item slots into ItemMng. Every int setter goes through setPPInt, so the field and the
 * stored key change together. getCollectionClearState reads only the fields, so it reflects the
 * last load plus any writes made since.
 */
using UnityEngine;
using System.Reflection;

// 「PPMng」クラス
// セーブデータ(PlayerPrefs)を管理します。
// 「Manager」オブジェクトに、GameMngより先に起動するようにアタッチしてください。
// 各値はフィールド名と同じキーで保存します。
public class PPMng : MonoBehaviour {

	// 前回のルームとビュー、開放済みのルーム
	[HideInInspector] public int iLastViewNo;
	[HideInInspector] public int iLastRoomNo;
	[HideInInspector] public int iOpenRoomNo;

	// コレクション新着、説明、導入、各ルームの初入室演出
	[HideInInspector] public int iCollectionNew;
	[HideInInspector] public int iDescCollectionEnd;
	[HideInInspector] public int iIntroEnd;
	[HideInInspector] public int iLateRoom1;
	[HideInInspector] public int iLateRoom2;
	[HideInInspector] public int iLateRoom3;
	[HideInInspector] public int iLateRoom4;
	[HideInInspector] public int iLateRoom5;

	// アイテムの個別状態
	[HideInInspector] public int iLunchBoxState;
	[HideInInspector] public int iRimoconState;

	// コレクション獲得、新着
	[HideInInspector] public int iBlouseGet;
	[HideInInspector] public int iBlouseNew;
	[HideInInspector] public int iGlobeGet;
	[HideInInspector] public int iGlobeNew;
	[HideInInspector] public int iJacketGet;
	[HideInInspector] public int iJacketNew;
	[HideInInspector] public int iMicGet;
	[HideInInspector] public int iMicNew;
	[HideInInspector] public int iRibbonGet;
	[HideInInspector] public int iRibbonNew;
	[HideInInspector] public int iRingGet;
	[HideInInspector] public int iRingNew;
	[HideInInspector] public int iShoesGet;
	[HideInInspector] public int iShoesNew;
	[HideInInspector] public int iSkirtGet;
	[HideInInspector] public int iSkirtNew;
	[HideInInspector] public int iSocksGet;
	[HideInInspector] public int iSocksNew;
	[HideInInspector] public int iTiaraGet;
	[HideInInspector] public int iTiaraNew;

	// ギミッククリア iGimmickClear{ルーム}_{ギミック}
	[HideInInspector] public int iGimmickClear1_1;
	[HideInInspector] public int iGimmickClear1_2;
	[HideInInspector] public int iGimmickClear1_3;
	[HideInInspector] public int iGimmickClear1_4;
	[HideInInspector] public int iGimmickClear1_5;
	[HideInInspector] public int iGimmickClear1_100;
	[HideInInspector] public int iGimmickClear2_1;
	[HideInInspector] public int iGimmickClear2_2;
	[HideInInspector] public int iGimmickClear2_3;
	[HideInInspector] public int iGimmickClear2_4;
	[HideInInspector] public int iGimmickClear2_100;
	[HideInInspector] public int iGimmickClear3_1;
	[HideInInspector] public int iGimmickClear3_2;
	[HideInInspector] public int iGimmickClear3_3;
	[HideInInspector] public int iGimmickClear3_4;
	[HideInInspector] public int iGimmickClear3_5;
	[HideInInspector] public int iGimmickClear3_6;
	[HideInInspector] public int iGimmickClear3_7;
	[HideInInspector] public int iGimmickClear3_8;
	[HideInInspector] public int iGimmickClear3_9;
	[HideInInspector] public int iGimmickClear3_100;
	[HideInInspector] public int iGimmickClear4_1;
	[HideInInspector] public int iGimmickClear4_2;
	[HideInInspector] public int iGimmickClear4_3;
	[HideInInspector] public int iGimmickClear4_4;
	[HideInInspector] public int iGimmickClear4_5;
	[HideInInspector] public int iGimmickClear5_1;

	// 所持アイテムの保存キー(スロット番号を付ける)
	private string strItemSetKey = "strItemSet";

	/// <summary>
	/// Needs an ItemMng on the same GameObject when it runs; the item-slot loop dereferences it
	/// without a check.
	/// </summary>
	void Awake () {
		// int のフィールドを全て同名のキーから読み込む
		foreach (FieldInfo fiValue in GetType().GetFields()) {
			// GetFields() returns only public fields, so the private key prefix is skipped and
			// only the int fields are loaded.
			if (fiValue.FieldType == typeof(int)) {
				fiValue.SetValue(this, PlayerPrefs.GetInt(fiValue.Name));
			}
		}

		// 所持アイテムはItemMngへ戻す(ItemMng.Startでアイコンを並べ直す)
		ItemMng gcItemMng = GetComponent<ItemMng>();
		for (int i = 0; i < gcItemMng.strArrItemSet.Length; i++) {
			// Slots are stored one-based while the array is zero-based: index 0 reads key
			// "strItemSet1", index 1 reads "strItemSet2".
			gcItemMng.strArrItemSet[i] = PlayerPrefs.GetString(strItemSetKey + (i + 1));
		}
	}

	// 値をフィールドにセットして同名のキーで保存する(フィールドが無いキーは保存のみ)
	private void setPPInt(string strKey, int iValue) {
		// The key must match a public field name exactly. A key with no matching field is written
		// to PlayerPrefs but Awake will never load it.
		FieldInfo fiValue = GetType().GetField(strKey);
		if (fiValue != null) {
			fiValue.SetValue(this, iValue);
		}
		PlayerPrefs.SetInt(strKey, iValue);
	}

	// 前回のルームとビューを保存
	public void setLastViewData() {
		// Writes the current field values directly, so callers set iLastRoomNo and iLastViewNo
		// before calling this.
		PlayerPrefs.SetInt("iLastRoomNo", iLastRoomNo);
		PlayerPrefs.SetInt("iLastViewNo", iLastViewNo);
	}

	// 開放済みのルームを保存
	public void setOpenRoomNo(int iRoomNo) {
		setPPInt("iOpenRoomNo", iRoomNo);
	}

	// ギミッククリア状態を保存
	// 引数１：ギミック番号、引数２：クリアしたか、引数３：ルーム番号
	public void setPPGimmickClear(int iGimmickNo, bool bClear, int iRoomNo) {
		// Example: (3, true, 2) writes "iGimmickClear2_3" = 1. A room and gimmick pair with no
		// declared field is saved but not mirrored.
		setPPInt("iGimmickClear" + iRoomNo + "_" + iGimmickNo, bClear ? 1 : 0);
	}

	// 導入、初入室演出などの値を保存
	public void setPPEtcData(string strKey, int iValue) {
		setPPInt(strKey, iValue);
	}

	// アイテムの個別状態を保存
	public void setPPItemIndividualState(string strItemName, int iState) {
		// Any other item name is ignored and nothing is saved.
		switch (strItemName) {
		case "Rimocon":
			setPPInt("iRimoconState", iState);
			break;
		case "LunchBox":
			setPPInt("iLunchBoxState", iState);
			break;
		}
	}

	// 所持アイテムを保存(空文字でスロットを空ける)
	// 引数１：スロット番号(1～)、引数２：アイテム名
	public void setPPItemSet(int iSlotNo, string strItemName) {
		// Slot 1 maps to index 0 and key "strItemSet1". A slot of 0, or one past the array's
		// length, throws here before anything is saved.
		GetComponent<ItemMng>().strArrItemSet[iSlotNo - 1] = strItemName;
		PlayerPrefs.SetString(strItemSetKey + iSlotNo, strItemName);
	}

	// コレクションの獲得を保存(新着マークも付ける)
	public void setPPCollectionGet(string strCollectionName) {
		// Example: "Ring" sets iRingGet, iRingNew and iCollectionNew to 1. A name with no matching
		// fields only writes the keys.
		setPPInt("i" + strCollectionName + "Get", 1);
		setPPInt("i" + strCollectionName + "New", 1);
		setPPInt("iCollectionNew", 1);
	}

	// コレクションの達成状況
	// 0：ルーム５未クリア、1：バッド、2：ノーマル(リング以外全て)、3：ハッピー(全て)
	public int getCollectionClearState() {
		// While room 5's gimmick 1 is unsolved, the result is 0 whatever has been collected.
		if (iGimmickClear5_1 == 0) {
			return 0;
		}
		// Counts the nine collections other than the ring, assuming each flag is 0 or 1 as
		// setPPCollectionGet writes them. All nine plus the ring gives 3, all nine without the
		// ring gives 2, and eight or fewer gives 1 even with the ring.
		int iGetNum = iBlouseGet + iGlobeGet + iJacketGet + iMicGet + iRibbonGet + iShoesGet + iSkirtGet + iSocksGet + iTiaraGet;
		if (iGetNum == 9 && iRingGet == 1) {
			return 3;
		} else if (iGetNum == 9) {
			return 2;
		}
		return 1;
	}
}
