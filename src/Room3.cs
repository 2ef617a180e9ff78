/*
 * Runs one puzzle room on top of Room3Obj. Start restores the saved view and the first-entry
 * effects. Update counts left-right shakes of the device while the DoorExit zoom is open. The
 * other methods are handlers that open and close zoom panels and run each puzzle. Progress is kept
 * as numbered gimmick flags on gcPPMng: a handler saves a flag with setPPGimmickClear, and later
 * handlers or zoom openings read it to choose what to show. For example, a correct toilet code
 * unlocks only after opening the view-3 door has saved gimmick 4.
 */
using UnityEngine;
using System.Collections;

public class Room3 : Room3Obj {

	/// <summary>
	/// Last Input.acceleration sample taken by Update. OnGUI reads it, so the debug labels show the
	/// value from the latest frame in which the shake check ran, or zero before that.
	/// </summary>
	private Vector3 acceleration = Vector3.zero;					// 加速度
	/// <summary>
	/// Read only in Start and OnGUI. While it is false, labelStyle is never created and OnGUI draws
	/// nothing, so it must be true before Start runs for the labels to get a style.
	/// </summary>
	private bool bAccelGUI = false;									// 端末の加速度確認GUI（開発デバッグ用）
	private GUIStyle labelStyle;									// ラベルスタイル

	// トーク配列
	private string[] arrTalk;

	/// <summary>
	/// Base setup goes in Awake, which Unity runs before Start, so whatever objAwake prepares is
	/// ready when Start uses it.
	/// </summary>
	void Awake () {

		objAwake ();
	}

	// Use this for initialization
	void Start () {

		objStart ();

		// Records this room as the last one visited, using iRoomNo from the base class.
		gcPPMng.iLastRoomNo = iRoomNo;

		// Only views 1 to 3 are accepted from the saved state. Any other saved number, such as 0
		// or 5, is replaced with view 2 before setMainView runs.
		if (gcPPMng.iLastViewNo != 1 && gcPPMng.iLastViewNo != 2 && gcPPMng.iLastViewNo != 3) {
			gcPPMng.iLastViewNo = 2;
		}

		// ビュー切り替え処理
		setMainView (gcPPMng.iLastViewNo);

		// 端末の加速度確認GUIラベルスタイル
		if (bAccelGUI) {
			labelStyle = new GUIStyle();
			// Integer division: a screen 1080 pixels high gives a font size of 49.
			labelStyle.fontSize = Screen.height / 22;
			labelStyle.normal.textColor = Color.white;
		}

		// 初入室処理
		if (gcPPMng.iLateRoom3 == 0) {
			// iLateRoom3 is saved as 1 before the effects start, so this block runs once per save.
			// It shows the title effect, turns goNoCollision on and turns the footer buttons off.
			gcPPMng.setPPEtcData ("iLateRoom3", 1);
			gcGameMng.goTitleEffect.SetActive (true);
			gcGameMng.goNoCollision.gameObject.SetActive (true);
			gcGameMng.setFooterBtnActive(false);
		}

		// 音楽SE停止
		AudioManager.instance.stopSound();

	}
	
	// Update is called once per frame
	void Update () {

		// Base per-frame work runs first, then the shake check.
		objUpdate ();

		// 揺れ感知
		if (bShakeEnd == false && gcPPMng.iGimmickClear3_8 != 1 && gcGameMng.strSaveZmName == "DoorExit" && gcPPMng.iGimmickClear3_100 == 1) {
			// Sampling happens only while bShakeEnd is false, gimmick 8 is unsaved, the open zoom
			// is DoorExit and gimmick 100 is 1. ctrlZmIn sets the zoom name. Closing the zoom
			// clears the name, which pauses counting without resetting it.
			acceleration = Input.acceleration;
			
			// The timer starts from the first frame the conditions hold and is not reset when a
			// swing is counted. All iShakeOKNum swings must therefore fall inside one fShakeTime
			// window.
			fShakeTimer += Time.deltaTime;
			
			// 時間切れならチャレンジ回数リセット
			if (fShakeTime < fShakeTimer) {
				// Only the timer and the count reset here. iShakeState keeps its side, so the next
				// counted swing must still go the opposite way.
				fShakeTimer = 0.0f;
				iShakeNum = 0;
			}

			// Only the x axis is judged, rounded to three decimals before it is compared with
			// dJudgeAccel.
			double dx = System.Math.Round(acceleration.x, 3);

			// iShakeState:
			// 0 = 初期状態, 1 = マイナスから, 2 = プラスから - スタート
			
			if (iShakeState == 1) {			// マイナス
				// State 1 is reached after a positive swing and waits for x at or below
				// -dJudgeAccel; state 2 mirrors it. Trace from state 0: a reading of +dJudgeAccel
				// gives state 1 and count 1. A later reading of -dJudgeAccel gives state 2 and
				// count 2. Readings strictly between the two thresholds change nothing, so holding
				// the device tilted counts only once.
				if (dx <= -dJudgeAccel) {
					iShakeState = 2;
					iShakeNum++;
				}
				
			} else if(iShakeState == 2) {	// プラス
				
				if (dx >= dJudgeAccel) {
					iShakeState = 1;
					iShakeNum++;
				}
			} else {						// 初期状態
				// The first swing counts in either direction and sets which side must come next.
				if (dx >= dJudgeAccel) {
					iShakeState = 1;
					iShakeNum++;
				} else if (dx <= -dJudgeAccel) {
					iShakeState = 2;
					iShakeNum++;
				}
			}
			
			// Reaching iShakeOKNum plays the sound and sets bShakeEnd, which stops the block above
			// from running. It then restores colours through chgColorWhite, which also saves
			// gimmick 8.
			if (iShakeNum >= iShakeOKNum) {

				AudioManager.instance.playSE("correct");		// SE鳴らす

				// フラフを立てる
				bShakeEnd = true;

				// 色戻し処理
				chgColorWhite();
			}
		}

	}
	
	/// <summary>
	/// 加速度GUI表示
	/// </summary>
	void OnGUI() {
		
		if (bAccelGUI) {
			
			// Positions use integer division before conversion to float. On a 1920 by 1080 screen,
			// x is 192, width is 1536 and row height is 54, so the three rows start at y 108, 162
			// and 216.
			float x = Screen.width / 10;
			float y = 0;
			float width = Screen.width * 8 / 10;
			float height = Screen.height / 20;
			
			for(int i = 0; i < 3; i++)
			{
				y = Screen.height / 10 + height * i;
				
				string text = string.Empty;
				
				switch(i) {
				case 0:
					// Row 0 also shows iShakeNum, so the counter can be watched next to the x
					// value it is judged on.
					double dx = System.Math.Round(acceleration.x, 3);
					text = string.Format("accel-X:{0} is {1} Num", dx, iShakeNum);
					break;
				case 1:
					text = string.Format("accel-Y:{0}", System.Math.Round(acceleration.y, 3));
					break;
				case 2:
					text = string.Format("accel-Z:{0}", System.Math.Round(acceleration.z, 3));
					break;
				}
				
				// 表示テキスト
				GUI.Label(new Rect(x, y, width, height), text, labelStyle);
			}
		}
	}

	/// <summary>
	/// 扉種ギミッククリア状態設定
	/// </summary>
	public void setDoorClearGbm() {

	}

