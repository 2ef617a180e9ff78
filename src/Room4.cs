/*
 * Runs the fourth room's puzzle scene. Unity's Awake, Start and Update hand off to the base
 * class's objAwake, objStart and objUpdate, and the other private methods handle zooms, items and
 * two code puzzles. ctrlZmIn and ctrlZmOut always call setZmInactive first, so only the requested
 * zoom panel shows. Puzzle progress is read from gcPPMng flags such as iGimmickClear4_2 to 4_5 and
 * saved with setPPGimmickClear, and used items are consumed through gcItemMng. Short coroutines,
 * started by method name, delay talks so they appear after a sound or an opening.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Room4 : Room4Obj {
	/*____________________________________________*/
	/* トーク配列 */
	private string[] arrTalk;
	/*____________________________________________*/
	
	/*____________________________________________*/
	public Room4(){}
	/*____________________________________________*/
	private void Awake() {
		/* 初期設定 */
		objAwake();
	}
	/*____________________________________________*/
	private void Start () {
		// objStart runs before the view is chosen, so objects already restored or destroyed from
		// saved progress are in place when setMainView shows view 1.
		objStart();
		
		gcPPMng.iLastRoomNo = 4;
		// Room 4 is recorded as the last room, and any other saved view number is replaced, so
		// this room always opens on view 1.
		if( gcPPMng.iLastViewNo != 1 ) {
			gcPPMng.iLastViewNo = 1;
		}
		setMainView( gcPPMng.iLastViewNo );
		
		// 部屋にロードしたとき
		if( gcPPMng.iLateRoom4 == 0 ) {
			gcPPMng.setPPEtcData( "iLateRoom4", 1 );
			gcGameMng.goTitleEffect.SetActive( true );
			// ここでフッターボタン等を一端タップできなくする
			gcGameMng.goNoCollision.gameObject.SetActive( true );
			gcGameMng.setFooterBtnActive( false );
		}
		
		AudioManager.instance.stopSound();
	}
	/*____________________________________________*/
	private void Update () {
		/* 固定処理 */
		objUpdate();
	}
	/*____________________________________________*/
	public void setDoorClearGbm() {
	}
	/*____________________________________________*/
	private void setMainView( int iViewNo = 0 ) {
		/* シーンのデフォルトビュー */
		gcPPMng.iLastViewNo = iViewNo;
		
		// カメラ撮影シーンのチェック
		gcGameMng.setCheckSceneViewNo();
		
		// SE
		AudioManager.instance.playSE( "commonClick" );
		
		// The view number was stored in gcPPMng first, so setCheckSceneViewNo, setSceneDefaultView
		// and setLastViewData all work from the same new value.
		gcGameMng.setSceneDefaultView( gcPPMng.iLastViewNo );
		
		if( gcPPMng.iLastViewNo == 1 ) {
		} else if( gcPPMng.iLastViewNo == 2 ) {
		} else if( gcPPMng.iLastViewNo == 3 ) {
		}
		
		// 左右移動ボタンは非表示にする
		gcGameMng.setFooterRoomChangeBtnNonActive();
		
		gcPPMng.setLastViewData();
	}
	/*____________________________________________*/
	private bool bChkItemName( string strItemName ){
		// Only the empty string is rejected; a null name compares unequal to string.Empty and
		// returns true.
		if( strItemName == string.Empty ) {
			return false;
		}
		return true;
	}
	/*____________________________________________*/
	private void setAllItemChoiceOff() {
		/* アイテム選択ON→OFFに戻す */
		gcItemMng.setOffItemIconChoiceOtherBg( 0 );
		// Clears every trace of the current item selection after an item is obtained; the argument
		// array is passed to ctrlZmItemOut as it stands.
		gcItemMng.setItemIconChoiceInit();
		gcItemMng.ctrlZmItemOut( new string[]{ "0", "all" } );
	}
	/*____________________________________________*/
	/* アイテム入手 */
	private void getItem( string strItemName ) {
		// Empty names never reach the item manager, and the selection is reset only when
		// getItemCommon reports success.
		if( !bChkItemName( strItemName ) ) {
			return;
		}
		/* アイテム手に入れる */
		if( gcItemMng.getItemCommon( strItemName ) ){
			setAllItemChoiceOff();
			switch( strItemName ) {
				case "Step":	break;
			}
		}
	}
	/*____________________________________________*/
	/* ズームイン */
	private void ctrlZmIn( string strZmName ) {
		// setZmInactive also switches gcGameMng.goZm off, so it has to run before the zoom root is
		// turned back on below, or the previous zoom panel would stay visible beside the new one.
		setZmInactive();
		// Stored in gcGameMng while the zoom is open; ctrlZmOut clears it again.
		gcGameMng.strSaveZmName = strZmName;
		AudioManager.instance.playSE( "commonClick" );
		gcGameMng.goZm.gameObject.SetActive( true );
		gcGameMng.bZm = true;
		gcGameMng.setFooterBtnZmIn( strZmName );
		switch( strZmName ) {
			/* 洗面台 */
			case "WashBasin":
				// Both water images follow bWashBasinWater, which ctrlWashStandWater toggles, so
				// the tap state survives closing and reopening this zoom.
				if( bWashBasinWater ) {
					goImgZmWashBasinWater.SetActive( true );
					goImgWashBasinWater.SetActive( true );
				} else {
					goImgZmWashBasinWater.SetActive( false );
					goImgWashBasinWater.SetActive( false );
				}
				goZm1ImgDark.SetActive( true );
				goZmWashBasin.SetActive( true );
				break;
			/* トイレ個室 */
			case "ToiletPartitionRoom":
				goZm1ImgDark.SetActive( true );
				goZmTPRoom.SetActive( true );
				break;
			/* ポスター */
			case "Poster":
				arrTalk = new string[]{ "4", "7" };
				gcTalkMng.setIdolBalloonTalk( arrTalk );
				goZm1ImgDark.SetActive( true );
				goZmPoster.SetActive( true );
				break;
			/* トイレスイッチ */
			case "ToiletSwitch":
				// The hint talk plays only until the switch code is solved, which chkTSwitchInput
				// records as gimmick 2.
				if( gcPPMng.iGimmickClear4_2 != 1 ) {
					arrTalk = new string[]{ "4", "9" };
					gcTalkMng.setIdolBalloonTalk( arrTalk );
				}
				goZm1ImgDark.SetActive( true );
				goZmTSwitch.SetActive( true );
				break;
			/* 洗面台-ドア */
			case "WashStand":
				goZmWashStandDoor.SetActive( true );
				// The ribbon shows only while iRibbonGet is 0; objStart destroys it once it has
				// been taken.
				if( gcPPMng.iRibbonGet == 0 ) {
					goZmWashStandRibbon.SetActive( true );
				}
				// The wash stand and ceiling zooms use the second dark overlay instead of
				// goZm1ImgDark.
				goZm1_2ImgDark.SetActive( true );
				goZmWashStand.SetActive( true );
				break;
			/* 天井 */
			case "CeilingPanel":
				AudioManager.instance.playSE( "hashigo" );
				// All buttons stay off during the 1.5 second wait in scZmCeilingPanel, which turns
				// them back on and only then shows the ceiling zoom.
				gcGameMng.setAllBtnActive( false );
				StartCoroutine( "scZmCeilingPanel" );
				break;
		}
	}
	/*____________________________________________*/
	/* 天井処理 */
	private IEnumerator scZmCeilingPanel() {
		yield return new WaitForSeconds( 1.5f );
		gcGameMng.setAllBtnActive( true );
		// Before the dial code is solved a talk plays; after it, the panel appears open with marks
		// 1, 6 and 3, the same digits strCPanelPwAnswer "163" expects.
		if( gcPPMng.iGimmickClear4_5 == 0 ) {
			arrTalk = new string[]{ "4", "20" };
			gcTalkMng.setIdolBalloonTalk( arrTalk );
		} else {
			uisImgZmCPanelOnlyLock.spriteName = "toilet_a_zoom_ceiling5";
			goZmCPanelOnlyOpen.SetActive( true );
			uisImgZmCPanelOnlyDisplay1.spriteName = "toilet_a_ceilingmark1";
			uisImgZmCPanelOnlyDisplay2.spriteName = "toilet_a_ceilingmark6";
			uisImgZmCPanelOnlyDisplay3.spriteName = "toilet_a_ceilingmark3";
			goZmCPanelOnly.SetActive( true );
		}
		goZm1_2ImgDark.SetActive( true );
		goZmCPanel.SetActive( true );
	}
	/*____________________________________________*/
	public void setStepCutInLeave() {
	}
	/*____________________________________________*/
	/* ズームアウト */
	private void ctrlZmOut( string strZmName = "" ) {
		setZmInactive();
		gcGameMng.strSaveZmName = string.Empty;
		AudioManager.instance.playSE( "commonClick" );
		gcGameMng.bZm = false;
		gcGameMng.setFooterBtnZmOut();
		
		// トイレ個室から出るとき
		if( strZmName == "Poster" || strZmName == "ToiletSwitch" ) {
			ctrlZmIn( "ToiletPartitionRoom" );
		}
		gcGameMng.setFooterRoomChangeBtnNonActive();
	}
	/*____________________________________________*/
	/* Zm全体非アクティブ */
	private void setZmInactive() {
		// Hides every zoom panel, both dark overlays and the zoom root; ctrlZmIn and ctrlZmOut
		// both start here.
		goZmWashBasin.SetActive( false );
		goZmTPRoom.SetActive( false );
		goZmPoster.SetActive( false );
		goZmTSwitch.SetActive( false );
		goZmWashStand.SetActive( false );
		goZmCPanel.SetActive( false );
		
		goZm1ImgDark.SetActive( false );
		goZm1_2ImgDark.SetActive( false );
		
		gcGameMng.goZm.gameObject.SetActive( false );
	}
	/*____________________________________________*/
	/* 洗面台-水出す */
	private void ctrlWashStandWater() {
		// Flips the flag and keeps the scene image and the zoom image showing the same state.
		if( bWashBasinWater ) {
			bWashBasinWater = false;
			goImgZmWashBasinWater.SetActive( false );
			goImgWashBasinWater.SetActive( false );
		} else {
			bWashBasinWater = true;
			goImgZmWashBasinWater.SetActive( true );
			goImgWashBasinWater.SetActive( true );
		}
	}
	/*____________________________________________*/
	/* 洗面台-ドア開く */
	private void openWashStandDoor() {
		// The door opens if the toilet key is the chosen item or gimmick 3 is already saved, so a
		// door opened once needs no key again.
		if( gcItemMng.chkTargetItemChoice( "ToiletKey" ) || gcPPMng.iGimmickClear4_3 == 1 ) {
			// Only the first opening consumes the key: its icon is found by clone name under
			// goItemIcon, charged with setItemCost, and gimmick 3 is saved so later openings skip
			// this block.
			if( gcPPMng.iGimmickClear4_3 == 0 ) {
				GameObject goTemp = gcGameMng.goItemIcon.transform.FindChild( "IconToiletKey(Clone)" ).gameObject;
				GameBtnMng gbmTemp = goTemp.GetComponent<GameBtnMng>();
				gcItemMng.setItemCost( goTemp, gbmTemp );
				gcPPMng.setPPGimmickClear( 3, true, 4 );
			}
			AudioManager.instance.playSE( "doorOpen" );
			goZmWashStandDoor.SetActive( false );
			// While the ribbon is uncollected, buttons are switched off and the ribbon talk
			// follows 0.5 seconds later.
			if( gcPPMng.iRibbonGet == 0 ) {
				gcGameMng.setAllBtnActive( false );
				StartCoroutine( "scWashStandOpen" );
			}
		} else {
			AudioManager.instance.playSE( "doorNotOpen" );
		}
	}
	/*____________________________________________*/
	/* 洗面台-ドア開く-会話 */
	private IEnumerator scWashStandOpen() {
		yield return new WaitForSeconds(0.5f);
		arrTalk = new string[]{ "4", "14" };
		gcTalkMng.setIdolBalloonTalk( arrTalk );
	}
	/*____________________________________________*/
	/* トイレ個室-蓋開ける-2種類アニメ */
	private void ctrlToiletSeat( string strAct ) {
		AudioManager.instance.playSE( "commonClick" );
		// iToiletSeatState starts at 0. Open from 0 shows seat 2 open (state 1), Open again shows
		// seat 1 open (state 2); Close reverses this: from 2 it closes seat 1 (state 1), from 1 it
		// closes seat 2 (state 0). Close at 0 does nothing.
		if( strAct == "Open" ) {
			switch( iToiletSeatState ) {
				case 1:
					goZmTPRoomSeatOpen1.SetActive( true );
					goZmTPRoomSeatClose1.SetActive( false );
					iToiletSeatState = 2;
					break;
				default:
					goZmTPRoomSeatOpen2.SetActive( true );
					goZmTPRoomSeatClose2.SetActive( false );
					iToiletSeatState = 1;
					break;
			}
		} else {
			switch( iToiletSeatState ) {
				case 1:
					goZmTPRoomSeatOpen2.SetActive( false );
					goZmTPRoomSeatClose2.SetActive( true );
					iToiletSeatState = 0;
					break;
				case 2:
					goZmTPRoomSeatOpen1.SetActive( false );
					goZmTPRoomSeatClose1.SetActive( true );
					iToiletSeatState = 1;
					break;
				default:
					break;
			}
		}
	}
	/*____________________________________________*/
	/* トイレスイッチ入力 */
	private void inputTSwitch( int iInputNo ) {
		// Once the switch code is solved, presses are ignored even though the switch zoom can
		// still be opened.
		if( gcPPMng.iGimmickClear4_2 == 1 ) {
			return;
		}
		AudioManager.instance.playSE( "commonClick" );
		strTSwitchText = strTSwitchText + iInputNo.ToString();
		chkTSwitchInput();
	}
	/// <summary>
	/// Checks the buffer against strTSwitchWord "2314" after each press: 2, 3 and 1 keep matching
	/// the prefix and 4 completes it. A press that breaks the prefix, e.g. 2 then 1 giving "21",
	/// clears the whole buffer including that press. A match drops the key, saves gimmick 2 and
	/// destroys the buttons so no more input arrives.
	/// </summary>
	void chkTSwitchInput() {
		if( strTSwitchText.Length >= strTSwitchWord.Length ) {
			if( strTSwitchText == strTSwitchWord ) {
				AudioManager.instance.playSE( "keyDrop" );
				gcPPMng.setPPGimmickClear( 2, true, 4 );
				goZmTPRoomKey.SetActive( true );
				Destroy( goZmTSwitchBtn );
			} else {
				strTSwitchText = string.Empty;
			}
		} else {
			if( strTSwitchWord.Substring( 0, strTSwitchText.Length ) != strTSwitchText ) {
				strTSwitchText = string.Empty;
			}
		}
	}
	/*____________________________________________*/
	void setTSBtnMaskPress1() {
		// Each press and release pair only shows or hides the click highlight of one of the four
		// switch buttons; digits are recorded in inputTSwitch.
		goImgZmTSwitchClick1.SetActive( true );
	}
	/*____________________________________________*/
	void setTSBtnMaskRelease1() {
		goImgZmTSwitchClick1.SetActive( false );
	}
	/*____________________________________________*/
	void setTSBtnMaskPress2() {
		goImgZmTSwitchClick2.SetActive( true );
	}
	/*____________________________________________*/
	void setTSBtnMaskRelease2() {
		goImgZmTSwitchClick2.SetActive( false );
	}
	/*____________________________________________*/
	void setTSBtnMaskPress3() {
		goImgZmTSwitchClick3.SetActive( true );
	}
	/*____________________________________________*/
	void setTSBtnMaskRelease3() {
		goImgZmTSwitchClick3.SetActive( false );
	}
	/*____________________________________________*/
	void setTSBtnMaskPress4() {
		goImgZmTSwitchClick4.SetActive( true );
	}
	/*____________________________________________*/
	void setTSBtnMaskRelease4() {
		goImgZmTSwitchClick4.SetActive( false );
	}
	/*____________________________________________*/
	/* シーンオブジェクト-扉の前にステップ設置 */
	private void setStep() {
		AudioManager.instance.playSE( "commonClick" );
		// The step target's collider is switched off so it no longer reacts to taps, and the
		// ceiling collider is switched on, which makes the ceiling tappable; objStart sets the
		// same states on reload when gimmick 4 is saved.
		bcItemSetStep.enabled = false;
		goItemSetStep.SetActive( true );
		goImgItemSetStep.SetActive( true );
		bcCeilingPanel.enabled = true;
		// The step is consumed the same way as the toilet key: by clone name under goItemIcon and
		// setItemCost.
		GameObject goTemp = gcGameMng.goItemIcon.transform.FindChild( "IconStep(Clone)" ).gameObject;
		GameBtnMng gbmTemp = goTemp.GetComponent<GameBtnMng>();
		gcItemMng.setItemCost( goTemp, gbmTemp );
		gcPPMng.setPPGimmickClear( 4, true, 4 );
		StartCoroutine( "scSetStep" );
	}
	/*____________________________________________*/
	/* シーンオブジェクト-扉の前にステップ設置-会話処理 */
	private IEnumerator scSetStep() {
		yield return new WaitForSeconds(0.2f);
		arrTalk = new string[]{ "4", "18" };
		gcTalkMng.setIdolBalloonTalk( arrTalk );
	}
	/*____________________________________________*/
	/* 天井板パネル入力 */
	private void inputCPanelPw( string[] argumentArr ) {
		// The dials respond only once the step is placed, saved as gimmick 4.
		if( gcPPMng.iGimmickClear4_4 == 0 ) {
			return;
		}
		AudioManager.instance.playSE( "commonClick" );
		// argumentArr[0] is the dial number 1 to 3 and argumentArr[1] is "Up" or "Down". int.Parse
		// throws on a non-numeric first element, and any other dial or direction changes nothing
		// but still reaches the answer check.
		int iDialNo = int.Parse( argumentArr[ 0 ] );
		string strDirection = argumentArr[ 1 ];
		// Each dial cycles through 1 to iCPanelPwMaxNum and wraps: Up at 6 gives 1, Down at 1
		// gives 6. The display sprite name is the mark prefix followed by the dial value.
		if( strDirection == "Up" ) {
			switch( iDialNo ) {
				case 1:
					if( iCPanelPwInput1 >= iCPanelPwMaxNum ) {
						iCPanelPwInput1 = 1;
					} else {
						iCPanelPwInput1 ++;
					}
					uisImgZmCPanelOnlyDisplay1.spriteName = "toilet_a_ceilingmark" + iCPanelPwInput1.ToString();
					break;
				case 2:
					if( iCPanelPwInput2 >= iCPanelPwMaxNum ) {
						iCPanelPwInput2 = 1;
					} else {
						iCPanelPwInput2 ++;
					}
					uisImgZmCPanelOnlyDisplay2.spriteName = "toilet_a_ceilingmark" + iCPanelPwInput2.ToString();
					break;
				case 3:
					if( iCPanelPwInput3 >= iCPanelPwMaxNum ) {
						iCPanelPwInput3 = 1;
					} else {
						iCPanelPwInput3 ++;
					}
					uisImgZmCPanelOnlyDisplay3.spriteName = "toilet_a_ceilingmark" + iCPanelPwInput3.ToString();
					break;
			}
		} else if( strDirection == "Down" ) {
			switch( iDialNo ) {
				case 1:
					if( iCPanelPwInput1 <= 1 ) {
						iCPanelPwInput1 = iCPanelPwMaxNum;
					} else {
						iCPanelPwInput1 --;
					}
					uisImgZmCPanelOnlyDisplay1.spriteName = "toilet_a_ceilingmark" + iCPanelPwInput1.ToString();
					break;
				case 2:
					if( iCPanelPwInput2 <= 1 ) {
						iCPanelPwInput2 = iCPanelPwMaxNum;
					} else {
						iCPanelPwInput2 --;
					}
					uisImgZmCPanelOnlyDisplay2.spriteName = "toilet_a_ceilingmark" + iCPanelPwInput2.ToString();
					break;
				case 3:
					if( iCPanelPwInput3 <= 1 ) {
						iCPanelPwInput3 = iCPanelPwMaxNum;
					} else {
						iCPanelPwInput3 --;
					}
					uisImgZmCPanelOnlyDisplay3.spriteName = "toilet_a_ceilingmark" + iCPanelPwInput3.ToString();
					break;
			}
		}
		// Dial values never exceed 6, so each adds one digit: the start code is "111", and dials
		// at 1, 6 and 3 give "163".
		strCPanelPwText = iCPanelPwInput1.ToString() + iCPanelPwInput2.ToString() + iCPanelPwInput3.ToString();
		if( strCPanelPwText == strCPanelPwAnswer ) {
			// On a match the dial buttons are destroyed so the dials can't be turned, and gimmick
			// 5 is saved; scZmCeilingPanel shows this solved state on later visits.
			AudioManager.instance.playSE( "key" );
			uisImgZmCPanelOnlyLock.spriteName = "toilet_a_zoom_ceiling5";
			Destroy( goZmCPanelOnlyBtn );
			goZmCPanelOnlyOpen.SetActive( true );
			gcPPMng.setPPGimmickClear( 5, true, 4 );
			StartCoroutine( "scCPanelCorrect" );
		}
	}
	/*____________________________________________*/
	/* 天井板パネル正解時 */
	private IEnumerator scCPanelCorrect() {
		// Uses the full-body talk instead of the balloon talk, half a second after the unlock
		// sound.
		yield return new WaitForSeconds( 0.5f );
		arrTalk = new string[]{ "4", "22" };
		gcTalkMng.setIdolFullBodyTalk( arrTalk );
	}
	/*____________________________________________*/
	private void openCPanel() {
		// Hides the open overlay and the panel, leaving goZmCPanel's other children, such as the
		// shoes object, as they are.
		AudioManager.instance.playSE( "yukaOpen" );
		goZmCPanelOnlyOpen.SetActive( false );
		goZmCPanelOnly.SetActive( false );
	}
	/*____________________________________________*/
}
