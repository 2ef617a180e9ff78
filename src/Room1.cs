using UnityEngine;
using System.Collections;

public class Room1 : Room1Obj {

	// talk string
	string[] arrTalk;

	// Use this for initialization
	void Awake () {
		objAwake();
	}

	void Start () {
		objStart();

		// room number for loop
		gcPPMng.iLastRoomNo = 1;

		// if not view data, set first view.
		if (gcPPMng.iLastViewNo != 1 && gcPPMng.iLastViewNo != 2) {
			gcPPMng.iLastViewNo = 1;
		}
		// room set.
		setMainView (gcPPMng.iLastViewNo);

		// talk intro setting
		if (gcPPMng.iIntroEnd == 0) {
			gcGameMng.goHeaderBtn.SetActive (false);
			goWakeUpCutIn.SetActive (true);
			// The intro flag is saved before the talk starts, so leaving mid-intro never replays
			// the wake-up cut-in.
			gcPPMng.setPPEtcData ("iIntroEnd", 1);
			// talk setting
			arrTalk = new string[2]{"100", "1"};
			gcTalkMng.setIdolBalloonTalk(arrTalk);
		}

		// stopSE
		AudioManager.instance.stopSound ();
		
	}

	// Update is called once per frame
	void Update () {

		objUpdate ();

	}

	/// <summary>
	/// set door button to room clear
	/// </summary>
	public void setDoorClearGbm() {
		gbmDoor.goTarget = goManager;
		gcGameMng.setGbmArg (gbmDoor, "setRoomClear", 1, string.Empty, true);
	}

	/// <summary>
	/// background changing exec
	/// </summary>
	/// <param name="iViewNo">I view no.</param>
	void setMainView (int iViewNo = 0) {

		// The view number is stored before the game manager checks it, because every later step
		// here reads gcPPMng.iLastViewNo and not the argument.
		gcPPMng.iLastViewNo = iViewNo;

		gcGameMng.setCheckSceneViewNo ();

		// SE
		AudioManager.instance.playSE ("commonClick");

		gcGameMng.setSceneDefaultView (gcPPMng.iLastViewNo);
		if (gcPPMng.iLastViewNo == 1) {
			// main 1st view.

		// main 2nd view.
		} else if (gcPPMng.iLastViewNo == 2) {
			// Re-entering view 2 after the manhole opened must freeze its animation at the open
			// sprite and origin position, or it would replay from the closed state.
			if (bManholeOpen) {
				animImgManhole.enabled = false;
				goImgManhole.transform.localPosition = new Vector3 (0f, 0f, 0f);
				uisImgManhole.spriteName = "studio_b_maze2";
			}

		// main 3rd view.
		} else if (gcPPMng.iLastViewNo == 3) {
		}

		// set background changing button gmb argument.
		if (gcPPMng.iLastViewNo - 1 < 1) {
			// From view 1 the left button jumps to the last view, iMaxViewNum, rather than to
			// view 0.
			gcGameMng.setGbmArg (gcGameMng.gbmChgViewBtnL, "setMainView", gcGameMng.iMaxViewNum, string.Empty, false);
		} else {
			gcGameMng.setGbmArg (gcGameMng.gbmChgViewBtnL, "setMainView", gcPPMng.iLastViewNo - 1, string.Empty, false);
		}
		// The right button wraps to view 1 as soon as the next view would pass iMaxViewNum, as the
		// left button wraps as soon as the previous view would drop below 1.
		if (gcGameMng.iMaxViewNum < (gcPPMng.iLastViewNo + 1)) {
			gcGameMng.setGbmArg (gcGameMng.gbmChgViewBtnR, "setMainView", 1, string.Empty, false);
		} else {
			gcGameMng.setGbmArg (gcGameMng.gbmChgViewBtnR, "setMainView", gcPPMng.iLastViewNo + 1, string.Empty, false);
		}

		// save with PlayerPrefs.
		gcPPMng.setLastViewData ();

	}