	#region ビュー切り替え処理
	/// <summary>
	/// MainViewアクティブ化
	/// </summary>
	/// <param name="iViewNo">View番号</param>
	private void setMainView(int iViewNo = 0) {

		// ビューNO保持
		gcPPMng.iLastViewNo = iViewNo;
		// The steps below read gcPPMng.iLastViewNo rather than iViewNo, so any change
		// setCheckSceneViewNo makes to the stored number carries through.
		gcGameMng.setCheckSceneViewNo ();	// シーンビュー上限判定

		// 効果音
		AudioManager.instance.playSE("commonClick");

		// 表示画像切り替え
		gcGameMng.setSceneDefaultView(gcPPMng.iLastViewNo);

		// ギミック解除状態判定
		if (gcPPMng.iLastViewNo == 3) {

		} else {
			// Room3ギミック設定
			uisImgDoor.spriteName = "tuuro_d_door1";
			// Every view except 3 puts the view-3 door back to closed: sprite, knob handler
			// ctrlRoom3View3Door with argument 0, and paper shown. A door opened by
			// ctrlRoom3View3Door is shut again whenever one of these views is shown.
			gcGameMng.setGbmArg(gbmDoorKnob, "ctrlRoom3View3Door", 0);
			goDoorPaper.SetActive (true);
		}

		// ビュー切換ボタン設定処理
		if (gcPPMng.iLastViewNo - 1 < 1) {
			// L
			gcGameMng.setGbmArg(gcGameMng.gbmChgViewBtnL, "setMainView", gcGameMng.iMaxViewNum);
		} else {
			// Left wraps: from view 1 it targets iMaxViewNum, and from view 2 it targets 1.
			gcGameMng.setGbmArg(gcGameMng.gbmChgViewBtnL, "setMainView", (gcPPMng.iLastViewNo - 1));
		}
		// The right button wraps to 1 when the next view would pass iMaxViewNum. Otherwise it
		// targets the next number.
		if (gcGameMng.iMaxViewNum < gcPPMng.iLastViewNo + 1) {
			// R
			gcGameMng.setGbmArg(gcGameMng.gbmChgViewBtnR, "setMainView", 1);
		} else {
			gcGameMng.setGbmArg(gcGameMng.gbmChgViewBtnR, "setMainView", (gcPPMng.iLastViewNo + 1));
		}

		// 最終ビュー設定
		gcPPMng.setLastViewData ();
	}
	#endregion

	#region アイテム入手処理

	/// <summary>
	/// アイテム名称判定処理
	/// </summary>
	/// <param name="strItemName">アイテム名</param>
	/// <returns>チェック結果</returns>
	private bool bChkItemName(string strItemName) {
		
		// Only an exactly empty name fails. A null name compares unequal to string.Empty and
		// passes.
		bool bResult = true;
		
		if (strItemName == string.Empty) {
			bResult = false;
		}
		
		return bResult;
	}

	/// <summary>
	/// アイテム全OFF処理
	/// </summary>
	private void setAllItemChoiceOff() {
		
		// 名称
		gcItemMng.setOffItemIconChoiceOtherBg (0);
		gcItemMng.setItemIconChoiceInit ();
		
		// アイテム使用処理
		string[] strItemUseArr = {"0", "all"};
		gcItemMng.ctrlZmItemOut (strItemUseArr);
	}

	/// <summary>
	/// アイテム入手共通処理
	/// </summary>
	/// <param name="strItemName">アイテム名称</param>
	private void getItem(string strItemName) {
		
		// アイテム名称判定
		if (!bChkItemName (strItemName)) {
			return;
		}
		
		// The selection is cleared only when getItemCommon returns true. On false, the current
		// item choice is left as it is.
		if (gcItemMng.getItemCommon (strItemName)) {

			// 全アイテム選択状態OFF処理
			setAllItemChoiceOff ();
		}
	}

	#endregion
	
	#region ゾーム制御
	/// <summary>
	/// Zm MoveIn
	/// </summary>
	/// <param name="strZmName"></param>
	private void ctrlZmIn(string strZmName) {
		
		// Room3ゾーム制御
		setZmInactive ();
		
		// Closing every zoom object first leaves only the panel chosen below active. The name
		// saved here is what Update compares with DoorExit and what ctrlZmOut clears.
		gcGameMng.strSaveZmName = strZmName;
		AudioManager.instance.playSE("commonClick");
		gcGameMng.goZm.gameObject.SetActive (true);
		gcGameMng.bZm = true;
		gcGameMng.setFooterBtnZmIn(strZmName);
		
		// A name not listed still shows goZm and sets bZm, but enables no panel.
		switch (strZmName) {
		case "Trunk":		// トランク
			goZm2ImgDark.SetActive (true);
			// Before gimmick 1, the trunk only prompts a talk. After it, the open trunk top is
			// redrawn and the jacket is shown unless iJacketGet is 1, and the flag is saved again
			// on each visit.
			if (gcPPMng.iGimmickClear3_1 != 1) {
				arrTalk = new string[]{"3", "4"};
				gcTalkMng.setIdolBalloonTalk(arrTalk);
			} else {
				gcPPMng.setPPGimmickClear (1, true, iRoomNo);
				uisImgZmTrunkTop.spriteName = "tuuro_a_zoom_trunk3";
				if (gcPPMng.iJacketGet != 1) {
					goZmTrunkJacket.SetActive (true);
				}
			}
			goZmTrunk.SetActive (true);
			break;
		case "DoorPaper":		// ドアに貼ってある紙
			goZm3ImgDark.SetActive (true);
			goZmDoorPaper.SetActive (true);
			break;
		case "DoorToilet":		// トイレのドアを開けろ@
			goZm1ImgDark.SetActive (true);
			goZmTDPw.SetActive (true);
			// bDoorToiletTalk limits this talk to openings made while the flag is still false.
			if (bDoorToiletTalk == false) {
				bDoorToiletTalk = true;
				arrTalk = new string[]{"3", "14"};
				gcTalkMng.setIdolBalloonTalk(arrTalk);
			}
			break;
		case "Guitar":		// ギター
			goZm2ImgDark.SetActive (true);
			goZmGuitar.SetActive (true);
			break;
		case "SwitchBoard":		// スイッチボード
			// Once gimmick 6 is saved, the cover opens already unlocked. Its four displays are set
			// to fixed sprites, not to the iSBCoverPwInput values.
			if (gcPPMng.iGimmickClear3_6 == 1) {
				goZmSBCover.SetActive (true);
				
				goZmSBCoverBtn.SetActive (false);
				goZmSBCoverOpenBtn.SetActive (true);
				
				uisImgZmSBCoverDisplay1.spriteName = "tuuro_a_boardnumber1";
				uisImgZmSBCoverDisplay2.spriteName = "tuuro_a_boardnumber9";
				uisImgZmSBCoverDisplay3.spriteName = "tuuro_a_boardnumber0";
				uisImgZmSBCoverDisplay4.spriteName = "tuuro_a_boardnumber2";
			}
			goZm2ImgDark.SetActive (true);
			goZmSBoard.SetActive (true);
			break;
		case "DoorExit":		// 主張を続ける扉@
			goZm2ImgDark.SetActive (true);
			goZmDoorExit.SetActive (true);
			break;
		case "QuizPanel":		// 謎のパネル
			// While gimmick 9 is unsaved, every opening of the panel restarts the quiz. It gets a
			// fresh pool of numbers 1 to 15, five questions, zeroed counters, the start button
			// shown and the answer buttons hidden. Leaving mid-quiz therefore discards progress.
			if (gcPPMng.iGimmickClear3_9 == 0) {
				QuizList = new System.Collections.Generic.List <int>{1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15};
				iQuizNo = 0;							// 選択しているクイズのNo
				iQuizAnswerNo = 0;						// クイズの答えNo
				iQuizAppearNum = 5;						// 出題数
				iQuizCount = 0;							// クイズの実施カウント数
				iQuizCorrectNum = 0;					// クイズの正解数
				
				goZmQuizPanelBtn.SetActive(true);
				uisImgZmQuizPanelBase.spriteName = "tuuro_b_zoom_door2_off";
				uisImgZmQuizPanelDisplay.spriteName = "tuuro_b_zoom_door7";
				
				goZmQuizPanelErrorNotice.SetActive (false);
				goZmQuizPanelAnswerBtn.SetActive(false);
			}
			goZm2_QuizImgDark.SetActive (true);
			goZmQuizPanel.SetActive (true);
			break;
		case "EndingChk":		// エンディング症候群
			gcTalkMng.setIdolFullBodyTalkEnd (2);
			goZm2ImgDark.SetActive (true);
			goZmEndingChk.SetActive (true);
			break;
		}
	}
	
