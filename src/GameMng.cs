/*
 * Runs a room scene. It gathers the item, preference, talk and animation components from its own
 * object, keeps the zoom and collection flags, and rewires the two footer arrow buttons between
 * switching views, closing an area zoom and closing an item zoom. setAllBtnActive builds on
 * setFooterBtnActive and the room-change lock. Room clears and room moves first save the
 * destination room and view through PPMng and show a black cover; a coroutine then waits and loads
 * the scene named Room plus the number. openCollection is a toggle: one call creates the
 * collection panel and the next call destroys it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 「GameMng」クラス
// ゲームのシーンをコントロールします。
// 必要なクラスは「Manager」オブジェクトにアタッチしてください。
public class GameMng : GameBaseMng {

	// マネージャー
	[HideInInspector] public ItemMng gcItemMng;					// アイテム管理するクラス
	[HideInInspector] public PPMng gcPPMng;						// PlayerPreference管理するクラス
	[HideInInspector] public TalkMng gcTalkMng;                     // 会話管理クラス
	[HideInInspector] public AnimMng gcAnimMng;						// アニメーション管理クラス

	// ズームアウト中フラグ、ズームアウト中のアイテム獲得フラグ
	[HideInInspector]
	public bool bZm;
	[HideInInspector]
	public bool bZmItem;

	// アイドル表示状態
	[HideInInspector]
	public bool bIdolAppear;

	// アイドルフルボディ表示状態
	[HideInInspector]
	public bool bIdolBalloonAppear;

	// 最後にズームアウトしたエリア名
	[HideInInspector]
	public string strSaveZmName = string.Empty;

	// リングのコレクション獲得の時の、会話終了フラグ
	[HideInInspector]
	public bool bRingCollection;

	// 特殊処理用変数
	int iSaveState;

	void Awake() {

		// ゲームシーン用の初期化処理
		GameBaseAwake ();

		// 「アイテム管理クラス」と「PlayerPreference管理クラス」を取得
		gcItemMng = GetComponent<ItemMng>();
		gcPPMng = GetComponent<PPMng>();
		gcTalkMng = GetComponent<TalkMng>();
		gcAnimMng = GetComponent <AnimMng>();

		// Outside the top scene, the costume header button stays hidden until iDescCollectionEnd
		// is 1, which the first close in openCollection sets before showing the button again.
		if (!bTopScene) {
			if (gcPPMng.iDescCollectionEnd == 0) {
				goHeaderBtnCloth.SetActive (false);
			}
		}

		// 吊りの結び目の絵が目立たないように、1巡目でロードされた時に表示画像をセーブして、2巡目は通らない。
		if (!bTopScene) {
			// A value is written only when the stored one is not 1, so the key stays at 1 after
			// the first load of a non-top scene.
			iSaveState = PlayerPrefs.GetInt ("iSaveState");
			if (iSaveState != 1) {
				PlayerPrefs.SetInt ("iSaveState", 1);
			}
		}
	}

	// ゲームスクリプト間でのゲームボタンのセットを行う関数
	// 引数１：セットするゲームボタン
	// 引数２：関数、
	// 引数３：Int型引数、
	// 引数４：文字列型引数、
	// 引数５：マネージャーオブジェクトに処理を行うかどうか
	public void setGbmArg(GameBtnMng gbmTarget, string strFunction, int iArgument = 0, string strArgument = "", bool bManager = false) {
		// The button later calls functionName with these arguments. With bManager true its target
		// is this manager object; otherwise the target is cleared to null.
		gbmTarget.functionName = strFunction;
		gbmTarget.intArgument = iArgument;
		gbmTarget.strArgument = strArgument;
		gbmTarget.bManager = bManager;
		if (bManager) {
			gbmTarget.goTarget = gameObject;
		} else {
			gbmTarget.goTarget = null;
		}
	}

	// フッターボタンの状態を変更する関数
	public void setFooterBtnActive(bool bActive) {

		//「バック」「ズーム」「部屋クリアー時」「種明かし開始」の時はブロック
		if (!bTopScene) {
			bcChgViewBtnL.enabled = bActive;
			bcChgViewBtnR.enabled = bActive;

			// ズーム中の場合はズームボタンに
			if (bActive) {
				// While either zoom flag is set, both arrows show the X sprite because they close
				// the zoom rather than change the view; the _off variants mark the disabled state.
				if (bZm || bZmItem) {
					uisImgChgViewBtnL.spriteName = "arrow_x";
					uisImgChgViewBtnR.spriteName = "arrow_x";
				} else {
					uisImgChgViewBtnL.spriteName = "arrow_l";
					uisImgChgViewBtnR.spriteName = "arrow_r";
				}
			} else {
				if (bZm || bZmItem) {
					uisImgChgViewBtnL.spriteName = "arrow_x_off";
					uisImgChgViewBtnR.spriteName = "arrow_x_off";
				} else {
					uisImgChgViewBtnL.spriteName = "arrow_l_off";
					uisImgChgViewBtnR.spriteName = "arrow_r_off";
				}
			}

			// The item icons follow the same enabled state as the arrows.
			gcItemMng.setItemIconActive(bActive);
		}
	}

	// フッターボタンのルーム移動ボタンの状態を無効にする
	public void setFooterRoomChangeBtnNonActive() {
		// ズーム中以外
		if (!bZm && !bZmItem) {
			bcChgViewBtnL.enabled = false;
			bcChgViewBtnR.enabled = false;
			uisImgChgViewBtnL.spriteName = "arrow_l_off";
			uisImgChgViewBtnR.spriteName = "arrow_r_off";
		}
	}

	// フッター、ヘッダーボタンの状態を変更する
	// 引数１：ボタンをアクティブに変更するかどうか
	public void setAllBtnActive(bool bActive) {
		if (!bTopScene) {
			if (!bActive) {
				setFooterBtnActive (false);
				goNoCollision.SetActive (true);
				bcimgHeaderBtnCloth.enabled = false;
				uisimgHeaderBtnCloth.spriteName = "btn_cos_off";
			} else {
				setFooterBtnActive (true);
				// In rooms 4 and 5 the left and right arrows stay disabled unless a zoom is open.
				// For example, room 5 with no zoom ends with the sprites arrow_l_off and
				// arrow_r_off.
				if (gcPPMng.iLastRoomNo == 5 || gcPPMng.iLastRoomNo == 4) {
					setFooterBtnActive (true);
					// 5と4の場合は中央ボタン以外は見えなくする
					if (bZm || bZmItem) {
						setFooterBtnActive (true);
					} else {
						setFooterRoomChangeBtnNonActive ();
					}
				}
				goNoCollision.SetActive (false);
				bcimgHeaderBtnCloth.enabled = true;
				// An iCollectionNew of 1 picks the sprite with the new mark; openCollection clears
				// it to 0 when the panel closes.
				if (gcPPMng.iCollectionNew == 1) {
					uisimgHeaderBtnCloth.spriteName = "btn_cos_new";
				} else {
					uisimgHeaderBtnCloth.spriteName = "btn_cos";
				}
			}
		}
	}

	// コレクションボタンの状態を変更する
	// 引数１：有効無効フラグ
	public void setCollectionBtnActive(bool bActive) {
		if (!bActive) {
			bcimgHeaderBtnCloth.enabled = false;
			uisimgHeaderBtnCloth.spriteName = "btn_cos_off";
		} else {
			bcimgHeaderBtnCloth.enabled = true;
			if (gcPPMng.iCollectionNew == 1) {
				uisimgHeaderBtnCloth.spriteName = "btn_cos_new";
			} else {
				uisimgHeaderBtnCloth.spriteName = "btn_cos";
			}
		}
	}

	// シーンの起動時に前回プレイのViewNoを参照し、対象外のViewNoだったら、初期値の「１」に修正する関数
    public void setCheckSceneViewNo() {

        // 初期化処理
        if (gcPPMng.iLastViewNo == 0 || gcPPMng.iLastViewNo > iMaxViewNum) {

            // A stored view of 0 or one beyond iMaxViewNum falls back to view 1. For example, with
            // iMaxViewNum 2 a saved 3 becomes 1.
            gcPPMng.iLastViewNo = 1;
            
        }
        
    }

	// シーンの起動時に前回プレイのViewNoを参照して、そのビューを表示する関数
	// 引数１：前回プレイのViewNo
	public void setSceneDefaultView(int iViewNo) {
		// The branch is chosen by gcPPMng.iLastViewNo, and a value outside 1 to 3 matches no
		// branch. goView2 and goView3 are touched only when iMaxViewNum reaches 2 or 3.
		if (gcPPMng.iLastViewNo == 1) {
			goView1.gameObject.SetActive(true);
			if (iMaxViewNum >= 2) goView2.gameObject.SetActive(false);
			if (iMaxViewNum >= 3) goView3.gameObject.SetActive(false);
			goZm.gameObject.SetActive(false);
			goZmItem.gameObject.SetActive(false);
			uisImgChgViewBtnL.spriteName = "arrow_l";
			uisImgChgViewBtnR.spriteName = "arrow_r";
			bcChgViewBtnL.enabled =  true;
			bcChgViewBtnR.enabled = true;
		} else if (gcPPMng.iLastViewNo == 2) {
			goView1.gameObject.SetActive(false);
			goView2.gameObject.SetActive(true);
			if (iMaxViewNum >= 3) goView3.gameObject.SetActive(false);
			goZm.gameObject.SetActive(false);
			goZmItem.gameObject.SetActive(false);
			uisImgChgViewBtnL.spriteName = "arrow_l";
			uisImgChgViewBtnR.spriteName = "arrow_r";
			bcChgViewBtnL.enabled =  true;
			bcChgViewBtnR.enabled = true;
		} else if (gcPPMng.iLastViewNo == 3) {
			goView1.gameObject.SetActive(false);
			goView2.gameObject.SetActive(false);
			goView3.gameObject.SetActive(true);
			goZm.gameObject.SetActive(false);
			goZmItem.gameObject.SetActive(false);
			uisImgChgViewBtnL.spriteName = "arrow_l";
			uisImgChgViewBtnR.spriteName = "arrow_r";
			bcChgViewBtnL.enabled =  true;
			bcChgViewBtnR.enabled = true;
		}
	}

	// フッターボタンの状態をズームインに変更する
	// 引数１：ズームインしたエリア名
	public void setFooterBtnZmIn(string strZmoutName = "") {
		// Both arrows become X buttons that call ctrlZmOut with the zoomed area's name, with
		// bManager left false.
		uisImgChgViewBtnL.spriteName = "arrow_x";
		uisImgChgViewBtnR.spriteName = "arrow_x";
		bcChgViewBtnL.enabled =  true;
		bcChgViewBtnR.enabled = true;
		gbmChgViewBtnL.goTarget = null;
		gbmChgViewBtnR.goTarget = null;
		setGbmArg(gbmChgViewBtnL, "ctrlZmOut", 0, strZmoutName);
		setGbmArg(gbmChgViewBtnR, "ctrlZmOut", 0, strZmoutName);
	}

	// フッターボタンの状態をズームアウトに変更する関数
	public void setFooterBtnZmOut() {
		uisImgChgViewBtnL.spriteName = "arrow_l";
		uisImgChgViewBtnR.spriteName = "arrow_r";
		bcChgViewBtnL.enabled =  true;
		bcChgViewBtnR.enabled = true;
        gbmChgViewBtnL.goTarget = null;
		gbmChgViewBtnR.goTarget = null;
        // Right and left wrap around the view count. With iMaxViewNum 3 and view 3, right targets
        // view 1 and left targets view 2; from view 1, left targets view 3 and right targets view
        // 2.
        if (gcPPMng.iLastViewNo >= iMaxViewNum) {
			setGbmArg(gbmChgViewBtnR, "setMainView", 1);
        } else {
			setGbmArg(gbmChgViewBtnR, "setMainView", gcPPMng.iLastViewNo + 1);
        }
        if (gcPPMng.iLastViewNo <= 1) {
			setGbmArg(gbmChgViewBtnL, "setMainView", iMaxViewNum);
        } else {
			setGbmArg(gbmChgViewBtnL, "setMainView",  gcPPMng.iLastViewNo - 1);
        }
    }

	// フッターボタンの状態をアイテム獲得時に変更する関数
	// 引数１：エリア名
	public void setFooterBtnZmItemIn(string strSaveZmName = "") {
		uisImgChgViewBtnL.spriteName = "arrow_x";
		uisImgChgViewBtnR.spriteName = "arrow_x";
		bcChgViewBtnL.enabled =  true;
		bcChgViewBtnR.enabled = true;
		// With bManager true, the X buttons call ctrlZmItemOut on this manager with argument 1 and
		// the area name.
		gbmChgViewBtnL.goTarget = gameObject;
		gbmChgViewBtnR.goTarget = gameObject;
		setGbmArg(gbmChgViewBtnL, "ctrlZmItemOut", 1, strSaveZmName, true);
		setGbmArg(gbmChgViewBtnR, "ctrlZmItemOut", 1, strSaveZmName, true);
	}

	// アイテム獲得後のアイテムズームアウトのグローバル処理
	// 引数１：エリア名
	public void setFooterBtnZmItemOut(string strSaveZmName = "") {
		// Closing an item zoom restores what lay beneath it: the view arrows when no area zoom is
		// open, otherwise X buttons that close that area zoom by its saved name.
		if (!bZm) {
			//　ズーム中ではない場合の処理、「矢印ボタン」
			uisImgChgViewBtnL.spriteName = "arrow_l";
			uisImgChgViewBtnR.spriteName = "arrow_r";
			bcChgViewBtnL.enabled =  true;
			bcChgViewBtnR.enabled = true;
			gbmChgViewBtnL.goTarget = null;
			gbmChgViewBtnR.goTarget = null;
			if (gcPPMng.iLastViewNo >= iMaxViewNum) {
				setGbmArg(gbmChgViewBtnR, "setMainView", 1);
			} else {
				setGbmArg(gbmChgViewBtnR, "setMainView", gcPPMng.iLastViewNo + 1);
			}
			if (gcPPMng.iLastViewNo <= 1) {
				setGbmArg(gbmChgViewBtnL, "setMainView", iMaxViewNum);
			} else {
				setGbmArg(gbmChgViewBtnL, "setMainView",  gcPPMng.iLastViewNo - 1);
			}
		} else {
			// ズーム中の場合の処理、「Ｘボタン」
			uisImgChgViewBtnL.spriteName = "arrow_x";
			uisImgChgViewBtnR.spriteName = "arrow_x";
			bcChgViewBtnL.enabled =  true;
			bcChgViewBtnR.enabled = true;
			gbmChgViewBtnL.goTarget = null;
			gbmChgViewBtnR.goTarget = null;
			setGbmArg(gbmChgViewBtnL, "ctrlZmOut", 0, strSaveZmName);
			setGbmArg(gbmChgViewBtnR, "ctrlZmOut", 0, strSaveZmName);
		}
	}

	// ルーム名。1の時は部屋をクリアーした処理を行う
	public void setRoomClear(int iClearRoomNo) {

		// クリアーしたルーム番号を先に保存しておく
		if (iClearRoomNo + 1 <= gcPPMng.iOpenRoomNo) {
			// A room that is already cleared is not processed again. For example, with iOpenRoomNo
			// 3, clearing room 2 gives 3 <= 3 and returns before any sound, cover or scene load.
			return;
		} else {
			// Outside room 5, the next room and its starting view are saved before loading:
			// clearing room 2 starts room 3 on view 2, and every other room starts the next one on
			// view 1.
			if (iClearRoomNo != 5) {
				if (iClearRoomNo == 2) {
					gcPPMng.iLastViewNo = 2;
				} else {
					gcPPMng.iLastViewNo = 1;
				}
				gcPPMng.iLastRoomNo = iClearRoomNo + 1;
				gcPPMng.setLastViewData ();
			}
		}

		//　部屋遷移時のバグ防止
		goBlackEnd.SetActive (true);

		// 効果音再生「はしご」
		AudioManager.instance.playSE ("hashigo");

		// Every button stays locked through the one-second wait before the scene load.
		setAllBtnActive (false);

		StartCoroutine (scRoomClear (iClearRoomNo));
	}


	IEnumerator scRoomClear(int iClearRoomNo) {

		// 真っ暗になるのを待つ
		yield return new WaitForSeconds (1.0f);

		// Each of rooms 1 to 4 opens the next room number and loads that scene; 5 matches no
		// branch, so nothing is loaded after the wait.
		if (iClearRoomNo == 1) {
			gcPPMng.setOpenRoomNo (2);
			Application.LoadLevel ("Room2");
		} else if (iClearRoomNo == 2) {
			gcPPMng.setOpenRoomNo (3);
			Application.LoadLevel ("Room3");
		} else if (iClearRoomNo == 3) {
			gcPPMng.setOpenRoomNo (4);
			Application.LoadLevel ("Room4");
		} else if (iClearRoomNo == 4) {
			gcPPMng.setOpenRoomNo (5);
			Application.LoadLevel ("Room5");
		}
	}

	// Roomシーンの移動時の処理。中央ボタンを押した時に呼ばれる
	public void setRoomMove(int iMoveRoomNo) {

		// Buttons are locked and the sound plays before the open-room check; a move to a locked
		// room turns the buttons back on.
		setAllBtnActive (false);

		// 効果音再生「はしご」
		AudioManager.instance.playSE ("hashigo");

		// 有効でないルームに移動しようとした場合は処理を抜ける
		// 前回移動したルーム番号が開いているルーム番号より大きい場合は戻る
		if (iMoveRoomNo > gcPPMng.iOpenRoomNo) {
			setAllBtnActive (true);
			return;
		}

		//　部屋遷移時のバグ防止
		goBlackEnd.SetActive (true);

		// 切り替え先の部屋の番号から「前回最後に見ていたビューナンバー」をそのルーム用に保存する
		switch (iMoveRoomNo) {
		// The starting view depends on the room being left. Going from room 2 back to 1, or from 3
		// back to 2, starts on view 2, and otherwise on view 1; room 3 always starts on view 2.
		case 1:
			if (gcPPMng.iLastRoomNo == 2) {
				gcPPMng.iLastViewNo = 2;
			} else {
				gcPPMng.iLastViewNo = 1;
			}
			break;
		case 2:
			if (gcPPMng.iLastRoomNo == 3) {
				gcPPMng.iLastViewNo = 2;
			} else {
				gcPPMng.iLastViewNo = 1;
			}
			break;
		case 3:
			gcPPMng.iLastViewNo = 2;
			break;
		case 4:
			gcPPMng.iLastViewNo = 1;
			break;
		case 5:
			gcPPMng.iLastViewNo = 1;
			break;
		}

		gcPPMng.iLastRoomNo = iMoveRoomNo;
		gcPPMng.setLastViewData ();

		StartCoroutine (scRoomMove (iMoveRoomNo));
	}

	IEnumerator scRoomMove(int iScMoveRoomNo) {

		// 真っ暗になるのを待つ
		yield return new WaitForSeconds (1.2f);

		// The scene name is built from the number, so 4 loads Room4. The wait here is 1.2 seconds,
		// against 1.0 after a clear.
		Application.LoadLevel ("Room" + iScMoveRoomNo);
	}

	// 自動で演出終了
	public void endTitleEffect() {

		goTitleEffect.SetActive (false);
	}

	// コレクションを開く
	public void openCollection() {

		// When the panel is closed, the Collection prefab is loaded from Resources and placed at
		// the panel origin with unit scale. When it is open, the existing instance is found and
		// destroyed.
		if (!bCollectionOpen) {

			bCollectionOpen = true;

			GameObject goCollection = Instantiate (Resources.Load ("Prefabs/Game/Collection")) as GameObject;
			goCollection.transform.parent = goPanel.transform;
			goCollection.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			goCollection.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);

			// コレクションオーブン時はボタンを押させないようにする
			// TOPシーン以外の時はヘッダーボタンもブロック
			if (!bTopScene) {
				bcimgHeaderBtnCloth.enabled = false;
			}

			// 着物のコレクションをまだ開いていない時は良く説明を聞く
			if (gcPPMng.iDescCollectionEnd == 0 && !bTopScene) {
				// ここで操作不能にしておく
				goNoCollision.gameObject.SetActive (true);
				// Until the description has been heard, the input blocker and the disabled footer
				// hold the player on the talk keyed "100", "11"; later openings use "100", "14".
				setFooterBtnActive (false);
				gcTalkMng.setIdolFullBodyTalk (new string[]{"100", "11"});
			} else {
				gcTalkMng.setIdolFullBodyTalk (new string[]{"100", "14"});
			}

			// エンディングプレ画面のみ、姿勢が悪くならないよう、０度に修正する
			if (bEndingPreCollection) {
				// The ending pre-screen's animView1 is reached through the object named UI Root
				// (2D). It is disabled while the panel is open and enabled again on close.
				GameObject goUIRoot = GameObject.Find ("UI Root (2D)");
				EndingPre gcEndingPre = goUIRoot.GetComponent<EndingPre>();
				gcEndingPre.animView1.enabled = false;
			}
		
		} else {

			// 「新着」の「！」マーク
			PlayerPrefs.SetInt ("iCollectionNew", 0);
			// Both the stored preference and the cached field are cleared, so the header button
			// drops its new mark.
			gcPPMng.iCollectionNew = 0;

			// TOPシーン以外の時はヘッダーボタンもブロック
			if (!bTopScene) {
				bcimgHeaderBtnCloth.enabled = true;
				// 着物のコレクションをまだ開いていない時は良く説明を聞く
				if (gcPPMng.iDescCollectionEnd == 0) {
					// The first close records that the description was heard and shows the header
					// button that Awake hid.
					gcPPMng.setPPEtcData ("iDescCollectionEnd", 1);
					goHeaderBtnCloth.SetActive (true);
				}

				// リングの時は止まったものが動き出す
				if (bRingCollection) {
					Time.timeScale = 1.0f;
				}

				// エンディングプレ画面のみ、姿勢を元に戻す
				if (bEndingPreCollection) {
					GameObject goUIRoot = GameObject.Find ("UI Root (2D)");
					EndingPre gcEndingPre = goUIRoot.GetComponent<EndingPre>();
					gcEndingPre.animView1.enabled = true;
				}

				setFooterBtnActive (true);
			}
			bCollectionOpen = false;

			goNoCollision.gameObject.SetActive (false);

			// Unity names an instance after its prefab with (Clone) appended, which is how the
			// panel created above is found.
			GameObject goCollection = GameObject.Find ("Collection(Clone)").gameObject;
			Destroy (goCollection);
		}
	}

	// コレクションアイテムの獲得を行う処理
	public void getCollectionItem(string strCollectionName) {
		// The item is saved as collected before any scene object is removed.
		gcPPMng.setPPCollectionGet (strCollectionName);

		// ズームインしたまま次の部屋に移動した場合用
		// Any item zoom is closed first, so taking an item while zoomed in does not carry that
		// zoom into the next room.
		gcItemMng.ctrlZmItemOut (new string[]{"0", "all"});

		// 獲得したので新着マークを表示
		uisimgHeaderBtnCloth.spriteName = "btn_cos_new";

		switch (strCollectionName) {
		// ルーム１
		case "Blouse":
			//　ブラウスの削除
			GameObject goBlouse = goView1.transform.FindChild("Blouse").gameObject;
			Destroy (goBlouse);
			gcTalkMng.setIdolBalloonTalkEnd();
			break;
		case "Globe":
			//　地球儀の削除
			GameObject goGlobeArea = goZm.transform.FindChild("ZmBag").gameObject;
			GameObject goGlobe = goGlobeArea.transform.FindChild("Globe").gameObject;
			Destroy (goGlobe);
			gcTalkMng.setIdolBalloonTalkEnd();
			break;
		case "Jacket":
			//　ジャケットの削除
			GameObject goJacketArea = goZm.transform.FindChild("ZmTrunk").gameObject;
			GameObject goJacket = goJacketArea.transform.FindChild("Jacket").gameObject;
			Destroy (goJacket);
			gcTalkMng.setIdolBalloonTalkEnd();
			break;
		case "Skirt":
			//　スカートの削除
			GameObject goSkirtArea = goZm.transform.FindChild("ZmDoorPaper").gameObject;
			GameObject goSkirt = goSkirtArea.transform.FindChild("Skirt").gameObject;
			Destroy (goSkirt);
			gcTalkMng.setIdolBalloonTalkEnd();
			break;
		case "Ribbon":
			//　リボンの削除
			GameObject goRibbonArea = goZm.transform.FindChild("ZmWashStand").gameObject;
			GameObject goRibbon = goRibbonArea.transform.FindChild("Ribbon").gameObject;
			Destroy (goRibbon);
			gcTalkMng.setIdolBalloonTalkEnd();
			break;
		case "Shoes":
			//　靴の削除
			GameObject goShoesArea = goZm.transform.FindChild("ZmCeilingPanel").gameObject;
			GameObject goShoes = goShoesArea.transform.FindChild("Shoes").gameObject;
			Destroy (goShoes);
			gcTalkMng.setIdolBalloonTalkEnd();
			break;
		case "Mic":
			//　マイクの削除
			GameObject goMicArea = goZm.transform.FindChild("ZmDoorExit").gameObject;
			GameObject goMic = goMicArea.transform.FindChild("Mic").gameObject;
			Destroy (goMic);
			// The Mic case also removes its image under DoorExit in view 2 and passes the item to
			// ItemMng instead of ending the talk.
			GameObject goMikeArea = goView2.transform.FindChild("DoorExit").gameObject;
			GameObject goMike = goMikeArea.transform.FindChild("ImgMic").gameObject;
			Destroy (goMike);
			gcItemMng.getItemCommon(strCollectionName);
			break;
		case "Tiara":
			//　王冠の削除
			GameObject goTiara = goView1.transform.FindChild("Tiara").gameObject;
			Destroy (goTiara);
			gcTalkMng.setIdolBalloonTalkEnd();
			// After ending the current talk, the Tiara case starts a new balloon talk keyed "5",
			// "5".
			gcTalkMng.setIdolBalloonTalk (new string[]{"5", "5"});
			break;
		case "Ring":
			//　リングの削除
			bRingCollection = true;
			// bRingCollection is raised just before this, so closing the panel opened here sets
			// Time.timeScale back to 1.
			GameObject goRing = goView1.transform.FindChild("Ring").gameObject;
			Destroy (goRing);
			openCollection ();
			break;
		case "Socks":
			//　靴下の削除
			GameObject goSocks = goView2.transform.FindChild("Socks").gameObject;
			Destroy (goSocks);
			gcTalkMng.setIdolBalloonTalkEnd();
			break;
		}

		// 効果音再生「アイテム獲得音」
		AudioManager.instance.playSE ("itemGet");

		// アイテムを初めて獲得成功したら、コレクションボタンを光らせて、コレクション説明を聴かせる
		if (gcPPMng.iDescCollectionEnd == 0) {
			// While the collection description is still unheard, the panel opens after the item is
			// taken and the footer is locked behind the input blocker.
			openCollection();
			goNoCollision.gameObject.SetActive (true);
			setFooterBtnActive (false);
		}
	}
}