	/// <summary>
	/// idol standing talk set
	/// </summary>
	void setIntroFullBodyTalk () {
		animWakeUpCutIn.SetBool ("isAppear", false);
		animWakeUpCutIn.SetBool ("isLeave", true);
		gcTalkMng.setIdolBalloonTalkEnd ();
		// talk setting
		arrTalk = new string[2]{"100", "2"};
		gcTalkMng.setIdolFullBodyTalk(arrTalk);
	}

	public void setRoomFirstEffect () {
		// Runs only once per save. The iLateRoom1 flag is written first, so a second call does
		// nothing.
		if (gcPPMng.iLateRoom1 == 0) {
			gcPPMng.setPPEtcData ("iLateRoom1", 1);
			gcTalkMng.setIdolFullBodyTalkEnd (2);
			goIntro.SetActive (true);
			// The no-collision layer and hidden footer block input while goIntro plays.
			gcGameMng.goNoCollision.gameObject.SetActive (true);
			gcGameMng.setFooterBtnActive (false);
		}
	}

	/// <summary>
	/// bCheck use item check
	/// </summary>
	/// <returns><c>true</c>, if chk item name was ised, <c>false</c> otherwise.</returns>
	/// <param name="strItemName">String item name.</param>
	bool bChkItemName (string strItemName) {
		// Only Rimocon and Battery can be picked up in this room; any other name returns before
		// the item manager is asked.
		if (strItemName != "Rimocon" && strItemName != "Battery") {
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// set item not choice case
	/// </summary>
	void setAllItemChoiceOff () {
		// icon choice clear
		gcItemMng.setOffItemIconChoiceOtherBg (0);
		gcItemMng.setItemIconChoiceInit ();
		// zoom item
		string[] arrItem = new string[2]{"0", "all"};
		gcItemMng.ctrlZmItemOut (arrItem);
	}

	/// <summary>
	/// Gets the item.
	/// </summary>
	/// <param name="strItemName">String item name.</param>
	void getItem (string strItemName) {
		if (bChkItemName (strItemName) == false) {
			return;
		}

		// The zoom and item-choice state is changed only when the item manager accepts the pickup.
		if (gcItemMng.getItemCommon (strItemName)) {
			// item choice close all
			setAllItemChoiceOff ();
			switch (strItemName) {
				case "Rimocon":
					// Rimocon pick
					goZmManholeRimocon.gameObject.SetActive (false);
					break;
				case "Battery":
					// Battery pick (talk)
					string[] arrItem = new string[2]{"0", strItemName};
					gcItemMng.ctrlZmItemOut (arrItem);
					break;
			}
		}
	}

	//-------------------------------
	// 拡大表示制御
	//-------------------------------
	/// <summary>
	/// Ctrls the zm in.
	/// </summary>
	/// <param name="strZmName">String object</param>
	void ctrlZmIn (string strZmName) {
		// Every zoom panel and dark backdrop is closed first, so only the one chosen below is
		// visible.
		setZmInactive ();
		gcGameMng.strSaveZmName = strZmName;
		AudioManager.instance.playSE ("commonClick");
		gcGameMng.goZm.gameObject.SetActive (true);
		gcGameMng.bZm = true;
		gcGameMng.setFooterBtnZmIn (strZmName);
		switch (strZmName) {
		case "manhole":
		case "manhole_talkend":
			goZm2ImgDark.gameObject.SetActive (true);
			goZmManhole.gameObject.SetActive (true);
			if (strZmName == "manhole_talkend") {
				// talk setting
				arrTalk = new string[2]{"1", "3"};
				gcTalkMng.setIdolBalloonTalk(arrTalk);
				// For the post-talk manhole zoom, tapping the idol talk is routed back to this
				// room's manager object.
				gcGameMng.gbmIdolTalk.goTarget = goManager;
			}
			break;
		case "door":
			goZm2ImgDark.gameObject.SetActive (true);
			goZmDoor.gameObject.SetActive (true);
			break;
		case "poster":
			goZm2ImgDark.gameObject.SetActive (true);
			goZmPoster.gameObject.SetActive (true);
			// talk setting
			arrTalk = new string[2]{"1", "9"};
			gcTalkMng.setIdolBalloonTalk(arrTalk);
			break;
		case "tv":
			goZm1ImgDark.gameObject.SetActive (true);
			goZmTv.gameObject.SetActive (true);
			break;
		case "Bag":
			goZm1ImgDark.gameObject.SetActive (true);
			goZmBag.gameObject.SetActive (true);
			// The first-visit bag talk plays once per room load, since bTalkBag lives on the
			// component and is not saved. After the bag is opened, a different line repeats on
			// each zoom until the globe is taken.
			if (bTalkBag == false && gcPPMng.iGimmickClear1_4 != 1) {
				bTalkBag = true;
				// talk setting
				arrTalk = new string[2]{"1", "11"};
				gcTalkMng.setIdolBalloonTalk(arrTalk);
			} else if (gcPPMng.iGimmickClear1_4 == 1 && gcPPMng.iGlobeGet != 1) {
				// talk setting (if bag open zoom in)
				arrTalk = new string[2]{"1", "16"};
				gcTalkMng.setIdolBalloonTalk(arrTalk);
			}
			break;
		case "BagLock":
			goZm1ImgDark.gameObject.SetActive (true);
			goZmBagPw.gameObject.SetActive (true);
			if (bTalkBagLock == false) {
				bTalkBagLock = true;
				// talk setting
				arrTalk = new string[2]{"1", "13"};
				gcTalkMng.setIdolBalloonTalk(arrTalk);
			}
			break;
		case "Futa":
			goZm1ImgDark.gameObject.SetActive (true);
			goZmFuta.gameObject.SetActive (true);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Ctrls the zm out.
	/// </summary>
	/// <param name="strZmName">String zoom kind</param>
	void ctrlZmOut (string strZmName = "") {
		setZmInactive ();
		gcGameMng.strSaveZmName = string.Empty;
		AudioManager.instance.playSE ("commonClick");
		gcGameMng.bZm = false;
		gcGameMng.setFooterBtnZmOut ();

		// case door open, talk end
		if (strZmName == "door_open") {
			gcTalkMng.setIdolBalloonTalkEnd ();
		}
	}

	/// <summary>
	/// Sets the zoom in active.
	/// </summary>
	void setZmInactive () {
		goZmManhole.gameObject.SetActive (false);
		goZmDoor.gameObject.SetActive (false);
		goZmPoster.gameObject.SetActive (false);
		goZmTv.gameObject.SetActive (false);
		goZmBag.gameObject.SetActive (false);
		goZmBagPw.gameObject.SetActive (false);

		goZmFuta.gameObject.SetActive (false);
		
		goZm1ImgDark.gameObject.SetActive (false);
		goZm2ImgDark.gameObject.SetActive (false);
		gcGameMng.goZm.gameObject.SetActive (false);
	}

	/// <summary>
	/// Inputs the manhole pw.
	/// </summary>
	/// <param name="argumentArr">Argument arr.</param>
	void inputManholePw (string[] argumentArr) {

		// Once the manhole gimmick is saved as cleared, the dials ignore input.
		if (gcPPMng.iGimmickClear1_1 == 1) {
			return;
		}

		// SE
		AudioManager.instance.playSE ("commonClick");
		// argumentArr[0] is the dial 1 to 3 and argumentArr[1] the direction. A non-numeric first
		// entry throws, and any other dial number changes nothing but still rebuilds the text
		// below.
		int number = int.Parse (argumentArr [0]);
		string strKind = argumentArr [1]; // "up" or "down"

		// number pw input
		switch (number) {
			// first digit
			case 1:
				if (strKind == "up") {
					// Each dial runs 0..iManholePwMaxNum and wraps both ways; for example, with a
					// maximum of 9, "up" from 9 gives 0 and "down" from 0 gives 9.
					if (iManholePwInput1 >= iManholePwMaxNum) {
						iManholePwInput1 = 0;
					} else {
						iManholePwInput1++;
					}
					uisImgManholePw1.spriteName = "studio_b_mazenumber" + iManholePwInput1.ToString ();
				} else if (strKind == "down") {
					if (iManholePwInput1 <= 0) {
						iManholePwInput1 = iManholePwMaxNum;
					} else {
						iManholePwInput1--;
					}
					uisImgManholePw1.spriteName = "studio_b_mazenumber" + iManholePwInput1.ToString ();
				}
				break;
			// second digit
			case 2:
				if (strKind == "up") {
					if (iManholePwInput2 >= iManholePwMaxNum) {
						iManholePwInput2 = 0;
					} else {
						iManholePwInput2++;
					}
					uisImgManholePw2.spriteName = "studio_b_mazenumber" + iManholePwInput2.ToString ();
				} else if (strKind == "down") {
					if (iManholePwInput2 <= 0) {
						iManholePwInput2 = iManholePwMaxNum;
					} else {
						iManholePwInput2--;
					}
					uisImgManholePw2.spriteName = "studio_b_mazenumber" + iManholePwInput2.ToString ();
				}
				break;
			// third digit
			case 3:
				if (strKind == "up") {
					if (iManholePwInput3 >= iManholePwMaxNum) {
						iManholePwInput3 = 0;
					} else {
						iManholePwInput3++;
					}
					uisImgManholePw3.spriteName = "studio_b_mazenumber" + iManholePwInput3.ToString ();
				} else if (strKind == "down") {
					if (iManholePwInput3 <= 0) {
						iManholePwInput3 = iManholePwMaxNum;
					} else {
						iManholePwInput3--;
					}
					uisImgManholePw3.spriteName = "studio_b_mazenumber" + iManholePwInput3.ToString ();
				}
				break;
		}
		// contribute result
		strManholePwText = iManholePwInput1.ToString () + iManholePwInput2.ToString () + iManholePwInput3.ToString ();

		if (strManholePwText == strManholePwAnswer) {
			// All buttons are disabled and the clear is saved before the 0.5 s delay, so further
			// taps cannot re-trigger the open.
			gcGameMng.setAllBtnActive (false);
			// gimmick1 clear before start
			gcPPMng.setPPGimmickClear (1, true, 1);
			AudioManager.instance.playSE ("key");
			StartCoroutine ("scManholeOpen");
		}
	}

	/// <summary>
	/// scene : manhole open exec
	/// </summary>
	/// <returns>The manhole open.</returns>
	IEnumerator scManholeOpen () {

		yield return new WaitForSeconds (0.5f);
		// bManholeOpen is set before setMainView runs again, so view 2 later shows the opened
		// manhole.
		bManholeOpen = true;

		ctrlZmOut (string.Empty);
		animImgManhole.enabled = true;
		goZmManholePwBtn.gameObject.SetActive (false);
		goZmManholePwDisp.gameObject.SetActive (false);
		goZmManholeRimocon.gameObject.SetActive (true);
		uisImgZmManhole.spriteName = "studio_b_zoom_maze2";
		// Input stays blocked and idol talk taps are disabled until the following dialogue ends
		// elsewhere.
		gcGameMng.goNoCollision.gameObject.SetActive (true);
		gcGameMng.setFooterBtnActive (false);
		gcGameMng.bcIdolTalk.enabled = false;

		// talk setting
		arrTalk = new string[2]{"1", "1"};
		gcTalkMng.setIdolBalloonTalk(arrTalk);
	}

	/// <summary>
	/// interactive door lock with number button
	/// </summary>
	/// <param name="argumentArr">Argument arr.</param>
	void inputDoorPw (string[] argumentArr) {

		// bDoorUnLock is not saved here, so this guard lasts only for the current room load.
		if (bDoorUnLock) {
			return;
		}

		// SE
		AudioManager.instance.playSE ("commonClick");
		int number = int.Parse (argumentArr [0]);
		string strKind = argumentArr [1]; // "up" or "down"

		// number pw input
		switch (number) {
		// first digit
		case 1:
			if (strKind == "up") {
				if (iDoorPwInput1 >= iDoorPwMaxNum) {
					iDoorPwInput1 = 0;
				} else {
					iDoorPwInput1++;
				}
				uisImgDoorPw1.spriteName = "studio_b_doornumber" + iDoorPwInput1.ToString ();
			} else if (strKind == "down") {
				if (iDoorPwInput1 <= 0) {
					iDoorPwInput1 = iDoorPwMaxNum;
				} else {
					iDoorPwInput1--;
				}
				uisImgDoorPw1.spriteName = "studio_b_doornumber" + iDoorPwInput1.ToString ();
			}
			break;
		// second digit
		case 2:
			if (strKind == "up") {
				if (iDoorPwInput2 >= iDoorPwMaxNum) {
					iDoorPwInput2 = 0;
				} else {
					iDoorPwInput2++;
				}
				uisImgDoorPw2.spriteName = "studio_b_doornumber" + iDoorPwInput2.ToString ();
			} else if (strKind == "down") {
				if (iDoorPwInput2 <= 0) {
					iDoorPwInput2 = iDoorPwMaxNum;
				} else {
					iDoorPwInput2--;
				}
				uisImgDoorPw2.spriteName = "studio_b_doornumber" + iDoorPwInput2.ToString ();
			}
			break;
		// third digit
		case 3:
			if (strKind == "up") {
				if (iDoorPwInput3 >= iDoorPwMaxNum) {
					iDoorPwInput3 = 0;
				} else {
					iDoorPwInput3++;
				}
				uisImgDoorPw3.spriteName = "studio_b_doornumber" + iDoorPwInput3.ToString ();
			} else if (strKind == "down") {
				if (iDoorPwInput3 <= 0) {
					iDoorPwInput3 = iDoorPwMaxNum;
				} else {
					iDoorPwInput3--;
				}
				uisImgDoorPw3.spriteName = "studio_b_doornumber" + iDoorPwInput3.ToString ();
			}
			break;
		// fourth digit
		case 4:
			if (strKind == "up") {
				if (iDoorPwInput4 >= iDoorPwMaxNum) {
					iDoorPwInput4 = 0;
				} else {
					iDoorPwInput4++;
				}
				uisImgDoorPw4.spriteName = "studio_b_doornumber" + iDoorPwInput4.ToString ();
			} else if (strKind == "down") {
				if (iDoorPwInput4 <= 0) {
					iDoorPwInput4 = iDoorPwMaxNum;
				} else {
					iDoorPwInput4--;
				}
				uisImgDoorPw4.spriteName = "studio_b_doornumber" + iDoorPwInput4.ToString ();
			}
			break;
		}
		// contribute result
		strDoorPwText = iDoorPwInput1.ToString () + iDoorPwInput2.ToString () + iDoorPwInput3.ToString () + iDoorPwInput4.ToString ();
		
		// A correct code opens the door only after gimmick 2 (the TV) is cleared; before that a
		// matching code is silently ignored.
		if (gcPPMng.iGimmickClear1_2 == 1 && strDoorPwText == strDoorPwAnswer) {
			gcGameMng.setAllBtnActive (false);
			bDoorUnLock = true;
			goMoveArrow.SetActive (true);
			AudioManager.instance.playSE ("key");
			StartCoroutine ("scDoorLockOpen");
			uisImgDoorLock.spriteName = "studio_b_door4";
			goImgDoorLock.SetActive (false);
			uisImgZmDoorLock.spriteName = "studio_b_zoom_door3";
			uisImgDoor.spriteName = "studio_b_door2";
		}
	}

	/// <summary>
	/// ScDoorLockOpen : door lock status changing to open
	/// </summary>
	/// <returns>The door lock open.</returns>
	IEnumerator scDoorLockOpen () {
		yield return new WaitForSeconds (0.5f);
		
		// talk setting
		arrTalk = new string[2]{"1", "10"};
		gcTalkMng.setIdolBalloonTalk(arrTalk);
		// After unlocking, the door button starts full-body talk "8" instead of its earlier
		// action.
		gcGameMng.setGbmArg (gbmDoor, "setIdolFullBodyTalk", 1, "8", true);
		gbmDoor.bManager = true;
	}
	
	/// <summary>
	/// TV on at use Rimocon (Check before time)
	/// </summary>
	void setTvOn () {
		// The TV turns on only when gimmick 100 is cleared, the TV gimmick is not yet cleared and
		// the remote is the selected item. With the remote selected but gimmick 100 still 0, only
		// a hint talk plays.
		if (gcPPMng.iGimmickClear1_100 == 1 && gcPPMng.iGimmickClear1_2 == 0 && gcItemMng.chkTargetItemChoice ("Rimocon")) {
			gcGameMng.setAllBtnActive (false);
			StartCoroutine ("scTvOn");
			AudioManager.instance.playSE ("tvon");
			goImgTv.gameObject.SetActive (true);
			goImgZmTvDisplay.gameObject.SetActive (true);

			// Expects the remote icon to exist under goItemIcon with this clone name. FindChild
			// returns null otherwise, and .gameObject then throws.
			GameObject goObj = gcGameMng.goItemIcon.transform.FindChild ("IconRimocon(Clone)").gameObject;
			GameBtnMng gbm = goObj.GetComponent <GameBtnMng>();
			gcItemMng.setItemCost (goObj, gbm);

			// The item's saved slot is cleared by its intArgument after the icon is consumed.
			gcPPMng.setPPItemSet (gbm.intArgument, string.Empty);
			gcPPMng.setPPGimmickClear (2, true, 1);
		} else if (gcItemMng.chkTargetItemChoice ("Rimocon") && gcPPMng.iGimmickClear1_100 == 0) {
			// talk setting
			arrTalk = new string[2]{"1", "1"};
			gcTalkMng.setIdolFullBodyTalk(arrTalk);
		}
	}

	IEnumerator scTvOn () {
		yield return new WaitForSeconds (0.5f);
		// talk setting
		arrTalk = new string[2]{"1", "6"};
		gcTalkMng.setIdolBalloonTalk(arrTalk);
	}

	/// <summary>
	/// lock open with number button
	/// </summary>
	/// <param name="argumentArr">Argument arr.</param>
	void inputBagPw (string[] argumentArr) {
		
		// Unlike the other locks, the bag dials expect capitalised "Up"/"Down" and play the
		// "kachi" sound.
		if (gcPPMng.iGimmickClear1_4 == 1) {
			return;
		}

		// SE
		AudioManager.instance.playSE ("kachi");
		int number = int.Parse (argumentArr [0]);
		string strKind = argumentArr [1]; // "Up" or "Down"
		
		// number pw input
		switch (number) {
		// first digit
		case 1:
			if (strKind == "Up") {
				if (iBagPwInput1 >= iBagPwMaxNum) {
					iBagPwInput1 = 0;
				} else {
					iBagPwInput1++;
				}
				uisImgBagPw1.spriteName = "studio_a_bagnumber" + iBagPwInput1.ToString ();
			} else if (strKind == "Down") {
				if (iBagPwInput1 <= 0) {
					iBagPwInput1 = iBagPwMaxNum;
				} else {
					iBagPwInput1--;
				}
				uisImgBagPw1.spriteName = "studio_a_bagnumber" + iBagPwInput1.ToString ();
			}
			break;
		// second digit
		case 2:
			if (strKind == "Up") {
				if (iBagPwInput2 >= iBagPwMaxNum) {
					iBagPwInput2 = 0;
				} else {
					iBagPwInput2++;
				}
				uisImgBagPw2.spriteName = "studio_a_bagnumber" + iBagPwInput2.ToString ();
			} else if (strKind == "Down") {
				if (iBagPwInput2 <= 0) {
					iBagPwInput2 = iBagPwMaxNum;
				} else {
					iBagPwInput2--;
				}
				uisImgBagPw2.spriteName = "studio_a_bagnumber" + iBagPwInput2.ToString ();
			}
			break;
		// third digit
		case 3:
			if (strKind == "Up") {
				if (iBagPwInput3 >= iBagPwMaxNum) {
					iBagPwInput3 = 0;
				} else {
					iBagPwInput3++;
				}
				uisImgBagPw3.spriteName = "studio_a_bagnumber" + iBagPwInput3.ToString ();
			} else if (strKind == "Down") {
				if (iBagPwInput3 <= 0) {
					iBagPwInput3 = iBagPwMaxNum;
				} else {
					iBagPwInput3--;
				}
				uisImgBagPw3.spriteName = "studio_a_bagnumber" + iBagPwInput3.ToString ();
			}
			break;
		}
		// contribute result
		strBagPwText = iBagPwInput1.ToString () + iBagPwInput2.ToString () + iBagPwInput3.ToString ();
		
		// The bag opens only after gimmick 2_2 is cleared, and it consumes the lunch box icon,
		// which must be present in the item bar.
		if (gcPPMng.iGimmickClear2_2 == 1 && strBagPwText == strBagPwAnswer) {
			gcGameMng.setAllBtnActive (false);
			AudioManager.instance.playSE ("key");
			StartCoroutine ("scBagOpen");
			uisImgBag.spriteName = "studio_a_bag2";
			GameObject goObj = gcGameMng.goItemIcon.transform.FindChild ("IconLunchBox(Clone)").gameObject;
			GameBtnMng gbm = goObj.GetComponent <GameBtnMng>();
			gcItemMng.setItemCost (goObj, gbm);
			uisImgZmBagBase.spriteName = "studio_a_zoom_bag3";
			bcZmBag.enabled = false;
			goZmBagGlobe.SetActive (true);
			gcPPMng.setPPGimmickClear (4, true, 1);
		}
	}

	IEnumerator scBagOpen () {
		yield return new WaitForSeconds (0.5f);
		// Re-zooming to "Bag" after the delay shows the opened bag and, since gimmick 1_4 is now
		// set, plays the globe hint.
		ctrlZmIn ("Bag");
	}

	/// <summary>
	/// ScOpenFuta : scene open futa use microphone head
	/// </summary>
	void openFuta () {
		// Does nothing unless MicHead is the selected item. The hatch itself opens later through
		// openFutaExec, not here.
		if (gcItemMng.chkTargetItemChoice ("MicHead")) {
			gcGameMng.setAllBtnActive (false);
			goImgZmFutaMicHead.SetActive (true);
			AudioManager.instance.playSE ("yukaOpen");
			StartCoroutine ("scOpenFuta");
		}
	}

	/// <summary>
	/// talk active
	/// </summary>
	/// <returns>The open futa.</returns>
	IEnumerator scOpenFuta () {
		yield return new WaitForSeconds (0.5f);
		// talk setting
		arrTalk = new string[2]{"1", "32"};
		gcTalkMng.setIdolBalloonTalk(arrTalk);
	}
	
	/// <summary>
	/// futa open
	/// </summary>
	public void openFutaExec () {
		goImgZmFutaMicHead.SetActive (false);
		bcZmFutaFuta.enabled = false;
		uisZmFutaFuta.spriteName = "studio_a_zoom_underspace3";
		uisImgFuta.spriteName = "studio_a_futa2";
		// The hatch clear is saved before the MicHead icon is consumed, so the icon must still be
		// in the item bar at this point.
		gcPPMng.setPPGimmickClear (5, true, 1);

		GameObject goObj = gcGameMng.goItemIcon.transform.FindChild ("IconMicHead(Clone)").gameObject;
		GameBtnMng gbm = goObj.GetComponent <GameBtnMng>();
		gcItemMng.setItemCost (goObj, gbm);

		// arrow + base collider enabled
		goImgFutaUnderArrow.SetActive (true);
		// talk setting
		arrTalk = new string[2]{"1", "34"};
		gcTalkMng.setIdolBalloonTalk(arrTalk);
		bcZmFutaBase.enabled = true;
	}

	/// <summary>
	/// ladder : move to next room
	/// </summary>
	public void setUnderCutIn() {
		// SE
		AudioManager.instance.playSE ("hashigo");

		// The ladder works only after the hatch is cleared. It moves straight to room 5 if that
		// room is already open, and otherwise runs the room-clear for 4.
		if (gcPPMng.iGimmickClear1_5 == 1) {
			if (gcPPMng.iOpenRoomNo == 5) {
				gcGameMng.setRoomMove (5);
			} else {
				gcGameMng.setRoomClear (4);
			}

		}
	}

	public void setunderCutInOut () {
	}

}