	/// <summary>
	/// Zm MoveOut
	/// </summary>
	/// <param name="strZmName"></param>
	private void ctrlZmOut(string strZmName = "") {
		
		// Undoes the shared steps of ctrlZmIn. With the default empty name the zoom simply closes.
		setZmInactive ();
		
		gcGameMng.strSaveZmName = string.Empty;
		AudioManager.instance.playSE("commonClick");
		gcGameMng.bZm = false;
		gcGameMng.setFooterBtnZmOut ();
		
		// Leaving the quiz, after a fail or not, reopens the DoorExit zoom. strSaveZmName ends as
		// DoorExit again and the click sound plays a second time.
		switch (strZmName) {
		case "QuizPanelError":
			gcTalkMng.setIdolFullBodyTalkEnd(2);
			ctrlZmIn("DoorExit");
			break;
		case "QuizPanel":
			ctrlZmIn("DoorExit");
			break;
		}
	}
	
	/// <summary>
	/// 全てを非アクティブに
	/// </summary>
	private void setZmInactive() {
		
		// Every zoom panel and dark overlay goes inactive, then goZm itself. ctrlZmIn relies on
		// this before it enables a single panel.
		goZmTrunk.SetActive (false);
		goZmDoorPaper.SetActive (false);
		goZmTDPw.SetActive (false);
		goZmGuitar.SetActive (false);
		goZm1ImgDark.SetActive (false);
		goZm2ImgDark.SetActive (false);
		goZm3ImgDark.SetActive (false);
		goZmSBoard.SetActive (false);
		goZmDoorExit.SetActive (false);
		goZmQuizPanel.SetActive (false);
		goZmEndingChk.SetActive (false);
		goZm1ImgDark.SetActive (false);
		goZm2ImgDark.SetActive (false);
		goZm2_QuizImgDark.SetActive (false);
		goZm3ImgDark.SetActive (false);
		gcGameMng.goZm.gameObject.SetActive (false);
	}

	#endregion

	#region ドアノブ
	/// <summary>
	/// Room3 ドアノブ処理
	/// </summary>
	private void ctrlRoom3View3Door() {

		// The door opens only while iView3DoorState is 0. The knob is then rewired to move to room
		// 2, and gimmick 4 is saved.
		if (iView3DoorState == 0) {
			AudioManager.instance.playSE ("doorOpen");
			uisImgDoor.spriteName = "tuuro_d_door2";
			gcGameMng.setGbmArg (gbmDoorKnob, "setRoomMove", 2, string.Empty, true);
			goDoorPaper.SetActive (false);
			// Gimmick 4 is the flag inputTDPw requires before a correct toilet code unlocks the
			// lock.
			gcPPMng.setPPGimmickClear (4, true, iRoomNo);
		}
	}
	#endregion

	#region Zm内処理
	/// <summary>
	/// Room3_ZoomDoorPaper 要チェック
	/// </summary>
	private void outRoom3DoorPaper() {
		
		// No gimmick flag is saved here, so this change lives only in the state of these scene
		// objects.
		bcImgZmDoorPaper.enabled = false;
		uisImgZmDoorPaper.spriteName = "tuuro_d_zoom_door8";		// 画像切り替え

		arrTalk = new string[]{"3", "9"};
		gcTalkMng.setIdolBalloonTalk(arrTalk);
	}

	/// <summary>
	/// ドアネジ取り外し処理
	/// Room3_ZoomDoorScrew
	/// </summary>
	/// <param name="iScrewNo">ネジNO：add</param>
	private void outRoom3Screw(int iScrewNo) {
		
		// The click plays on every press, but a screw is removed only while Driver is the chosen
		// item.
		AudioManager.instance.playSE ("commonClick");
		
		if (gcItemMng.chkTargetItemChoice ("Driver")) {
			// Numbers outside 1 to 4 remove nothing, yet still reach the count check below.
			switch (iScrewNo) {
			case 1:
				goScrew1.SetActive (false);
				iOutScrewNum++;
				break;
			case 2:
				goScrew2.SetActive (false);
				iOutScrewNum++;
				break;
			case 3:
				goScrew3.SetActive (false);
				iOutScrewNum++;
				break;
			case 4:
				goScrew4.SetActive (false);
				iOutScrewNum++;
				break;
			}
			
			// 消滅処理
			if (iOutScrewNum >= 4) {
				
				// ギミック処理
				gcPPMng.setPPGimmickClear (3, true, iRoomNo);
				
				// With four screws out, gimmick 3 is saved and bcPlate is enabled.
				// outRoom3DoorPlate checks that same gimmick before it removes the plate.
				bcPlate.enabled = true;
				
				// All@ドライバー消滅
				GameObject goIcon = gcGameMng.goItemIcon.transform.FindChild("IconDriver(Clone)").gameObject;
				// The lookup above finds the driver icon by its clone name. If no such child is
				// under goItemIcon, FindChild returns null and reading .gameObject throws.
				GameBtnMng gbmIcon = goIcon.GetComponent<GameBtnMng>();
				gcItemMng.setItemCost(goIcon, gbmIcon);
			}
			
		}
	}
	
	/// <summary>
	/// ドアの黄色い板取り外し処理
	/// Room3_ZoomDoorPlate
	/// </summary>
	private void outRoom3DoorPlate() {
		
		// Does nothing until gimmick 3 is saved by removing all four screws.
		if (gcPPMng.iGimmickClear3_3 == 1) {
			AudioManager.instance.playSE ("commonClick");
			goPlate.SetActive (false);		// 黄色の板消滅
			goZmDoorPaperSkirt.SetActive(true);		// 開けられるようになった。もう一回触りに来て！トーク
			arrTalk = new string[]{"3", "12"};
			gcTalkMng.setIdolBalloonTalk(arrTalk);
		}
	}
	
