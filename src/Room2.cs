/*
 * Drives room 2: view switching, zoom panels, the light switch, the door code and the exit door.
 * Awake and Start call the inherited objAwake and objStart, then restore the last view and run the
 * first-visit intro. Clicks reach these private methods by name through GameBtnMng arguments set
 * via gcGameMng.setGbmArg. Progress is saved in gcPPMng flags, and several branches check
 * iGimmickClear2_3 and iGimmickClear2_4 so a solved puzzle is not replayed. arrTalk is a shared
 * buffer for each talk request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Room2 : Room2Obj
{	
	/// <summary>
	/// Reused for every talk call; each request passes two strings to gcTalkMng.
	/// </summary>
	private string[] arrTalk;
	
	private void Awake()
	{
		objAwake();
	}
	
	/// <summary>
	/// objStart has to run before the view is set, because setMainView uses managers and references
	/// the base class resolves.
	/// </summary>
	private void Start()
	{
		objStart();
		gcPPMng.iLastRoomNo = 2;

		// Only views 1 and 2 are accepted here, so any other saved value, such as 0 from a fresh
		// save, falls back to view 1.
		if(gcPPMng.iLastViewNo != 1 && gcPPMng.iLastViewNo != 2)
		{
			gcPPMng.iLastViewNo = 1;
		}
		setMainView(gcPPMng.iLastViewNo);

		// First-visit flag: it is saved as 1 at once, so the title effect, the collision blocker
		// and the disabled footer appear only on the first entry.
		if(gcPPMng.iLateRoom2 == 0)
		{
			gcPPMng.setPPEtcData("iLateRoom2", 1);
			gcGameMng.goTitleEffect.SetActive(true);
			gcGameMng.goNoCollision.gameObject.SetActive(true);
			gcGameMng.setFooterBtnActive(false);
		}
		AudioManager.instance.stopSound();
	}

	
	private void Update()
	{
		objUpdate();
	}
	
	
	/// <summary>
	/// Points the door button at the manager so the next click reports room 2 as cleared.
	/// </summary>
	public void setDoorClearGbm()
	{
		gbmDoor.goTarget = goManager;
		gcGameMng.setGbmArg(gbmDoor, "setRoomClear", 2, string.Empty, true);
	}


	/// <summary>
	/// Saves and shows the view, then wires the left and right arrows to wrap around. With
	/// iMaxViewNum of 2 and view 2: left gets 1, and right gets 1 because 3 exceeds 2. With view 1:
	/// left wraps to 2 and right gets 2.
	/// </summary>
	private void setMainView(int iViewNo=0)
	{
		gcPPMng.iLastViewNo = iViewNo;
		gcGameMng.setCheckSceneViewNo();
		AudioManager.instance.playSE("commonClick");
		gcGameMng.setSceneDefaultView(gcPPMng.iLastViewNo);

		// 矢印のgbmの引数をセット //
		if(gcPPMng.iLastViewNo -1 < 1)
		{
			gcGameMng.setGbmArg(gcGameMng.gbmChgViewBtnL, "setMainView", gcGameMng.iMaxViewNum, string.Empty, false);
		}
		else
		{
			gcGameMng.setGbmArg(gcGameMng.gbmChgViewBtnL, "setMainView", gcPPMng.iLastViewNo-1, string.Empty, false);
		}
		// The right arrow goes back to 1 when the next view would pass iMaxViewNum.
		if(gcGameMng.iMaxViewNum < gcPPMng.iLastViewNo+1)
		{
			gcGameMng.setGbmArg(gcGameMng.gbmChgViewBtnR, "setMainView", 1, string.Empty, false);
		}
		else
		{
			gcGameMng.setGbmArg(gcGameMng.gbmChgViewBtnR, "setMainView", gcPPMng.iLastViewNo+1, string.Empty, false);
		}
		gcPPMng.setLastViewData();

	}

	
	/// <summary>
	/// Only the empty string is rejected; null does not equal string.Empty, so it passes.
	/// </summary>
	private bool bChkItemName(string strItemName)
	{
		if(strItemName == string.Empty)
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	
	private void setAllItemChoiceOff()
	{
		gcItemMng.setOffItemIconChoiceOtherBg(0);
		gcItemMng.setItemIconChoiceInit();
		gcItemMng.ctrlZmItemOut(new string[] {"0","all"});
	}

	
	/// <summary>
	/// The item choice is cleared only when getItemCommon reports success.
	/// </summary>
	private void getItem(string strItemName)
	{
		if(!bChkItemName(strItemName))
		{
			return;
		}

		if(gcItemMng.getItemCommon(strItemName))
		{
			setAllItemChoiceOff();
		}
	}

	
	/// <summary>
	/// setZmInactive runs first, so only one zoom panel is ever active. The zoom name is stored in
	/// gcGameMng and handed to the footer before the matching panel is shown.
	/// </summary>
	private void ctrlZmIn(string strZmName)
	{
		setZmInactive();
		gcGameMng.strSaveZmName = strZmName;
		AudioManager.instance.playSE("commonClick");
		gcGameMng.goZm.gameObject.SetActive(true);
		gcGameMng.bZm = true;
		gcGameMng.setFooterBtnZmIn(strZmName);

		switch(strZmName)
		{
			// All buttons stay disabled until setChairZmLeave's coroutine turns them back on after
			// the cut-in leaves.
			case "Chair":
				gcGameMng.setAllBtnActive(false);
				animDriverCutIn.SetBool("isAppear", true);
				animDriverCutIn.SetBool("isLeave", false);
				goDriverCutIn.SetActive(true);
				bcDriverCutIn.enabled = true;
				goZm1ImgDark.gameObject.SetActive(true);
				goZmChair.gameObject.SetActive(true);
				break;
			case "Flower":
				goZm1ImgDark.gameObject.SetActive(true);
				goZmFlower.gameObject.SetActive(true);
				break;
			case "LightSwitch":
				goZm2ImgDark.gameObject.SetActive(true);
				goZmLS.gameObject.SetActive(true);
				// The hint talk plays only until the light switch gimmick is cleared.
				if(gcPPMng.iGimmickClear2_3 != 1)
				{
					arrTalk = new string[] {"2","16"};
					gcTalkMng.setIdolBalloonTalk(arrTalk);
				}
				break;
			case "DoorPaper":
				goZm2ImgDark.gameObject.SetActive(true);
				// Once the door code is solved, the panel shows its opened state. Before that, the
				// panel collider is re-enabled and the keypad stays hidden until setDoorPaperTurn
				// reveals it.
				if(gcPPMng.iGimmickClear2_4 == 1)
				{
					uisImgDoorPaperPanel.spriteName = "gakuya_b_zoom_door4";
					bcImgDoorPaperPanel.enabled = false;
					goZmDoorPaperBtn.SetActive(false);
					goZmDoorPaperDisplay.SetActive(false);
					goImgDoorPaperOpen.gameObject.SetActive(true);
					goZmDoorPaper.gameObject.SetActive(true);
				}
				else
				{
					uisImgDoorPaperPanel.spriteName = "gakuya_b_zoom_door3";
					bcImgDoorPaperPanel.enabled = true;
					goZmDoorPaperBtn.SetActive(false);
					goZmDoorPaperDisplay.SetActive(false);
					goZmDoorPaper.gameObject.SetActive(true);
				}
				break;
		}
	}


	/// <summary>
	/// Starts the leave animation; the coroutine is started by its string name, so renaming it
	/// breaks this call.
	/// </summary>
	public void setChairZmLeave()
	{
		animDriverCutIn.SetBool("isAppear", false);
		animDriverCutIn.SetBool("isLeave", true);
		StartCoroutine("scChairZmNonActive");
	}


	/// <summary>
	/// Waits one second for the leave animation, hides the cut-in, and then resets the animator to
	/// appear so the next zoom plays it from the beginning.
	/// </summary>
	IEnumerator scChairZmNonActive()
	{
		yield return new WaitForSeconds(1.0f);
		goDriverCutIn.SetActive(false);

		animDriverCutIn.SetBool("isAppear",true);
		animDriverCutIn.SetBool("isLeave",false);
		gcGameMng.setAllBtnActive(true);
	}

	
	/// <summary>
	/// Only the "door_open" argument does anything extra: it closes the balloon talk.
	/// </summary>
	private void ctrlZmOut(string strZmName="")
	{
		setZmInactive();
		gcGameMng.strSaveZmName = string.Empty;
		AudioManager.instance.playSE("commonClick");
		gcGameMng.bZm = false;
		gcGameMng.setFooterBtnZmOut();
		switch(strZmName)
		{
			case "door_open":
				gcTalkMng.setIdolBalloonTalkEnd();
				break;
		}
	}

	
	/// <summary>
	/// Hides every zoom panel, both dark overlays and the zoom root; both ctrlZmIn and ctrlZmOut
	/// start with this.
	/// </summary>
	private void setZmInactive()
	{
		goZmChair.gameObject.SetActive(false);
		goZmFlower.gameObject.SetActive(false);
		goZmLS.gameObject.SetActive(false);
		goZmDoorPaper.gameObject.SetActive(false);
		goZm1ImgDark.gameObject.SetActive(false);
		goZm2ImgDark.gameObject.SetActive(false);
		gcGameMng.goZm.gameObject.SetActive(false);
	}


	/// <summary>
	/// Screws come off only while the Driver item is selected. The cover becomes clickable only
	/// when both screws are gone, whichever order they are removed in.
	/// </summary>
	private void ctrlLightSwitch(string strActType)
	{
		switch(strActType)
		{
			case "ScrewLeft":
				AudioManager.instance.playSE("commonClick");
				if(gcItemMng.chkTargetItemChoice("Driver"))
				{
					bScrewLeft = true;
					goZmLSScrewLeft.gameObject.SetActive(false);
					if(bScrewLeft && bScrewRight)
					{
						bcZmLSCover.enabled = true;
					}
				}
				break;
			
			case "ScrewRight":
				AudioManager.instance.playSE("commonClick");
				if(gcItemMng.chkTargetItemChoice("Driver"))
				{
					bScrewRight = true;
					goZmLSScrewRight.gameObject.SetActive(false);
					if(bScrewLeft && bScrewRight)
					{
						bcZmLSCover.enabled = true;
					}
				}
				break;
			
			case "Cover":
				AudioManager.instance.playSE("commonClick");
				goZmLSCover.gameObject.SetActive(false);
				// Opening the cover saves the light switch gimmick and makes the switch base
				// clickable.
				gcPPMng.setPPGimmickClear(3,true,2);
				bcZmLSBase.enabled = true;
				goImgLightSwitchCover.gameObject.SetActive(false);
				break;
			
			case "Base":
				// The switch toggles only before the door code is solved. Turning it off disables
				// the chair collider, swaps sprites and plays a talk; turning it on again reverses
				// all of that with no talk.
				if(gcPPMng.iGimmickClear2_4 == 0)
				{
					AudioManager.instance.playSE("commonClick");
					if(!bSwitchOff)
					{
						bSwitchOff = true;
						bcChair.enabled = false;
						uisImgChair.spriteName = "gakuya_a_chair2";
						goImgLightOff1.gameObject.SetActive(true);
						goImgLightOff2.gameObject.SetActive(true);
						goImgZmLSOff.gameObject.SetActive(true);
						arrTalk = new string[] {"2","19"};
						gcTalkMng.setIdolBalloonTalk(arrTalk);
				   	}
				   	else
				   	{
						bSwitchOff = false;
						bcChair.enabled = true;
						uisImgChair.spriteName = "gakuya_a_chair1";
						goImgLightOff1.gameObject.SetActive(false);
						goImgLightOff2.gameObject.SetActive(false);
						goImgZmLSOff.gameObject.SetActive(false);
				   	}
				 }
				break;
		}
	}


	/// <summary>
	/// The bDoorPwTalk flag limits the hint talk to the first turn of the panel; every call reveals
	/// the keypad.
	/// </summary>
	private void setDoorPaperTurn()
	{
		if(!bDoorPwTalk)
		{
			bDoorPwTalk = true;
			arrTalk = new string[] {"2","20"};
			gcTalkMng.setIdolBalloonTalk(arrTalk);
		}
		uisImgDoorPaperPanel.spriteName = "gakuya_b_zoom_door4";
		bcImgDoorPaperPanel.enabled = false;
		goZmDoorPaperBtn.SetActive(true);
		goZmDoorPaperDisplay.SetActive(true);
	}


	/// <summary>
	/// Returns before the click sound once the door is solved. Each button cycles one digit: with a
	/// maximum of 9, presses go 7, 8, 9, 1, so after the first press 0 never comes back.
	/// </summary>
	private void inputDoorPw(int iBtnNo)
	{
		if(gcPPMng.iGimmickClear2_4 == 1)
		{
			return;
		}
		AudioManager.instance.playSE("commonClick");

		switch(iBtnNo)
		{
			case 1:
				if(iDoorPwInput1 >= iDoorPwMaxNum)
				{
					iDoorPwInput1 = 1;
				}
				else
				{
					++iDoorPwInput1;
				}
				uisImgZmDoorPaperDisplay1.spriteName = "gakuya_b_doorcolor" + iDoorPwInput1;
				break;
			case 2:
				if(iDoorPwInput2 >= iDoorPwMaxNum)
				{
					iDoorPwInput2 = 1;
				}
				else
				{
					++iDoorPwInput2;
				}
				uisImgZmDoorPaperDisplay2.spriteName = "gakuya_b_doorcolor" + iDoorPwInput2;
				break;
			case 3:
				if(iDoorPwInput3 >= iDoorPwMaxNum)
				{
					iDoorPwInput3 = 1;
				}
				else
				{
					++iDoorPwInput3;
				}
				uisImgZmDoorPaperDisplay3.spriteName = "gakuya_b_doorcolor" + iDoorPwInput3;
				break;
			case 4:
				if(iDoorPwInput4 >= iDoorPwMaxNum)
				{
					iDoorPwInput4 = 1;
				}
				else
				{
					++iDoorPwInput4;
				}
				uisImgZmDoorPaperDisplay4.spriteName = "gakuya_b_doorcolor" + iDoorPwInput4;
				break;
		}

		// Concatenates the digit values as text, so the inputs 6, 2, 7, 3 give "6273".
		strDoorPwText = iDoorPwInput1.ToString() + iDoorPwInput2 + iDoorPwInput3 + iDoorPwInput4;
		// A matching code counts only after the light switch gimmick is cleared; entering it
		// earlier has no effect.
		if(gcPPMng.iGimmickClear2_3 == 1 && strDoorPwText == strDoorPwAnswer)
		{
			gcGameMng.setAllBtnActive(false);
			goMoveTsuroArrow.SetActive(true);
			AudioManager.instance.playSE("key");
			gcPPMng.setPPGimmickClear(4,true,2);
			goZmDoorPaperBtn.SetActive(false);
			uisImgDoorLock.spriteName = "gakuya_b_door4";
			StartCoroutine("scDoorOpen");

			//ライト0FFの表示もとに戻す
			if(bSwitchOff)
			{
				bSwitchOff = false;
				bcChair.enabled = true;
				uisImgChair.spriteName = "gakuya_a_chair1";
				goImgLightOff1.gameObject.SetActive(false);
				goImgLightOff2.gameObject.SetActive(false);
				goImgZmLSOff.gameObject.SetActive(false);
			}
		}
	}


	/// <summary>
	/// After half a second the door shows as open, the keypad display is hidden and the full-body
	/// talk starts.
	/// </summary>
	IEnumerator scDoorOpen()
	{
		yield return new WaitForSeconds(0.5f);
		goImgDoorPaperOpen.SetActive(true);
		goZmDoorPaperDisplay.SetActive(false);
		arrTalk = new string[] {"2","1"};
		gcTalkMng.setIdolFullBodyTalk(arrTalk);
	}


	/// <summary>
	/// A solved door opens and sends the player on: straight to room 3 if it is already open,
	/// otherwise it reports room 2 as cleared. A locked door plays the fail sound and restarts
	/// twpDoor from its beginning.
	/// </summary>
	private void getDoorClick()
	{
		if(gcPPMng.iGimmickClear2_4 == 1)
		{
			AudioManager.instance.playSE("doorOpen");
			goImgDoorLock.SetActive(false);
			uisImgDoor.spriteName = "gakuya_b_door2";
			goDoorPaper.SetActive(false);
			if(gcPPMng.iOpenRoomNo >= 3)
			{
				gbmDoor.goTarget = goManager;
				gcGameMng.setGbmArg(gbmDoor, "setRoomMove", 3, string.Empty, true);
			}
			else
			{
				gbmDoor.goTarget = goManager;
				gcGameMng.setGbmArg(gbmDoor, "setRoomClear", 2, string.Empty, true);
			}
		}
		else
		{
			AudioManager.instance.playSE("doorNotOpen");
			twpDoor.Reset();
			twpDoor.enabled = true;
		}
	}
}