	/// <summary>
	/// キッチン前トランク暗証番号入力処理
	/// Room3_ziitnemu
	/// </summary>
	/// <param name="iBtnNo">ボタン：add</param>
	private void inputTrunkPw(int iBtnNo) {
		
		// Each of the three buttons steps its own digit from 1 up to iTrunkPwMaxNum and wraps back
		// to 1; 0 is never used. A button number outside 1 to 3 changes no digit, but the code is
		// still rebuilt and checked.
		AudioManager.instance.playSE ("kachi");				// ボタン音
		
		switch (iBtnNo) {
		case 1:		// 1
			if (iTrunkPwInput1 >= iTrunkPwMaxNum) {		// 7まで
				iTrunkPwInput1 = 1;							// 1に戻す
			} else{
				iTrunkPwInput1++;
			}
			uisImgZmTrunkDisplay1.spriteName = "tuuro_a_trunknumber" + iTrunkPwInput1.ToString();							// 画像切り替え
			break;
		case 2:		// 2
			if (iTrunkPwInput2 >= iTrunkPwMaxNum) {		// 7まで
				iTrunkPwInput2 = 1;							// 1に戻す
			} else{
				iTrunkPwInput2++;
			}
			uisImgZmTrunkDisplay2.spriteName = "tuuro_a_trunknumber" + iTrunkPwInput2.ToString();							// 画像切り替え
			break;
		case 3:		// 3
			if (iTrunkPwInput3 >= iTrunkPwMaxNum) {		// 7まで
				iTrunkPwInput3 = 1;							// 1に戻す
			} else{
				iTrunkPwInput3++;
			}
			uisImgZmTrunkDisplay3.spriteName = "tuuro_a_trunknumber" + iTrunkPwInput3.ToString();							// 画像切り替え
			break;
		}
		
		// The code is the three digits joined as text and compared as a string with
		// strTrunkPwAnswer. For example, digits 3, 1 and 2 give 312.
		strTrunkPwText = iTrunkPwInput1.ToString () + iTrunkPwInput2.ToString () + iTrunkPwInput3.ToString ();
		
		// チェック
		if (gcPPMng.iGimmickClear3_1 == 0 && gcItemMng.chkTargetItemGet ("Magazine") && strTrunkPwText == strTrunkPwAnswer) {	// ギミック未クリア@all
			// A correct code counts only before gimmick 1 is saved and once Magazine has been
			// obtained. The magazine icon is then consumed by the same clone-name lookup as the
			// driver.
			AudioManager.instance.playSE ("key");
			
			// ポケットに∞プロの上着
			uisImgTrunk.spriteName = "tuuro_a_trunk2";

			// ギミック処理
			gcPPMng.setPPGimmickClear (1, true, iRoomNo);
			
			goZmTrunkBtn.SetActive (false);
			uisImgZmTrunkTop.spriteName = "tuuro_a_zoom_trunk3";
			goZmTrunkJacket.SetActive (true);
		
			// All@雑誌消滅
			GameObject goIcon = gcGameMng.goItemIcon.transform.FindChild("IconMagazine(Clone)").gameObject;
			GameBtnMng gbmIcon = goIcon.GetComponent<GameBtnMng>();
			gcItemMng.setItemCost(goIcon, gbmIcon);
		}
	}
	
	/// <summary>
	/// Room3_ofu1para トイレ ドア開封
	/// </summary>
	private void openDoorToilet() {
		
		// The door is drawn open and the lock hidden on every call, whatever the gimmick state.
		uisImgDoorToiletBase.spriteName = "tuuro_c_door2";		// ドア開く
		goImgDoorToiletLock.SetActive(false);				// 錠前消滅
		// On a later opening, the target depends on iOpenRoomNo: below 4 it is setRoomClear for
		// this room, otherwise a move to room 4. On the first opening, gimmick 5 is saved and
		// setRoomClear is set.
		if (gcPPMng.iGimmickClear3_5 == 1) {
			AudioManager.instance.playSE ("doorOpen");
			if (gcPPMng.iOpenRoomNo < 4) {
				gcGameMng.setGbmArg (gbmDoorToiletOpen, "setRoomClear", iRoomNo, string.Empty, true);	// 未開放Room
			} else {
				gcGameMng.setGbmArg (gbmDoorToiletOpen, "setRoomMove", 4, string.Empty, true);	// 次に行ける場所
			}
		} else {
			AudioManager.instance.playSE ("doorOpen");
			gcPPMng.setPPGimmickClear (5, true, iRoomNo);
			gcGameMng.setGbmArg (gbmDoorToiletOpen, "setRoomClear", iRoomNo, string.Empty, true);
		}
	}
	
	/// <summary>
	/// トイレのドア暗証番号入力処理
	/// Room3_ziitnemu2
	/// </summary>
	/// <param name="argumentArr">引数</param>
	private void inputTDPw(string[] argumentArr) {
		
		// Once gimmick 5 is saved, the lock ignores input.
		if (gcPPMng.iGimmickClear3_5 == 1) {
			return;
		}
		
		AudioManager.instance.playSE ("commonClick");				// ボタン音
		
		// argumentArr holds the digit number followed by Up or Down. A non-numeric first entry
		// makes int.Parse throw, and any other direction text changes no digit.
		int iBtnNo = int.Parse (argumentArr [0]);
		string strBtnValue = argumentArr [1];

		if (strBtnValue == "Up") {
			switch (iBtnNo) {
			case 1:		// 1
				// Digits run from 0 to iTDPwMaxNum. Up wraps the top value to 0, and Down wraps 0
				// to the top value.
				if (iTDPwInput1 >= iTDPwMaxNum) {		// 7まで
					iTDPwInput1 = 0;							// 0に戻す
				} else{
					iTDPwInput1++;
				}
				uisImgTDPw1.spriteName = "tuuro_c_doornumber" + iTDPwInput1.ToString();							// 画像切り替え
				break;
			case 2:		// 2
				if (iTDPwInput2 >= iTDPwMaxNum) {		// 7まで
					iTDPwInput2 = 0;							// 0に戻す
				} else{
					iTDPwInput2++;
				}
				uisImgTDPw2.spriteName = "tuuro_c_doornumber" + iTDPwInput2.ToString();							// 画像切り替え
				break;
			case 3:		// 3
				if (iTDPwInput3 >= iTDPwMaxNum) {		// 7まで
					iTDPwInput3 = 0;							// 0に戻す
				} else{
					iTDPwInput3++;
				}
				uisImgTDPw3.spriteName = "tuuro_c_doornumber" + iTDPwInput3.ToString();							// 画像切り替え
				break;
			}
		} else if (strBtnValue == "Down") {
			switch (iBtnNo) {
			case 1:		// 1
				if (iTDPwInput1 <= 0) {
					iTDPwInput1 = iTDPwMaxNum;
				} else{
					iTDPwInput1--;
				}
				uisImgTDPw1.spriteName = "tuuro_c_doornumber" + iTDPwInput1.ToString();							// 画像切り替え
				break;
			case 2:		// 2
				if (iTDPwInput2 <= 0) {
					iTDPwInput2 = iTDPwMaxNum;
				} else{
					iTDPwInput2--;
				}
				uisImgTDPw2.spriteName = "tuuro_c_doornumber" + iTDPwInput2.ToString();							// 画像切り替え
				break;
			case 3:		// 3
				if (iTDPwInput3 <= 0) {
					iTDPwInput3 = iTDPwMaxNum;
				} else{
					iTDPwInput3--;
				}
				uisImgTDPw3.spriteName = "tuuro_c_doornumber" + iTDPwInput3.ToString();							// 画像切り替え
				break;
			}
		}

		// The three digits join into text, so 0, 7 and 5 give 075. A match counts only after
		// gimmick 4. Nothing is saved on success; gimmick 5 is saved later, by openDoorToilet.
		strTDPwText = iTDPwInput1.ToString () + iTDPwInput2.ToString () + iTDPwInput3.ToString ();
		
		// チェック
		if (gcPPMng.iGimmickClear3_4 == 1 && strTDPwText == strTDPwAnswer) {
			// Okを出して錠前を開ける
			AudioManager.instance.playSE ("key");						// 解錠音
			uisImgZmTDPwLock.spriteName = "tuuro_c_zoom_door3";			// セキュリティOk
			uisImgDoorToiletLock.spriteName = "tuuro_c_door4";			// 解錠
			goZmTDPwBtn.SetActive (false);
			goDoorToiletKnob.SetActive (false);
			goZmTDPwPullBtn.SetActive (true);
			goDoorToiletOpen.SetActive (true);
		}
	}

	/// <summary>
	/// Room3_ziitnemu4 スイッチボードカバー暗証番号入力処理
	/// </summary>
	/// <param name="argumentArr">引数</param>
	private void inputSwitchCoverPw(string[] argumentArr) {
		
		// Uses the same Up and Down stepping as inputTDPw, over four digits from 0 to
		// iSBCoverPwMaxNum. Input is locked once gimmick 6 is saved.
		if (gcPPMng.iGimmickClear3_6 == 1) {
			return;
		}
		
		AudioManager.instance.playSE ("kachi");				// ボタン音
		
		int iBtnNo = int.Parse (argumentArr [0]);
		string strBtnValue = argumentArr [1];
		
		if (strBtnValue == "Up") {
			switch (iBtnNo) {
			case 1:		// 1
				if (iSBCoverPwInput1 >= iSBCoverPwMaxNum) {		// 7まで
					iSBCoverPwInput1 = 0;					// 0に戻す
				} else{
					iSBCoverPwInput1++;
				}
				uisImgZmSBCoverDisplay1.spriteName = "tuuro_a_boardnumber" + iSBCoverPwInput1.ToString();							// 画像切り替え
				break;
			case 2:		// 2
				if (iSBCoverPwInput2 >= iSBCoverPwMaxNum) {		// 7まで
					iSBCoverPwInput2 = 0;					// 0に戻す
				} else{
					iSBCoverPwInput2++;
				}
				uisImgZmSBCoverDisplay2.spriteName = "tuuro_a_boardnumber" + iSBCoverPwInput2.ToString();							// 画像切り替え
				break;
			case 3:		// 3
				if (iSBCoverPwInput3 >= iSBCoverPwMaxNum) {		// 7まで
					iSBCoverPwInput3 = 0;					// 0に戻す
				} else{
					iSBCoverPwInput3++;
				}
				uisImgZmSBCoverDisplay3.spriteName = "tuuro_a_boardnumber" + iSBCoverPwInput3.ToString();							// 画像切り替え
				break;
			case 4:		// 4
				if (iSBCoverPwInput4 >= iSBCoverPwMaxNum) {		// 7まで
					iSBCoverPwInput4 = 0;					// 0に戻す
				} else{
					iSBCoverPwInput4++;
				}
				uisImgZmSBCoverDisplay4.spriteName = "tuuro_a_boardnumber" + iSBCoverPwInput4.ToString();							// 画像切り替え
				break;
			}
		} else if (strBtnValue == "Down") {
			switch (iBtnNo) {
			case 1:		// 1
				if (iSBCoverPwInput1 <= 0) {
					iSBCoverPwInput1 = iSBCoverPwMaxNum;
				} else{
					iSBCoverPwInput1--;
				}
				uisImgZmSBCoverDisplay1.spriteName = "tuuro_a_boardnumber" + iSBCoverPwInput1.ToString();							// 画像切り替え
				break;
			case 2:		// 2
				if (iSBCoverPwInput2 <= 0) {
					iSBCoverPwInput2 = iSBCoverPwMaxNum;
				} else{
					iSBCoverPwInput2--;
				}
				uisImgZmSBCoverDisplay2.spriteName = "tuuro_a_boardnumber" + iSBCoverPwInput2.ToString();							// 画像切り替え
				break;
			case 3:		// 3
				if (iSBCoverPwInput3 <= 0) {
					iSBCoverPwInput3 = iSBCoverPwMaxNum;
				} else{
					iSBCoverPwInput3--;
				}
				uisImgZmSBCoverDisplay3.spriteName = "tuuro_a_boardnumber" + iSBCoverPwInput3.ToString();							// 画像切り替え
				break;
			case 4:		// 4
				if (iSBCoverPwInput4 <= 0) {
					iSBCoverPwInput4 = iSBCoverPwMaxNum;
				} else{
					iSBCoverPwInput4--;
				}
				uisImgZmSBCoverDisplay4.spriteName = "tuuro_a_boardnumber" + iSBCoverPwInput4.ToString();							// 画像切り替え
				break;
			}
		}
	
		// The four digits are joined as text and matched with no other gimmick required. Saving
		// gimmick 6 lets ctrlZmIn redraw the cover as open on later visits.
		strSBCoverPwText = iSBCoverPwInput1.ToString () + iSBCoverPwInput2.ToString () + iSBCoverPwInput3.ToString () + iSBCoverPwInput4.ToString ();
		
		// チェック
		if (strSBCoverPwText == strSBCoverPwAnswer) {
			// Okを出して蓋を開ける
			AudioManager.instance.playSE ("key");						// 解錠音

			goZmSBCoverBtn.SetActive (false);
			goZmSBCoverOpenBtn.SetActive (true);

			// ギミック処理
			gcPPMng.setPPGimmickClear (6, true, iRoomNo);
		}
	}

	/// <summary>
	/// スイッチボードの蓋を開ける
	/// </summary>
	private void openSBCover() {

		// Opening the cover always swaps to the switch view. What follows depends on gimmick 7.
		goZmSBCover.SetActive (false);
		goZmSBSwitch.SetActive (true);

		if (gcPPMng.iGimmickClear3_7 == 0) {
			
			// Before gimmick 7, all buttons are turned off during the floor-open sound. On the
			// first discovery, this method does not turn them back on and starts the talk
			// coroutine instead. Otherwise they come back on at once.
			gcGameMng.setAllBtnActive(false);	// 演出終了まで押せないように

			AudioManager.instance.playSE ("yukaOpen");						// 床開錠音
			goZmSBSwitchBtn.SetActive (true);

			// 初回発見時に演出入れる
			if (!bSBSwitchDiscoveryTalk) {
				// 床開く音と一緒にトーク入れる
				StartCoroutine ("scSBCoverOpenTalk");
			} else {
				// ギミック操作可とする
				gcGameMng.setAllBtnActive(true);
			}

		} else if (gcPPMng.iGimmickClear3_7 == 1) {
			// After gimmick 7, the switch button is hidden and the twelve displays get a fixed
			// pattern of two sprites, not values read from the iSBSwitchPwInput fields.
			goZmSBSwitchBtn.SetActive (false);

			uisImgZmSBSwitchDisplay1.spriteName = "tuuro_a_zoom_switchboard6";
			uisImgZmSBSwitchDisplay2.spriteName = "tuuro_a_zoom_switchboard5";
			uisImgZmSBSwitchDisplay3.spriteName = "tuuro_a_zoom_switchboard6";
			uisImgZmSBSwitchDisplay4.spriteName = "tuuro_a_zoom_switchboard5";
			uisImgZmSBSwitchDisplay5.spriteName = "tuuro_a_zoom_switchboard6";
			uisImgZmSBSwitchDisplay6.spriteName = "tuuro_a_zoom_switchboard5";
			uisImgZmSBSwitchDisplay7.spriteName = "tuuro_a_zoom_switchboard6";
			uisImgZmSBSwitchDisplay8.spriteName = "tuuro_a_zoom_switchboard6";
			uisImgZmSBSwitchDisplay9.spriteName = "tuuro_a_zoom_switchboard5";
			uisImgZmSBSwitchDisplay10.spriteName = "tuuro_a_zoom_switchboard6";
			uisImgZmSBSwitchDisplay11.spriteName = "tuuro_a_zoom_switchboard5";
			uisImgZmSBSwitchDisplay12.spriteName = "tuuro_a_zoom_switchboard6";
		}
	}

	/// <summary>
	/// SBスイッチカバー緊急停止ボタン オープン処理
	/// </summary>
	private IEnumerator scSBCoverOpenTalk() {
		// Started by name through StartCoroutine, so a rename must change that string too. The
		// discovery flag is set only after the half-second wait.
		yield return new WaitForSeconds (0.5f);

		bSBSwitchDiscoveryTalk = true;
		arrTalk = new string[]{"3", "16"};
		gcTalkMng.setIdolBalloonTalk(arrTalk);
	}

	/// <summary>
	/// SBスイッチカバー緊急停止ボタン暗証番号入力処理
	/// </summary>
	/// <param name="iBtnNo">ボタン</param>
	private void inputSBSwitchPw(int iBtnNo) {
		
		// Input is locked once gimmick 7 is saved.
		if (gcPPMng.iGimmickClear3_7 == 1) {
			return;
		}
		
		AudioManager.instance.playSE ("kachi");				// ボタン音
		
		switch (iBtnNo) {
		case 1:		// 1
			// Each switch toggles between 5 and 6, which also serve as the sprite suffixes. Any
			// other starting value becomes 5 on the first press.
			if (iSBSwitchPwInput1 == 5) {
				iSBSwitchPwInput1 = 6;
			} else{
				iSBSwitchPwInput1 = 5;
			}
			uisImgZmSBSwitchDisplay1.spriteName = "tuuro_a_zoom_switchboard" + iSBSwitchPwInput1.ToString();							// 画像切り替え
			break;
		case 2:		// 2
			if (iSBSwitchPwInput2 == 5) {
				iSBSwitchPwInput2 = 6;
			} else{
				iSBSwitchPwInput2 = 5;
			}
			uisImgZmSBSwitchDisplay2.spriteName = "tuuro_a_zoom_switchboard" + iSBSwitchPwInput2.ToString();							// 画像切り替え
			break;
		case 3:		// 3
			if (iSBSwitchPwInput3 == 5) {
				iSBSwitchPwInput3 = 6;
			} else{
				iSBSwitchPwInput3 = 5;
			}
			uisImgZmSBSwitchDisplay3.spriteName = "tuuro_a_zoom_switchboard" + iSBSwitchPwInput3.ToString();							// 画像切り替え
			break;
		case 4:		// 4
			if (iSBSwitchPwInput4 == 5) {
				iSBSwitchPwInput4 = 6;
			} else{
				iSBSwitchPwInput4 = 5;
			}
			uisImgZmSBSwitchDisplay4.spriteName = "tuuro_a_zoom_switchboard" + iSBSwitchPwInput4.ToString();							// 画像切り替え
			break;
		case 5:		// 5
			if (iSBSwitchPwInput5 == 5) {
				iSBSwitchPwInput5 = 6;
			} else{
				iSBSwitchPwInput5 = 5;
			}
			uisImgZmSBSwitchDisplay5.spriteName = "tuuro_a_zoom_switchboard" + iSBSwitchPwInput5.ToString();							// 画像切り替え
			break;
		case 6:		// 6
			if (iSBSwitchPwInput6 == 5) {
				iSBSwitchPwInput6 = 6;
			} else{
				iSBSwitchPwInput6 = 5;
			}
			uisImgZmSBSwitchDisplay6.spriteName = "tuuro_a_zoom_switchboard" + iSBSwitchPwInput6.ToString();							// 画像切り替え
			break;
		case 7:		// 7
			if (iSBSwitchPwInput7 == 5) {
				iSBSwitchPwInput7 = 6;
			} else{
				iSBSwitchPwInput7 = 5;
			}
			uisImgZmSBSwitchDisplay7.spriteName = "tuuro_a_zoom_switchboard" + iSBSwitchPwInput7.ToString();							// 画像切り替え
			break;
		case 8:		// 8
			if (iSBSwitchPwInput8 == 5) {
				iSBSwitchPwInput8 = 6;
			} else{
				iSBSwitchPwInput8 = 5;
			}
			uisImgZmSBSwitchDisplay8.spriteName = "tuuro_a_zoom_switchboard" + iSBSwitchPwInput8.ToString();							// 画像切り替え
			break;
		case 9:		// 9
			if (iSBSwitchPwInput9 == 5) {
				iSBSwitchPwInput9 = 6;
			} else{
				iSBSwitchPwInput9 = 5;
			}
			uisImgZmSBSwitchDisplay9.spriteName = "tuuro_a_zoom_switchboard" + iSBSwitchPwInput9.ToString();							// 画像切り替え
			break;
		case 10:		// 10
			if (iSBSwitchPwInput10 == 5) {
				iSBSwitchPwInput10 = 6;
			} else{
				iSBSwitchPwInput10 = 5;
			}
			uisImgZmSBSwitchDisplay10.spriteName = "tuuro_a_zoom_switchboard" + iSBSwitchPwInput10.ToString();							// 画像切り替え
			break;
		case 11:		// 11
			if (iSBSwitchPwInput11 == 5) {
				iSBSwitchPwInput11 = 6;
			} else{
				iSBSwitchPwInput11 = 5;
			}
			uisImgZmSBSwitchDisplay11.spriteName = "tuuro_a_zoom_switchboard" + iSBSwitchPwInput11.ToString();							// 画像切り替え
			break;
		case 12:		// 12
			if (iSBSwitchPwInput12 == 5) {
				iSBSwitchPwInput12 = 6;
			} else{
				iSBSwitchPwInput12 = 5;
			}
			uisImgZmSBSwitchDisplay12.spriteName = "tuuro_a_zoom_switchboard" + iSBSwitchPwInput12.ToString();							// 画像切り替え
			break;
		}
		
		// The twelve values join into twelve characters, which are compared with
		// strSBSwitchPwAnswer. For example, all switches at 5 with switch 3 pressed once more give
		// 556555555555.
		strSBSwitchPwText = iSBSwitchPwInput1.ToString () + iSBSwitchPwInput2.ToString () + iSBSwitchPwInput3.ToString () + iSBSwitchPwInput4.ToString () + iSBSwitchPwInput5.ToString () + iSBSwitchPwInput6.ToString () + iSBSwitchPwInput7.ToString () + iSBSwitchPwInput8.ToString () + iSBSwitchPwInput9.ToString () + iSBSwitchPwInput10.ToString () + iSBSwitchPwInput11.ToString () + iSBSwitchPwInput12.ToString ();

		// チェック

		if (strSBSwitchPwText == strSBSwitchPwAnswer) {
			// 音の代用でシェイク演出
			gcGameMng.setAllBtnActive(false);	// 演出終了まで押せないように
			// On a match, the buttons are turned off, gimmick 7 is saved and the colour components
			// are enabled. chgColorWhite resets and reverses this same set, with the same gimmick
			// 2 condition on twcImgStep.
			gcPPMng.setPPGimmickClear (7, true, iRoomNo);
			uisImgZmSBSwitchLock.spriteName = "tuuro_a_zoom_switchboard4";
			goImgShake.SetActive (true);
			// 色判定をOn
			twcImgBgView1.enabled = true;
			twcImgDoorToiletBase.enabled = true;
			twcImgDoorToiletLock.enabled = true;
			twcImgBgView2.enabled = true;
			twcImgDoorExit.enabled = true;
			twcImgDoorExitPaper.enabled = true;
			twcImgShake.enabled = true;
			if (gcPPMng.iGimmickClear3_2 == 0) {
				twcImgStep.enabled = true;
			}
			twcSwitchBoard.enabled = true;
			twcImgTrunk.enabled = true;
			twcImgBgView3.enabled = true;
			twcImgDoor.enabled = true;
			twcImgZmSBoardBase.enabled = true;
			twcImgZmSBCoverBase.enabled = true;
			twcImgZmSBCoverDisplay1.enabled = true;
			twcImgZmSBCoverDisplay2.enabled = true;
			twcImgZmSBCoverDisplay3.enabled = true;
			twcImgZmSBCoverDisplay4.enabled = true;
			twcImgZmSBSwitchDisplay1.enabled = true;
			twcImgZmSBSwitchDisplay2.enabled = true;
			twcImgZmSBSwitchDisplay3.enabled = true;
			twcImgZmSBSwitchDisplay4.enabled = true;
			twcImgZmSBSwitchDisplay5.enabled = true;
			twcImgZmSBSwitchDisplay6.enabled = true;
			twcImgZmSBSwitchDisplay7.enabled = true;
			twcImgZmSBSwitchDisplay8.enabled = true;
			twcImgZmSBSwitchDisplay9.enabled = true;
			twcImgZmSBSwitchDisplay10.enabled = true;
			twcImgZmSBSwitchDisplay11.enabled = true;
			twcImgZmSBSwitchDisplay12.enabled = true;
			twcImgZmDoorExitBg.enabled = true;
			twcImgZmDoorExitShake.enabled = true;
			twcImgZmDoorExitDoorBase.enabled = true;
			twcZmDoorExitPaper.enabled = true;
			goImgZmDoorExitShake.SetActive (true);

			// The talk comes half a second later, from scSBSwitchPwCorrect.
			StartCoroutine ("scSBSwitchPwCorrect");
		}
	}
	
	/// <summary>
	/// SBスイッチスイッチボタン暗証番号 正解処理
	/// </summary>
	private IEnumerator scSBSwitchPwCorrect() {
		yield return new WaitForSeconds (0.5f);

		arrTalk = new string[]{"3", "18"};
		gcTalkMng.setIdolBalloonTalk(arrTalk);
	}

	/// <summary>
	/// 色戻し処理
	/// </summary>
	private void chgColorWhite() {

		// Reset
		twcImgBgView1.Reset();
		// Reached from Update once the shake count is met. Each component enabled by
		// inputSBSwitchPw is reset in this first pass, then played in reverse in the second.
		twcImgDoorToiletBase.Reset();
		twcImgDoorToiletLock.Reset();
		twcImgBgView2.Reset();
		twcImgDoorExit.Reset();
		twcImgDoorExitPaper.Reset();
		twcImgShake.Reset();
		if (gcPPMng.iGimmickClear3_2 == 0) {
			twcImgStep.Reset();
		}
		twcSwitchBoard.Reset();
		twcImgTrunk.Reset();
		twcImgBgView3.Reset();
		twcImgDoor.Reset();
		twcImgZmSBoardBase.Reset();
		twcImgZmSBCoverBase.Reset();
		twcImgZmSBCoverDisplay1.Reset();
		twcImgZmSBCoverDisplay2.Reset();
		twcImgZmSBCoverDisplay3.Reset();
		twcImgZmSBCoverDisplay4.Reset();
		twcImgZmSBSwitchDisplay1.Reset();
		twcImgZmSBSwitchDisplay2.Reset();
		twcImgZmSBSwitchDisplay3.Reset();
		twcImgZmSBSwitchDisplay4.Reset();
		twcImgZmSBSwitchDisplay5.Reset();
		twcImgZmSBSwitchDisplay6.Reset();
		twcImgZmSBSwitchDisplay7.Reset();
		twcImgZmSBSwitchDisplay8.Reset();
		twcImgZmSBSwitchDisplay9.Reset();
		twcImgZmSBSwitchDisplay10.Reset();
		twcImgZmSBSwitchDisplay11.Reset();
		twcImgZmSBSwitchDisplay12.Reset();
		twcImgZmDoorExitBg.Reset();
		twcImgZmDoorExitShake.Reset();
		twcImgZmDoorExitDoorBase.Reset();
		twcZmDoorExitPaper.Reset();
		
		// Play
		twcImgBgView1.PlayReverse();
		twcImgDoorToiletBase.PlayReverse();
		twcImgDoorToiletLock.PlayReverse();
		twcImgBgView2.PlayReverse();
		twcImgDoorExit.PlayReverse();
		twcImgDoorExitPaper.PlayReverse();
		twcImgShake.PlayReverse();
		if (gcPPMng.iGimmickClear3_2 == 0) {
			twcImgStep.PlayReverse();
		}
		twcSwitchBoard.PlayReverse();
		twcImgTrunk.PlayReverse();
		twcImgBgView3.PlayReverse();
		twcImgDoor.PlayReverse();
		twcImgZmSBoardBase.PlayReverse();
		twcImgZmSBCoverBase.PlayReverse();
		twcImgZmSBCoverDisplay1.PlayReverse();
		twcImgZmSBCoverDisplay2.PlayReverse();
		twcImgZmSBCoverDisplay3.PlayReverse();
		twcImgZmSBCoverDisplay4.PlayReverse();
		twcImgZmSBSwitchDisplay1.PlayReverse();
		twcImgZmSBSwitchDisplay2.PlayReverse();
		twcImgZmSBSwitchDisplay3.PlayReverse();
		twcImgZmSBSwitchDisplay4.PlayReverse();
		twcImgZmSBSwitchDisplay5.PlayReverse();
		twcImgZmSBSwitchDisplay6.PlayReverse();
		twcImgZmSBSwitchDisplay7.PlayReverse();
		twcImgZmSBSwitchDisplay8.PlayReverse();
		twcImgZmSBSwitchDisplay9.PlayReverse();
		twcImgZmSBSwitchDisplay10.PlayReverse();
		twcImgZmSBSwitchDisplay11.PlayReverse();
		twcImgZmSBSwitchDisplay12.PlayReverse();
		twcImgZmDoorExitBg.PlayReverse();
		twcImgZmDoorExitShake.PlayReverse();
		twcImgZmDoorExitDoorBase.PlayReverse();
		twcZmDoorExitPaper.PlayReverse();

		// With colours restored, the shake images go away and the exit door papers, mic and panel
		// change. setQuizResult hides goZmDoorExitPanel again when the quiz is passed.
		goImgShake.SetActive (false);					// シェイク非アクティブ
		goImgZmDoorExitShake.SetActive (false);			// シェイク非アクティブ
		uisImgDoorExitPaper.spriteName = "tuuro_a_paper2";		// 準備中のDoor扉表面の紙変更
		goImgDoorExitMic.SetActive (true);
		uisZmDoorExitPaper.spriteName = "tuuro_b_paper2";		// 準備中のDoor扉表面の紙変更
		goZmDoorExitMic.SetActive (true);
		goZmDoorExitPanel.SetActive (true);

		// All@サングラス消滅
		GameObject goIcon = gcGameMng.goItemIcon.transform.FindChild("IconSunglasses(Clone)").gameObject;
		// The sunglasses icon is found by its clone name and consumed, so it must still be under
		// goItemIcon.
		GameBtnMng gbmIcon = goIcon.GetComponent<GameBtnMng>();
		// Saving gimmick 8 next is the second condition, along with bShakeEnd, that keeps Update
		// from sampling again.
		gcItemMng.setItemCost(goIcon, gbmIcon);

		// ギミック処理
		gcPPMng.setPPGimmickClear (8, true, iRoomNo);
	}
	
	/// <summary>
	/// Zm内 扉上のパネルクイズクリアチェック処理
	/// </summary>
	private void chkZmExitPanel() {
		
		// The quiz opens only when getCollectionClearState returns nonzero. With 0, a full-body
		// talk plays and the current zoom stays open.
		if (gcPPMng.getCollectionClearState () == 0) {
			// 全ルームクリアしていないなら
			arrTalk = new string[]{"3", "22"};
			gcTalkMng.setIdolFullBodyTalk(arrTalk);
			return;
		}
		
		// 全ルームクリアしていたらクイズ挑戦可
		ctrlZmIn ("QuizPanel");
	}
	
	/// <summary>
	/// 中央の扉のQuiz開始
	/// </summary>
	private void setQuizStart() {
		
		// Clearing bQuizGenerateFirst makes the next setQuizGenerate call end the hint talk
		// started below. This method shows no question itself; that is left to setQuizGenerate.
		bQuizGenerateFirst = false;
		
		uisImgZmQuizPanelBase.spriteName = "tuuro_b_zoom_door2_on";
		uisImgZmQuizPanelDisplay.spriteName = "tuuro_b_zoom_door6";
		
		goZmQuizPanelBtn.SetActive(false);
		
		goZmQuizPanelAnswerBtn.SetActive(true);
		
		// ヒント
		arrTalk = new string[]{"3", "25"};
		gcTalkMng.setIdolBalloonTalk(arrTalk);
	}
	
	/// <summary>
	/// クイズ問題生成処理
	/// </summary>
	public void setQuizGenerate() {
		
		// 最初の１回
		if (!bQuizGenerateFirst) {
			// Only the first question after setQuizStart closes the balloon talk.
			bQuizGenerateFirst = true;
			gcTalkMng.setIdolBalloonTalkEnd ();
		}
		
		// Integer Random.Range excludes its upper bound, so the index always falls inside the
		// pool. Removing the drawn number means no question repeats within one run. Five draws
		// from fifteen leave ten, and only ctrlZmIn refills the pool.
		int iQuizIdx = Random.Range(0, QuizList.Count);
		iQuizNo = QuizList[iQuizIdx];
		QuizList.Remove (iQuizNo);
		// Format 00 pads to two digits: question 7 uses sprite suffix 07, and question 12 uses 12.
		uisImgZmQuizPanelDisplay.spriteName = "tuuro_b_zoom_doortext" + iQuizNo.ToString ("00");				// 画像切り替え
		
		// iQuizCount counts questions shown, not answers given. chkQuizAnswer compares it with
		// iQuizAppearNum.
		iQuizCount++;
		
		// Each question number maps to one answer number; for example, question 10 expects 8 and
		// question 14 expects 1.
		if (iQuizNo == 1) {
			iQuizAnswerNo = 6;
		} else if (iQuizNo == 2) {
			iQuizAnswerNo = 4;
		} else if (iQuizNo == 3) {
			iQuizAnswerNo = 3;
		} else if (iQuizNo == 4) {
			iQuizAnswerNo = 5;
		} else if (iQuizNo == 5) {
			iQuizAnswerNo = 5;
		} else if (iQuizNo == 6) {
			iQuizAnswerNo = 3;
		} else if (iQuizNo == 7) {
			iQuizAnswerNo = 6;
		} else if (iQuizNo == 8) {
			iQuizAnswerNo = 5;
		} else if (iQuizNo == 9) {
			iQuizAnswerNo = 2;
		} else if (iQuizNo == 10) {
			iQuizAnswerNo = 8;
		} else if (iQuizNo == 11) {
			iQuizAnswerNo = 4;
		} else if (iQuizNo == 12) {
			iQuizAnswerNo = 2;
		} else if (iQuizNo == 13) {
			iQuizAnswerNo = 7;
		} else if (iQuizNo == 14) {
			iQuizAnswerNo = 1;
		} else if (iQuizNo == 15) {
			iQuizAnswerNo = 4;
		}
	}
	
	/// <summary>
	/// Quiz回答処理
	/// </summary>
	/// <param name="iAnswer">回答番号</param>
	private void chkQuizAnswer(int iAnswer) {
		
		AudioManager.instance.playSE("commonClick");
		
		// A wrong answer only leaves iQuizCorrectNum lower; nothing is reported until the result.
		if (iQuizAnswerNo == iAnswer) {
			// 正解チェック
			iQuizCorrectNum++;
		}
		
		// Trace with five questions: after the fifth answer, iQuizCount is 5, which is not below
		// 5, so the result is judged. Every answer must be right, so 4 out of 5 fails.
		if (iQuizCount < iQuizAppearNum) {
			// 出題数以下ならまだまだ続く
			setQuizGenerate();
		} else {
			// 出題数以上ならチェック
			if (iQuizCorrectNum == iQuizAppearNum) {
				setQuizResult (true);
			} else {
				setQuizResult (false);
			}
		}
	}
	
	/// <summary>
	/// クイズ結果処理
	/// </summary>
	private void setQuizResult (bool bResult) {
		
		// A pass saves gimmick 9, which stops ctrlZmIn from resetting the quiz, and enables
		// bcZmDoorExitDoor.
		if (bResult) {
			AudioManager.instance.playSE ("correct");						// SE 正解（開錠）鳴らす
			uisImgZmQuizPanelDisplay.spriteName = "tuuro_b_zoom_door3";
			goZmQuizPanelAnswerBtn.SetActive(false);
			uisImgZmDoorExitDoorBase.spriteName = "tuuro_b_door2";		// 締まっていた扉の明かりが消えた
			goZmDoorExitPanel.SetActive (false);
			goImgDoorExitLockOpen.SetActive (false);
			goImgDoorExitPanel.SetActive (false);
			uisImgDoorExit.spriteName = "tuuro_a_door2";					// 準備中の扉表面、開けるモードに変更
			bcZmDoorExitDoor.enabled = true;
			
			// ギミック処理
			gcPPMng.setPPGimmickClear (9, true, iRoomNo);
			
		} else {
			// A fail shows the number of correct answers as a sprite suffix; 3 right gives suffix
			// 3. Nothing is saved, so reopening the panel starts a new quiz.
			AudioManager.instance.playSE ("incorrect");						// SE 間違い音
			uisImgZmQuizPanelDisplay.spriteName = "tuuro_b_zoom_door4";
			uisImgZmQuizPanelErrorNoticeNum.spriteName = "tuuro_b_zoom_number" + iQuizCorrectNum.ToString ();
			goZmQuizPanelErrorNotice.SetActive (true);
			StartCoroutine ("scQuizInCorrect");
		}
	}
	
	/// <summary>
	/// Quiz不正解制御
	/// </summary>
	private IEnumerator scQuizInCorrect() {
		// Started by name from setQuizResult. The talk comes one second after the error notice is
		// shown.
		yield return new WaitForSeconds (1f);
		arrTalk = new string[]{"3", "31"};
		gcTalkMng.setIdolFullBodyTalk(arrTalk);
	}
	
	/// <summary>
	/// 正解の扉調査処理
	/// </summary>
	private void chkExitDoor() {
		
		arrTalk = new string[]{"3", "28"};
		gcTalkMng.setIdolFullBodyTalk(arrTalk);
	}
	
	/// <summary>
	/// 最終選択子処理
	/// </summary>
	public void chkEndingFinal (string strAnswer) {
		
		// Only the exact text Yes loads the EndingPre scene. Anything else, including null, closes
		// the zoom with the default empty name, so no other zoom reopens.
		if (strAnswer == "Yes") {
			Application.LoadLevel ("EndingPre");
		} else {
			ctrlZmOut ();
		}
	}

	#endregion
	
}
