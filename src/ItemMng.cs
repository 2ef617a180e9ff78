/*
 * Manages the player's inventory of up to five item slots: the footer icons, which of them are
 * selected, the zoomed-in close-up of an item, and per-item puzzle steps whose progress is saved
 * through PPMng. Footer icons cycle through three handlers by rewiring their GameBtnMng. A first
 * click runs setItemChoiceOn to select the icon, a second runs setItemChoiceZmIn to open the
 * close-up, and a third runs setItemChoiceOff to deselect it and close the close-up. Picking an
 * item up from a scene close-up goes through getItemCommon, which fills the first free slot, saves
 * it and tidies the room. Close-ups are built by ctrlZmItemIn and torn down by ctrlZmItemOut, and
 * ctrlZmItemAct advances an item's state on each click inside the close-up.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class ItemMng : MonoBehaviour {

	/// <summary>
	/// Reassigned with a new two-element string array before each balloon-talk call in this class
	/// and its coroutines.
	/// </summary>
	private string[] arrTalk;
	
	// 変数
	[HideInInspector] 	public string[] strArrItemSet = {string.Empty, string.Empty, string.Empty, string.Empty, string.Empty};		//所持アイテム情報
	/// <summary>
	/// Sizes iArrItemChoice in Awake to six entries (5 + 1), so slot numbers 1 to 5, minus one, are
	/// valid indexes.
	/// </summary>
	private int iMaxItemNum = 5;
	
	/// <summary>
	/// These references are resolved once in Awake, and Start and the handlers dereference them
	/// directly, so they must be found before any other method runs.
	/// </summary>
	private GameObject goUIRoot; 
	private GameMng gcGameMng;
	private PPMng gcPPMng;
	private TalkMng gcTalkMng;
	private AnimMng gcAnimMng;
	
	/// <summary>
	/// Index is the slot number minus one: 1 means that footer icon is selected and 0 means it is
	/// not. getItemChoiceNum counts the 1s, and chkTargetItemChoice reads the entry for an item's
	/// slot.
	/// </summary>
	[HideInInspector]	public int[] iArrItemChoice;								//アイテムアイコンの選択状態
	
	/// <summary>
	/// Reapplied after each reposition, because assigning transform.parent keeps world scale and
	/// would otherwise leave an odd local scale.
	/// </summary>
	private Vector3 v3IconScale = new Vector3(1.0f, 1.0f, 1.0f);			//アイテムアイコンのスケール
	
	/// <summary>
	/// The five footer slots sit 100 units apart on x, from -200 to 200, at y -438. They are set in
	/// Awake and picked by slot number in setItemIconPos.
	/// </summary>
	private Vector3 v3IconPosition1;											//アイテムアイコンの表示位置1
	private Vector3 v3IconPosition2;											//アイテムアイコンの表示位置2
	private Vector3 v3IconPosition3;											//アイテムアイコンの表示位置3
	private Vector3 v3IconPosition4;											//アイテムアイコンの表示位置4
	private Vector3 v3IconPosition5;											//アイテムアイコンの表示位置5
	
	// 変数(アイテムの状態設定用)
	[HideInInspector] public int iMagazineState =1;
	/// <summary>
	/// Mic step in the close-up (1 to 3). It is reset to 1 each time setItemChoiceZmIn opens the
	/// held mic.
	/// </summary>
	[HideInInspector] public int iMicState =1;
	/// <summary>
	/// One-shot request polled by Update each frame; when true it swaps the remote close-up for the
	/// battery close-up and clears itself.
	/// </summary>
	[HideInInspector] public bool bZmBattery =false;
	
	//--------------------------------------------------------------
	// Awake
	//--------------------------------------------------------------
	void Awake () {
		// GameObject.Find returns null when no object has this name, and reading .gameObject would
		// then throw, so the UI root must exist when Awake runs.
		goUIRoot = GameObject.Find("UI Root (2D)").gameObject;
		// GetComponent searches only this GameObject, so GameMng, PPMng, TalkMng and AnimMng must
		// sit beside this component.
		gcGameMng = GetComponent<GameMng>();
		gcPPMng = GetComponent<PPMng>();
		gcTalkMng = GetComponent<TalkMng>();
		gcAnimMng = GetComponent<AnimMng>();
		v3IconPosition1 = new Vector3(-200.0f, -438.0f, 0.0f);
		v3IconPosition2 = new Vector3(-100.0f, -438.0f, 0.0f);
		v3IconPosition3 = new Vector3(0.0f, -438.0f, 0.0f);
		v3IconPosition4 = new Vector3(100.0f, -438.0f, 0.0f);
		v3IconPosition5 = new Vector3(200.0f, -438.0f, 0.0f);
		iArrItemChoice = new int[iMaxItemNum+1];
	}

	//--------------------------------------------------------------
	// Start
	//--------------------------------------------------------------
	void Start () {
		// Rebuilds the footer icons from the saved slot names, except in the ending and top scenes
		// that gcGameMng flags.
		if(!gcGameMng.bEndingScene && !gcGameMng.bTopScene){
			for(int i=0; i<strArrItemSet.Length-1; i++){
				if(strArrItemSet[i] != string.Empty){
					// Array index i maps to footer slot i+1, matching the 1-based slot numbers
					// used everywhere else in this class.
					setItemIconObj(i+1, strArrItemSet[i]);
					
					//鞄の状態はここでセット
					if(strArrItemSet[i] == "LunchBox"){
						// The icon just created is found by its clone name, "Icon" + item name +
						// "(Clone)". Its sprite follows the saved lunch box state: states 1 and 2
						// both use lunch2, state 3 uses lunch3, and state 0 keeps the prefab's
						// sprite.
						GameObject goItemObj = gcGameMng.goItemIcon.transform.FindChild("Icon" + strArrItemSet[i] + "(Clone)").gameObject;
						GameObject goImgObj = goItemObj.transform.FindChild("Img").gameObject;
						UISprite uisImg = goImgObj.GetComponent<UISprite>();
						if(gcPPMng.iLunchBoxState==1){
							uisImg.spriteName = "gakuya_itemicon_lunch2";
						}else if(gcPPMng.iLunchBoxState==2){
							uisImg.spriteName = "gakuya_itemicon_lunch2";
						}else if(gcPPMng.iLunchBoxState==3){
							uisImg.spriteName = "gakuya_itemicon_lunch3";
						}
					}
				}
			}
		}
	}

	//--------------------------------------------------------------
	// Update
	//--------------------------------------------------------------
	void Update () {
		
		// Clearing the flag first makes the swap run once per request. The remote close-up is
		// closed silently ("0") before the battery close-up opens, because ctrlZmItemOut hides
		// goZmItem, which ctrlZmItemIn then shows again.
		if(bZmBattery){
			bZmBattery = false;
			string[] strarrArgument = {"0", "Rimocon"};
			ctrlZmItemOut(strarrArgument);
			ctrlZmItemIn("Battery");
		}
		
	}
	//--------------------------------------------------------------
	// アイテム関連操作
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	// setItemIconActive : ゲームメイン画面のフッターアイコンのライトのオンオフ
	//--------------------------------------------------------------
	public void setItemIconActive(bool bActive){
		// Enables or disables clicks on every footer icon at once by toggling the BoxCollider of
		// each object tagged ItemIcon. Each tagged object needs a BoxCollider, or the next line
		// throws.
		GameObject[] goItemIconArr = GameObject.FindGameObjectsWithTag("ItemIcon");
		for(int i=0; i<goItemIconArr.Length; i++) {
			BoxCollider bcImgItemBtnSetObj = goItemIconArr[i].GetComponent<BoxCollider>();
			bcImgItemBtnSetObj.enabled = bActive;
		}
	}
	
	/// <summary>
	/// Deselects every footer icon. Each icon holding a slot number (an intArgument other than 0)
	/// is rewired back to setItemChoiceOn and its choice flag is cleared. Highlights are not
	/// touched here; setAllItemChoiceOff turns them off first.
	/// </summary>
	public void setItemIconChoiceInit(){
		GameObject[] goItemIconArr = GameObject.FindGameObjectsWithTag("ItemIcon");
		for(int i=0; i<goItemIconArr.Length; i++) {
			GameBtnMng gbmTarget =goItemIconArr[i].GetComponent<GameBtnMng>();
			if(gbmTarget.intArgument != 0){
				gcGameMng.setGbmArg(gbmTarget, "setItemChoiceOn", gbmTarget.intArgument, gbmTarget.strArgument, true);
				iArrItemChoice[gbmTarget.intArgument-1] = 0;
			}
		}
	}
	
	//--------------------------------------------------------------
	// getItemChoiceNum : 使用済以外で、選択されたアイテム数を取得
	//--------------------------------------------------------------
	public int getItemChoiceNum(){
		// Counts the slots whose choice flag is 1; setItemChoiceOn uses the count to cap how many
		// icons are selected.
		int iNum = 0;
		for(int i=0; i<iArrItemChoice.Length; i++){
			if(iArrItemChoice[i]==1){
				iNum = iNum + 1;
			}
		}
		return iNum;
	}
	//--------------------------------------------------------------
	// getItemNo : アイテムの空き番号を取得
	//--------------------------------------------------------------
	public int getItemNo(){
		// Returns the 1-based number of the first empty slot, or 0 when none is found, which
		// getItemCommon treats as a full inventory. Example: slots {"Mic", "", ...} give 2.
		for(int i=0; i<strArrItemSet.Length-1; i++){
			if(strArrItemSet[i] == string.Empty){
				return i+1;
			}
		}
		return 0;
	}
	//--------------------------------------------------------------
	// setItemIconPos : ゲームメイン画面のフッターアイコンの位置設定
	//--------------------------------------------------------------
	public void setItemIconPos(GameObject goTarget, int iNo, bool bSound=true){
		// Plays the click unless bSound is false, which setItemIconObj passes when it places
		// icons. Numbers outside 1 to 5 leave the transform unchanged.
		if(bSound==true){
			AudioManager.instance.playSE("commonClick");
		}
		switch(iNo){
		case 1:
			goTarget.transform.localPosition = v3IconPosition1;
			goTarget.transform.localScale = v3IconScale;
			break;
		case 2:
			goTarget.transform.localPosition = v3IconPosition2;
			goTarget.transform.localScale = v3IconScale;
			break;
		case 3:
			goTarget.transform.localPosition = v3IconPosition3;
			goTarget.transform.localScale = v3IconScale;
			break;
		case 4:
			goTarget.transform.localPosition = v3IconPosition4;
			goTarget.transform.localScale = v3IconScale;
			break;
		case 5:
			goTarget.transform.localPosition = v3IconPosition5;
			goTarget.transform.localScale = v3IconScale;
			break;
		}
	}
	
	//--------------------------------------------------------------
	// アイテム使用処理
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	// setItemCost : アイテム使用時の処理
	//--------------------------------------------------------------
	public void setItemCost(GameObject goTarget, GameBtnMng gbmTarget){
		
		// Consumes a held item. The icon button's intArgument is its slot number, so that slot's
		// highlight and choice flag are cleared, the slot is saved as empty through PPMng, and the
		// icon is destroyed. Callers look the icon up by its clone name first.
		int iItemNo = gbmTarget.intArgument;
		
		// アイテム非表示
		setItemIconBg(false, iItemNo, false);
		
		// 状態保存
		iArrItemChoice[iItemNo-1] = 0;				// アイテム部分非表示
		gcPPMng.setPPItemSet(iItemNo, string.Empty);		// 状態保存
		
		Destroy(goTarget);
			
	}
	
	//--------------------------------------------------------------
	// setItemIconBg : ゲームメイン画面のフッターアイコンの背景のオンオフ
	//--------------------------------------------------------------
	public void setItemIconBg(bool bActive, int iItemNo, bool bSound=true){
		if(bSound==true){
		}
		// Shows or hides the highlight behind one footer slot; item numbers outside 1 to 5 do
		// nothing.
		switch(iItemNo){
		case 1:
			gcGameMng.goImgItemChoiceBg1.gameObject.SetActive(bActive);
			break;
		case 2:
			gcGameMng.goImgItemChoiceBg2.gameObject.SetActive(bActive);
			break;
		case 3:
			gcGameMng.goImgItemChoiceBg3.gameObject.SetActive(bActive);
			break;
		case 4:
			gcGameMng.goImgItemChoiceBg4.gameObject.SetActive(bActive);
			break;
		case 5:
			gcGameMng.goImgItemChoiceBg5.gameObject.SetActive(bActive);
			break;
		}
	}
	
	//--------------------------------------------------------------
	// setOffItemIconChoiceOtherBg : ゲームメイン画面のフッターアイコンの背景のオンオフ(指定以外オフ)
	//--------------------------------------------------------------
	public void setOffItemIconChoiceOtherBg(int itemNo=0){
		
		// Turns all five highlights off, then turns one back on for itemNo. The default 0 leaves
		// every highlight off, which is how setAllItemChoiceOff calls it.
		gcGameMng.goImgItemChoiceBg1.gameObject.SetActive(false);
		gcGameMng.goImgItemChoiceBg2.gameObject.SetActive(false);
		gcGameMng.goImgItemChoiceBg3.gameObject.SetActive(false);
		gcGameMng.goImgItemChoiceBg4.gameObject.SetActive(false);
		gcGameMng.goImgItemChoiceBg5.gameObject.SetActive(false);
		switch(itemNo){
		case 1:
			gcGameMng.goImgItemChoiceBg1.gameObject.SetActive(true);
			break;
		case 2:
			gcGameMng.goImgItemChoiceBg2.gameObject.SetActive(true);
			break;
		case 3:
			gcGameMng.goImgItemChoiceBg3.gameObject.SetActive(true);
			break;
		case 4:
			gcGameMng.goImgItemChoiceBg4.gameObject.SetActive(true);
			break;
		case 5:
			gcGameMng.goImgItemChoiceBg5.gameObject.SetActive(true);
			break;
		}
	}
	//--------------------------------------------------------------
	// getItemCommon : アイテム取得処理
	//--------------------------------------------------------------
	public bool getItemCommon(string strItemName){
		
		// 取得できるか確認
		int iItemNo = getItemNo();
		// When the inventory is full, the close-up is closed and the dialogue ends without storing
		// the item, and false tells the caller nothing was taken. The battery ends its full-body
		// talk before the close-up closes; the other listed scene items end their balloon talk
		// after it.
		if(iItemNo==0){
			// アイテムを所持できない時
			switch(strItemName ){
				case "Battery":
					gcTalkMng.setIdolFullBodyTalkEnd(101 );
					break;
			}
			string[] strarrArgument = {"0", "all"};
			ctrlZmItemOut(strarrArgument);
			
			switch(strItemName ){
			case "Mic":
			case "Driver":
			case "ChopStick":
			case "LunchBox":
			case "Step":
			case "Magazine":
			case "Sunglasses":
			case "ToiletKey":
				gcTalkMng.setIdolBalloonTalkEnd();
				break;
			}
			
			return false;
		}
		
		// The icon is created and the slot saved before the per-item cleanup, so the item already
		// counts as held when the scene objects are removed.
		setItemIconObj(iItemNo, strItemName);
		gcPPMng.setPPItemSet(iItemNo, strItemName);
		
		// This first switch removes the object the item was taken from. Most cases destroy the
		// close-up clone "ZmItem" + name + "(Clone)" and close the close-up. The remote instead
		// shows a line, hides its manhole object in Room1 and leaves the close-up open.
		switch(strItemName ){
		case "Rimocon":
			arrTalk = new string[]{ "1", "4" };
			gcTalkMng.setIdolBalloonTalk(arrTalk);
			
			goUIRoot.GetComponent<Room1>().goZmManholeRimocon.gameObject.SetActive(false);
			break;
		case "MicHead":
			// The mic head is taken from inside the mic close-up, so the mic's clone is the one
			// destroyed, not a MicHead clone.
			Destroy( gcGameMng.goZmItem.transform.FindChild("ZmItemMic(Clone)").gameObject);//マイクのZM削除
			
			ctrlZmItemOut(new string[]{"0", "all"});
			break;
		case "Battery":
			Destroy( gcGameMng.goZmItem.transform.FindChild("ZmItem" + strItemName + "(Clone)").gameObject);//アイテムのZM削除
			gcTalkMng.setIdolFullBodyTalkEnd(101);
			ctrlZmItemOut(new string[]{"0", "all"});
			break;
		default:
			Destroy( gcGameMng.goZmItem.transform.FindChild("ZmItem" + strItemName + "(Clone)").gameObject);//アイテムのZM削除
			ctrlZmItemOut(new string[]{"0", "all"});
			break;
		}
		
		// This second switch updates the current room and moves the scenario on. The
		// setPPGimmickClear calls save puzzle flags with the arguments exactly as written.
		switch(strItemName){
		case "Mic":
			// シナリオを進行させる
			gcTalkMng.setIdolBalloonTalkEnd();
			break;
		case "Driver":
			goUIRoot.GetComponent<Room2>().goImgZmChairDriver.gameObject.SetActive(false);//椅子ネジ削除
			goUIRoot.GetComponent<Room2>().bcZmChair.enabled = false;//椅子ネジ当たり判定削除
			gcPPMng.setPPGimmickClear(1, true, 2);					//状態保存
			// シナリオを進行させる
			gcTalkMng.setIdolBalloonTalkEnd();
			break;
		case "ChopStick":
			goUIRoot.GetComponent<Room2>().goImgZmFlowerChopStick.gameObject.SetActive(false);//花箸削除
			goUIRoot.GetComponent<Room2>().bcZmFlower.enabled = false;//花当たり判定削除
			// シナリオを進行させる
			gcTalkMng.setIdolBalloonTalkEnd();
			break;
		case "LunchBox":
			goUIRoot.GetComponent<Room2>().goLunchBox.gameObject.SetActive(false);//弁当削除
			
			// シナリオを進行させる
			gcTalkMng.setIdolBalloonTalkEnd();
			break;
		case "Step":
			Destroy(goUIRoot.GetComponent<Room3>().goStep.gameObject);//踏み台削除
			
			gcPPMng.setPPGimmickClear(2, true, 3);					//状態保存
			
			// シナリオを進行させる
			gcTalkMng.setIdolBalloonTalkEnd();
			break;
		case "Magazine":
			Destroy(goUIRoot.GetComponent<Room2>().goMagazine.gameObject);//週刊誌の削除
			
			// 状態保存
			gcPPMng.setPPGimmickClear(100, true, 2);
			
			// シナリオを進行させる
			gcTalkMng.setIdolBalloonTalkEnd();

			break;
		case "Sunglasses":
			Destroy(goUIRoot.GetComponent<Room4>().goZmWashBasinSunglasses.gameObject);//サングラス削除
			gcPPMng.setPPGimmickClear(1, true, 4);					//状態保存
			// シナリオを進行させる
			gcTalkMng.setIdolBalloonTalkEnd();
			break;
		case "ToiletKey":
			Destroy(goUIRoot.GetComponent<Room4>().goZmTPRoomKey.gameObject);//キー削除
			
			// シナリオを進行させる
			gcTalkMng.setIdolBalloonTalkEnd();

			break;
		// Taking the mic head consumes the Mic icon. Example: with Mic in slot 1, MicHead is
		// stored into slot 2 above, then setItemCost empties slot 1, leaving only MicHead.
		case "MicHead"://マイクの取得時にアイテムアイコンのマイクを削除
			GameObject goItemObj = gcGameMng.goItemIcon.transform.FindChild("IconMic(Clone)").gameObject;
			GameBtnMng gbmTarget = goItemObj.GetComponent<GameBtnMng>();
			setItemCost(goItemObj, gbmTarget);
			break;
		}
		
		AudioManager.instance.playSE("itemGet");
		return true;
	}

	//--------------------------------------------------------------
	// setItemIconObj : ゲームメイン画面のフッターアイコンのセット
	//--------------------------------------------------------------
	public void setItemIconObj(int iPos, string strItemName){
		
		// GameObject取得
		GameObject goTarget = Instantiate( Resources.Load("Prefabs/Game/ItemIcon/Icon" + strItemName) ) as GameObject;
		GameBtnMng gbmTarget = goTarget.GetComponent<GameBtnMng>();
		// 親も変更
		goTarget.transform.parent = gcGameMng.goItemIcon.transform;
		// 位置を変更
		setItemIconPos(goTarget, iPos, false);
		//当たり判定を保持機能へ
		gbmTarget.goTarget = this.gameObject;
		gcGameMng.setGbmArg(gbmTarget, "setItemChoiceOn", iPos, strItemName,  true);
	}
	
	//--------------------------------------------------------------
	// アイテム使用画面Zoom関連
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	// ctrlZmItemIn : アイテム使用画面Zoom Inの処理
	//--------------------------------------------------------------
	public void ctrlZmItemIn(string strZmItemName){
		// The clothing header button is greyed out and disabled while a close-up is open;
		// ctrlZmItemOut restores it.
		gcGameMng.uisimgHeaderBtnCloth.spriteName = "btn_cos_off";
		gcGameMng.bcimgHeaderBtnCloth.enabled = false;
		
		AudioManager.instance.playSE("commonClick");
		
		// bZmItem tells GameMng that a close-up is open; ctrlZmItemOut clears it.
		gcGameMng.bZmItem = true;
		gcGameMng.setFooterBtnZmItemIn(strZmItemName);
		gcGameMng.goZmItem.gameObject.SetActive(true);
		// The close-up is loaded from "Prefabs/Game/ZmItem/ZmItem" + name and parented under
		// goZmItem, where getItemCommon, setItemChoiceZmIn and ctrlZmItemAct later find it by its
		// clone name.
		GameObject goTarget = Instantiate( Resources.Load("Prefabs/Game/ZmItem/ZmItem" + strZmItemName) ) as GameObject;
		GameBtnMng gbmTarget = goTarget.GetComponent<GameBtnMng>();
		// 親も変更
		goTarget.transform.parent = gcGameMng.goZmItem.transform;
		//localScaleのパラメータを(1,1,1)に変更
		goTarget.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		//当たり判定を保持機能へ
		gbmTarget.goTarget = this.gameObject;
		
		// セリフ進行
		switch(strZmItemName){
		case "Rimocon":
			gcGameMng.setGbmArg(gbmTarget, "ctrlZmItemAct", 0, "Rimocon",  true);
			break;
		case "Battery":
			gcGameMng.setGbmArg(gbmTarget, "getItemCommon", 0, "Battery",  true);
			break;
		case "Driver":
			if(chkTargetItemGet("Driver")==false){
				arrTalk = new string[]{ "2", "1" };
				gcTalkMng.setIdolBalloonTalk(arrTalk);
			}
			
			gcGameMng.setGbmArg(gbmTarget, "getItemCommon", 0, "Driver",  true);
			break;
		case "ChopStick":
			if(chkTargetItemGet("ChopStick")==false){
				arrTalk = new string[]{ "2", "2" };
				gcTalkMng.setIdolBalloonTalk(arrTalk);
			}
			gcGameMng.setGbmArg(gbmTarget, "getItemCommon", 0, "ChopStick",  true);
			break;
		case "LunchBox":
			if(chkTargetItemGet("LunchBox")==false){
				arrTalk = new string[]{ "2", "4" };
				gcTalkMng.setIdolBalloonTalk(arrTalk);
			}
			gcGameMng.setGbmArg(gbmTarget, "getItemCommon", 0, "LunchBox",  true);
			break;
		case "Magazine":
			gcGameMng.setGbmArg(gbmTarget, "ctrlZmItemAct", 0, "Magazine",  true);
			
			// 状態をセット
			iMagazineState = 1;
			
			if(chkTargetItemGet("Magazine")==false){
				arrTalk = new string[]{ "2", "13" };
				gcTalkMng.setIdolBalloonTalk(arrTalk);
			}
			break;
		case "Globe":
			arrTalk = new string[]{ "1", "17" };
			gcTalkMng.setIdolBalloonTalk(arrTalk);
			break;
		case "Step":
			if(chkTargetItemGet("Step")==false){
				arrTalk = new string[]{ "3", "1" };
				gcTalkMng.setIdolBalloonTalk(arrTalk);
			}
			gcGameMng.setGbmArg(gbmTarget, "getItemCommon", 0, "Step",  true);
			break;
		case "Jacket":
			arrTalk = new string[]{ "3", "7" };
			gcTalkMng.setIdolBalloonTalk(arrTalk);
			break;
		case "Skirt":
			break;
		case "Sunglasses":
			if(chkTargetItemGet("Sunglasses")==false){
				arrTalk = new string[]{ "4", "4" };
				gcTalkMng.setIdolBalloonTalk(arrTalk);
			}
			break;
		case "ToiletKey":
			if(chkTargetItemGet("ToiletKey")==false){
				arrTalk = new string[]{ "4", "10" };
				gcTalkMng.setIdolBalloonTalk(arrTalk);
			}
			break;
		case "Ribbon":
			arrTalk = new string[]{ "4", "16" };
			gcTalkMng.setIdolBalloonTalk(arrTalk);
			break;
		case "Shoes":
			arrTalk = new string[]{ "4", "23" };
			gcTalkMng.setIdolBalloonTalk(arrTalk);
			break;
		case "Mic":
			
			if(chkTargetItemGet("Mic")==false){
				arrTalk = new string[]{ "3", "20" };
				gcTalkMng.setIdolBalloonTalk(arrTalk);
			}
			break;
		case "Tiara":
			arrTalk = new string[]{ "5", "3" };
			gcTalkMng.setIdolBalloonTalk(arrTalk);
			break;
		case "Socks":
			arrTalk = new string[]{ "1", "101" };
			gcTalkMng.setIdolBalloonTalk(arrTalk);
			break;
		case "Blouse":
			arrTalk = new string[]{ "2", "101" };
			gcTalkMng.setIdolBalloonTalk(arrTalk);
			break;
		case "Ring":
			// The Ring close-up pauses game time, which also stalls the WaitForSeconds coroutines
			// in this class, and turns off the footer buttons. Nothing in this class restores time;
			// closing the collection that the ring opens does.
			Time.timeScale = 0;
			gcGameMng.setFooterBtnActive(false);
			break;
		}
	}
	
	//--------------------------------------------------------------
	// ctrlZmItemOut : アイテム使用画面Zoom Outの処理
	//--------------------------------------------------------------
	public void ctrlZmItemOut(string[] strarrArgument){
		
		// Restores the clothing header button. It shows the "new" sprite while PPMng's
		// iCollectionNew is 1 and the plain sprite otherwise.
		gcGameMng.bcimgHeaderBtnCloth.enabled = true;
		if(gcPPMng.iCollectionNew==1){
			gcGameMng.uisimgHeaderBtnCloth.spriteName = "btn_cos_new";
		}else{
			gcGameMng.uisimgHeaderBtnCloth.spriteName = "btn_cos";
		}
		
		
		
		// strarrArgument[0] must parse as an int, or int.Parse throws. Only 1 plays the click, so
		// callers pass "0" to close without sound.
		int iZmNo = int.Parse( strarrArgument[0] );
		string strName = strarrArgument[1];
		
		gcGameMng.bZmItem = false;
		if(iZmNo==1){
			AudioManager.instance.playSE("commonClick");
		}
		
		gcGameMng.setFooterBtnZmItemOut(gcGameMng.strSaveZmName);
		// The teardown is not per item: every object tagged ZmItem is destroyed, then the
		// container is hidden.
		GameObject[] goArr = GameObject.FindGameObjectsWithTag("ZmItem");
        foreach(GameObject go in goArr)
        {
            Destroy(go);
        }
		
		gcGameMng.goZmItem.gameObject.SetActive(false);
		
		// In rooms 4 and 5, setFooterRoomChangeBtnNonActive is called again after the footer
		// buttons are restored above.
		if(gcPPMng.iLastRoomNo==4||gcPPMng.iLastRoomNo==5){
			gcGameMng.setFooterRoomChangeBtnNonActive();
		}
	}
	//全てのアイテムを未選択状態にする
	private void setAllItemChoiceOff(){
		
		
		
		// The order is: all highlights off, every icon rewired to setItemChoiceOn with its flag
		// cleared, then any close-up closed without sound.
		setOffItemIconChoiceOtherBg(0);
		setItemIconChoiceInit();
			
		string[] strarrArgument = {"0", "all"};
		ctrlZmItemOut(strarrArgument);
	}
	//--------------------------------------------------------------
	// setItemChoiceOn : フッターアイテムアイコンを選択状態にする
	//--------------------------------------------------------------
	private void setItemChoiceOn(string[] strarrArgument){
		AudioManager.instance.playSE("commonClick");
		
		int iNo = int.Parse(strarrArgument[0]);
		string strName = strarrArgument[1];
		
		//同時に選べるのは１つまで
		if(getItemChoiceNum()>=2){
			setAllItemChoiceOff();
		}
		
		// iNo minus one indexes iArrItemChoice, so iNo must be 1 to 6 or this throws.
		iArrItemChoice[iNo-1] = 1;
		setItemIconBg(true, iNo);
		
		// 当たり判定を変更
		GameObject goTarget = gcGameMng.goItemIcon.transform.FindChild("Icon" + strName + "(Clone)").gameObject;
		GameBtnMng gbmTarget = goTarget.GetComponent<GameBtnMng>();
		gbmTarget.goTarget = this.gameObject;
		// The next click on this icon opens its close-up through setItemChoiceZmIn.
		gcGameMng.setGbmArg(gbmTarget, "setItemChoiceZmIn", iNo, strName,  true);
		
		switch(strName){
		case "Rimocon":
			if(!chkTargetItemChoice("Battery")){
			}
			break;
		case "Battery":
			if(!chkTargetItemChoice("Rimocon")){
			}
			break;
		case "Step":
			// Selecting the step in room 4 shows its placement target and enables that target's
			// collider, with the placed image kept hidden; setItemChoiceOff hides them again.
			if(gcPPMng.iLastRoomNo == 4){
				goUIRoot.GetComponent<Room4>().goItemSetStep.gameObject.SetActive(true);//お立ち台を表示
				
				goUIRoot.GetComponent<Room4>().bcItemSetStep.enabled = true;
				goUIRoot.GetComponent<Room4>().goImgItemSetStep.gameObject.SetActive(false);//置いてある
			}
			break;
		case "Sunglasses":
			//マップ３にて・まだ揺れ変更演出をしていない・サングラスを当てる
			if(gcPPMng.iGimmickClear3_8==0&&gcPPMng.iLastRoomNo==3){
				goUIRoot.GetComponent<Room3>().uisImgShake.spriteName = "tuuro_a_shake2";
				goUIRoot.GetComponent<Room3>().uisImgZmDoorExitShake.spriteName = "tuuro_b_shake2";
				
				gcPPMng.setPPGimmickClear(100, true, 3);
			}
			break;
		}
	}
	
	//--------------------------------------------------------------
	// setItemChoiceOff : フッターアイテムアイコンを未選択状態にする
	//--------------------------------------------------------------
	private void setItemChoiceOff(string[] strarrArgument){
		
		// Undoes setItemChoiceOn and closes any close-up, then rewires the icon back to
		// setItemChoiceOn so the next click selects it again.
		AudioManager.instance.playSE("commonClick");
		
		int iNo = int.Parse(strarrArgument[0]);
		string strName = strarrArgument[1];
		
		iArrItemChoice[iNo-1] = 0;
		setItemIconBg(false, iNo);
		
		// ZmItem削除
		ctrlZmItemOut(new string[]{"0", strName});
		
		// 当たり判定を変更
		GameObject goTarget = gcGameMng.goItemIcon.transform.FindChild("Icon" + strName + "(Clone)").gameObject;
		GameBtnMng gbmTarget = goTarget.GetComponent<GameBtnMng>();
		gbmTarget.goTarget = this.gameObject;
		gcGameMng.setGbmArg(gbmTarget, "setItemChoiceOn", iNo, strName,  true);
		
		switch(strName){
		case "Rimocon":
			break;
		case "Battery":
			break;
		case "Step":
			if(gcPPMng.iLastRoomNo == 4){
				goUIRoot.GetComponent<Room4>().goItemSetStep.gameObject.SetActive(false);//お立ち台を非表示
				goUIRoot.GetComponent<Room4>().bcItemSetStep.enabled = false;
				goUIRoot.GetComponent<Room4>().goImgItemSetStep.gameObject.SetActive(false);//置いてある
			}
			break;
		case "Sunglasses":
			//マップ３にて・まだ揺れ変更状態にしていない
			if(gcPPMng.iGimmickClear3_8==0&&gcPPMng.iLastRoomNo==3){
				goUIRoot.GetComponent<Room3>().uisImgShake.spriteName = "tuuro_a_shake1";
				goUIRoot.GetComponent<Room3>().uisImgZmDoorExitShake.spriteName = "tuuro_b_shake1";
			}
			break;
		}
	}

	//--------------------------------------------------------------
	// setItemChoiceZmIn : フッターアイテムアイコンの当たり判定
	//--------------------------------------------------------------
	private void setItemChoiceZmIn(string[] strarrArgument){
		AudioManager.instance.playSE("commonClick");
		
		// 当たり判定
		GameObject[] goArr = GameObject.FindGameObjectsWithTag("ZmItem");
        foreach(GameObject go in goArr)
        {
            Destroy(go);
        }
		
		int iNo = int.Parse(strarrArgument[0]);
		string strName = strarrArgument[1];
		
		// ZmItemの入場処理
		ctrlZmItemIn(strName);
		
		// 当たり判定を変更
		GameObject goTarget = gcGameMng.goItemIcon.transform.FindChild("Icon" + strName + "(Clone)").gameObject;
		GameBtnMng gbmTarget = goTarget.GetComponent<GameBtnMng>();
		gbmTarget.goTarget = this.gameObject;
		// The icon and both view-change buttons are rewired to setItemChoiceOff, so clicking the
		// icon again or changing the view deselects the item and closes its close-up.
		gcGameMng.setGbmArg(gbmTarget, "setItemChoiceOff", iNo, strName,  true);
		
		// 当たり判定を変更
		gcGameMng.gbmChgViewBtnL.goTarget = this.gameObject;
		gcGameMng.gbmChgViewBtnR.goTarget = this.gameObject;
		gcGameMng.setGbmArg(gcGameMng.gbmChgViewBtnL, "setItemChoiceOff", iNo, strName, true);
		gcGameMng.setGbmArg(gcGameMng.gbmChgViewBtnR, "setItemChoiceOff", iNo, strName, true);
		
		
		// 画像、当たり判定を変更
		switch(strName){
		case "Rimocon":
			// A remote in state 0 has nothing to redraw. Otherwise the saved state is replayed
			// through ctrlZmItemAct. After the battery gimmick (iGimmickClear1_100 == 1) the state
			// is saved unchanged; before it, the state steps back one so the act re-advances it.
			// Example: a saved state of 2 without the battery becomes 1, and case 1 of
			// ctrlZmItemAct hides the cover and saves 2 again.
			if(gcPPMng.iRimoconState!=0){
				
				//電池を挿入した後
				if(gcPPMng.iGimmickClear1_100==1){
					gcPPMng.setPPItemIndividualState(strName, gcPPMng.iRimoconState);
				}else{
					//電池が未だならば、一つ巻き戻し(ZmItemの画像)
					gcPPMng.setPPItemIndividualState(strName, gcPPMng.iRimoconState-1);
				}

				ctrlZmItemAct(strName);
			}
			break;
		case "LunchBox":
			// The held lunch box's close-up is rewired from getItemCommon to ctrlZmItemAct and its
			// collider is turned on. Both the close-up sprite and the footer sprite then follow
			// iLunchBoxState: states 1 and 2 share lunch2, and state 0 keeps the prefab sprites.
			GameObject goLunchBox	= gcGameMng.goZmItem.transform.FindChild("ZmItem" + strName + "(Clone)").gameObject;
			BoxCollider bcLunchBox	= goLunchBox.GetComponent<BoxCollider>();
			GameBtnMng gbmLunchBox	= goLunchBox.GetComponent<GameBtnMng>();
			
			//ZmItemのほうの画像
			GameObject goImg		= goLunchBox.transform.FindChild("Img").gameObject;
			UISprite uisImg			= goImg.GetComponent<UISprite>();
			bcLunchBox.enabled = true;
			
			//フッターアイテムアイコンのほうの画像
			GameObject goOBJItemIcon	= gcGameMng.goItemIcon.transform.FindChild("Icon" + strName + "(Clone)").gameObject;
			GameObject goOBJImgIcon		= goOBJItemIcon.transform.FindChild("Img").gameObject;
			UISprite uisImgIcon			= goOBJImgIcon.GetComponent<UISprite>();
			
			gbmLunchBox.goTarget = this.gameObject;
			gcGameMng.setGbmArg(gbmLunchBox, "ctrlZmItemAct", 0, strName,  true);
			
			if(gcPPMng.iLunchBoxState==1){
				uisImg.spriteName = "gakuya_item_lunch2";
				uisImgIcon.spriteName = "gakuya_itemicon_lunch2";
			}else if(gcPPMng.iLunchBoxState==2){
				uisImg.spriteName = "gakuya_item_lunch2";
				uisImgIcon.spriteName = "gakuya_itemicon_lunch2";
			}else if(gcPPMng.iLunchBoxState==3){
				uisImg.spriteName = "gakuya_item_lunch3";
				uisImgIcon.spriteName = "gakuya_itemicon_lunch3";
			}
			break;
		case "Mic":
			GameObject goMic = gcGameMng.goZmItem.transform.FindChild("ZmItem" + strName + "(Clone)").gameObject;
			GameBtnMng gbmMic = goMic.GetComponent<GameBtnMng>();
			
			GameObject goImgMic = goMic.transform.FindChild("Img").gameObject;
			UISprite uisImgMic = goImgMic.GetComponent<UISprite>();
			// Each opening restarts the mic at step 1, and clicks on the close-up are wired to
			// ctrlZmItemAct.
			iMicState = 1;
			uisImgMic.spriteName = "tuuro_item_mic1";
			gcGameMng.setGbmArg(gbmMic, "ctrlZmItemAct", 0, strName,  true);
			break;
		// The magazine keeps the ctrlZmItemAct wiring that ctrlZmItemIn gave it.
		case "Magazine":
			break;
		// Other held items, such as Driver or Step, show their close-up with its collider off, so
		// a click cannot run getItemCommon on them again.
		default:
			GameObject goZmItemObj = gcGameMng.goZmItem.transform.FindChild("ZmItem" + strName + "(Clone)").gameObject;
			GameBtnMng gbmZmItemObj = goZmItemObj.GetComponent<GameBtnMng>();
			BoxCollider bcZmItemObj = goZmItemObj.GetComponent<BoxCollider>();
			bcZmItemObj.enabled = false;
			break;
		}
	}
	//--------------------------------------------------------------
	// 所持しているアイテム状況を返す
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	// chkTargetItemGet : 引数のアイテムを取得済かどうか確認
	//--------------------------------------------------------------
	public bool chkTargetItemGet(string strTargetItemName){
		// Linear search of the slot names that returns true on the first match; getItemCommon,
		// ctrlZmItemIn and ctrlZmItemAct use it to tell held items from new ones.
		for(int i=0; i<strArrItemSet.Length-1; i++){
			if(strArrItemSet[i] == strTargetItemName){
				return true;
			}
		}
		return false;
	}


	//--------------------------------------------------------------
	// chkTargetItemChoice : 引数のアイテムが、選択中かどうか確認
	//--------------------------------------------------------------
	public bool chkTargetItemChoice(string strTargetItemName){
		// Answers from the first slot holding the name: true only if that slot's choice flag is 1.
		// An item that is not held gives false.
		for(int i=0; i<strArrItemSet.Length-1; i++){
			if(strArrItemSet[i] == strTargetItemName){
				if(iArrItemChoice[i]==1){
					return true;
				}
				return false;
			}
		}
		return false;
	}

	//--------------------------------------------------------------
	// アイテムの個別独自処理
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	// ctrlZmItemAct
	//--------------------------------------------------------------
	public void ctrlZmItemAct(string strItemName){
		
		// Advances one item's close-up state per click. Remote and lunch box states are saved
		// through PPMng; magazine and mic steps live in this class's fields.
		switch(strItemName){
		case "Rimocon":
			GameObject goRimocon	= gcGameMng.goZmItem.transform.FindChild("ZmItem" + strItemName + "(Clone)").gameObject;
			BoxCollider bcRimocon	= goRimocon.GetComponent<BoxCollider>();
			GameObject goImgRimocon	= goRimocon.transform.FindChild("ImgRimocon").gameObject;
			GameObject goImgCover	= goRimocon.transform.FindChild("ImgCover").gameObject;
			GameObject goImgBattery	= goRimocon.transform.FindChild("ImgBattery").gameObject;
			UISprite uisImgRimocon	= goImgRimocon.GetComponent<UISprite>();
			
			GameObject goSetBtnRimocon	= goRimocon.transform.FindChild("SetBtn").gameObject;
			// Remote states: 0 and 1 each move one step forward, showing the cover and then
			// removing it. State 2 needs the battery selected to reach 3. State 3 puts the cover
			// back and saves 4. State 4 redraws and stays at 4. bcRimocon is off while SetBtn is
			// shown and comes back on from state 3.
			switch(gcPPMng.iRimoconState){
			case 0:
				AudioManager.instance.playSE("commonClick");
				uisImgRimocon.spriteName = "studio_item_rimocon2";
				goImgCover.gameObject.SetActive(true);
				gcPPMng.setPPItemIndividualState(strItemName, 1);
				bcRimocon.enabled = false;
				goSetBtnRimocon.gameObject.SetActive(true);
				break;
			case 1:
				AudioManager.instance.playSE("commonClick");
				uisImgRimocon.spriteName = "studio_item_rimocon2";
				goImgCover.gameObject.SetActive(false);
				gcPPMng.setPPItemIndividualState(strItemName, 2);
				bcRimocon.enabled = false;
				goSetBtnRimocon.gameObject.SetActive(true);
				break;
			case 2:
				// 電池が取得済
				if(chkTargetItemChoice("Battery")){
					AudioManager.instance.playSE("kachi");
					uisImgRimocon.spriteName = "studio_item_rimocon2";
					goImgCover.gameObject.SetActive(false);
					bcRimocon.enabled = false;
					goSetBtnRimocon.gameObject.SetActive(true);
					
					goImgBattery.gameObject.SetActive(true);
					
					gcPPMng.setPPItemIndividualState(strItemName, 3);
					
					// フッターの電池を削除
					GameObject goBatteryIcon = gcGameMng.goItemIcon.transform.FindChild("IconBattery(Clone)").gameObject;
					GameBtnMng gbmBatteryIcon = goBatteryIcon.GetComponent<GameBtnMng>();
					setItemCost(goBatteryIcon, gbmBatteryIcon);
					
					//マップ１の無線寺のイベント条件達成
					gcPPMng.setPPGimmickClear(100, true, 1);
				}else{
				
					if(!chkTargetItemGet("Battery")){
						// 電池がまだ取得確認ではない場合
						AudioManager.instance.playSE("commonClick");
						uisImgRimocon.spriteName = "studio_item_rimocon2";
						goImgCover.gameObject.SetActive(false);
						gcPPMng.setPPItemIndividualState(strItemName, 2);
						bcRimocon.enabled = false;
						goSetBtnRimocon.gameObject.SetActive(true);
						
						//セリフ追加
						string[] strarrTalk = {"1", "4"};
						gcTalkMng.setIdolFullBodyTalk(strarrTalk);
					}
					
				}
				break;
			case 3:
				AudioManager.instance.playSE("commonClick");
				uisImgRimocon.spriteName = "studio_item_rimocon2";
				goImgCover.gameObject.SetActive(true);
				bcRimocon.enabled = true;
				goSetBtnRimocon.gameObject.SetActive(false);
				gcPPMng.setPPItemIndividualState(strItemName, 4);
				break;
			case 4:
				AudioManager.instance.playSE("commonClick");
				uisImgRimocon.spriteName = "studio_item_rimocon1";
				goImgCover.gameObject.SetActive(false);
				
				goImgBattery.gameObject.SetActive(false);
				bcRimocon.enabled = true;
				goSetBtnRimocon.gameObject.SetActive(false);
				break;
			}
			break;
		case "LunchBox":
			GameObject goLunchBox	= gcGameMng.goZmItem.transform.FindChild("ZmItem" + strItemName + "(Clone)").gameObject;
			BoxCollider bcLunchBox	= goLunchBox.GetComponent<BoxCollider>();
			
			//ZmItemアイテムのほうの画像
			GameObject goImg		= goLunchBox.transform.FindChild("Img").gameObject;
			UISprite uisImg			= goImg.GetComponent<UISprite>();
			
			//フッターのアイコンのオブジェクト、画像
			GameObject goOBJItemIcon	= gcGameMng.goItemIcon.transform.FindChild("Icon" + strItemName + "(Clone)").gameObject;
			GameObject goOBJImgIcon		= goOBJItemIcon.transform.FindChild("Img").gameObject;
			UISprite uisImgIcon			= goOBJImgIcon.GetComponent<UISprite>();
			
			// Lunch box states: 0 opens the box and saves 1. In state 1 the chopsticks must be
			// selected to save 2; otherwise a different line plays. State 2 eats the lunch, saves
			// 3 and consumes the chopsticks. State 3 has no case, and its collider is already off.
			switch(gcPPMng.iLunchBoxState){
			case 0:
				AudioManager.instance.playSE("commonClick");
				gcPPMng.setPPItemIndividualState(strItemName, 1);
				uisImg.spriteName = "gakuya_item_lunch2";
				uisImgIcon.spriteName = "gakuya_itemicon_lunch2";
				break;
			case 1:
				//箸を選択している
				if(chkTargetItemChoice("ChopStick")){
					gcPPMng.setPPItemIndividualState(strItemName, 2);
					
					//３台詞↓【まだ開けていない弁当選択し、箸も選択している】
					arrTalk = new string[]{ "2", "7" };
					gcTalkMng.setIdolBalloonTalk(arrTalk);
				}else{
					//１台詞↓【選択していない】
					arrTalk = new string[]{ "2", "8" };
					gcTalkMng.setIdolBalloonTalk(arrTalk);
				}
				break;
			case 2:
				AudioManager.instance.playSE("eat");
				
				
				// フッターの箸を削除
				GameObject goChopStickIcon = gcGameMng.goItemIcon.transform.FindChild("IconChopStick(Clone)").gameObject;
				GameBtnMng gbmChopStickIcon = goChopStickIcon.GetComponent<GameBtnMng>();
				
				// The state is saved before setItemCost destroys the chopsticks icon. goChopStickIcon
				// is looked up beforehand, so the icon must exist: reaching state 2 required the
				// chopsticks to be selected.
				gcPPMng.setPPItemIndividualState(strItemName, 3);
				//食べた後、食べかけの弁当に
				uisImg.spriteName = "gakuya_item_lunch3";
				//当たり判定オフ
				bcLunchBox.enabled = false;
				uisImgIcon.spriteName = "gakuya_itemicon_lunch3";
				
				setItemCost(goChopStickIcon, gbmChopStickIcon);
				
				gcPPMng.setPPGimmickClear(2, true, 2);
				
				//おにぎり食べたよ
				StartCoroutine("scLunchBoxEat");
				break;
			}
			break;
		case "Magazine":
			GameObject goMagazine	= gcGameMng.goZmItem.transform.FindChild("ZmItem" + strItemName + "(Clone)").gameObject;
			BoxCollider bc			= goMagazine.GetComponent<BoxCollider>();
			GameObject goImgPage	= goMagazine.transform.FindChild("Img").gameObject;
			UISprite uisImgPage		= goImgPage.GetComponent<UISprite>();
			// Magazine pages: going from 1 to 2 and from 2 to 3 each disable all buttons, play the
			// page turn and switch off the collider until scMagazineTurn re-enables it 0.5 seconds
			// later. Page 3 returns to page 1 at once, with no delay.
			switch(iMagazineState){
			case 1:
				// 全てのボタンを使用不可にする
				gcGameMng.setAllBtnActive(false);
				
				AudioManager.instance.playSE("paper");
				iMagazineState = 2;
				uisImgPage.spriteName = "gakuya_item_magazine2";
				bc.enabled = false;
				
				//ターンするタイミングを遅らせるコルーチン
				StartCoroutine( scMagazineTurn(1, bc) );
				break;
			case 2:
				gcGameMng.setAllBtnActive(false);
				
				AudioManager.instance.playSE("paper");
				iMagazineState = 3;
				bc.enabled = false;
				uisImgPage.spriteName = "gakuya_item_magazine3";
				
				//ターンするタイミングを遅らせるコルーチン
				StartCoroutine( scMagazineTurn(2, bc) );
				break;
			case 3:
				AudioManager.instance.playSE("paper");
				iMagazineState = 1;
				uisImgPage.spriteName = "gakuya_item_magazine1";
				break;
			}
			break;
		case "Mic":
			GameObject goMic = gcGameMng.goZmItem.transform.FindChild("ZmItem" + strItemName + "(Clone)").gameObject;
			GameBtnMng gbmMic = goMic.GetComponent<GameBtnMng>();
			
			GameObject goImgMic = goMic.transform.FindChild("Img").gameObject;
			UISprite uisImgMic = goImgMic.GetComponent<UISprite>();
			// Mic steps: 1 goes to 2, then 2 goes to 3 and rewires the close-up so the next click
			// calls getItemCommon with "MicHead". Step 3 has no case here.
			switch(iMicState){
			case 1:
				AudioManager.instance.playSE("commonClick");
				iMicState = 2;
				uisImgMic.spriteName = "tuuro_item_mic2";
				break;
			case 2:
				AudioManager.instance.playSE("commonClick");
				iMicState = 3;
				uisImgMic.spriteName = "tuuro_item_mic3";
				
				//マイクを台の上に置いた
				gcGameMng.setGbmArg(gbmMic, "getItemCommon", 0, "MicHead",  true);
				break;
			}
			break;
		}
	}
	
	
	//アニメ系
	//おにぎり食べたよ
	private IEnumerator scLunchBoxEat() {
	
		yield return new WaitForSeconds(1.0f);//1.0f待たせて台詞を進行させる
		
		// Shows the balloon line once the one-second wait after eating has passed.
		arrTalk = new string[]{ "2", "10" };
		gcTalkMng.setIdolBalloonTalk(arrTalk);

	}
	/// <summary>
	/// Waits half a second, then re-enables the close-up collider that ctrlZmItemAct switched off.
	/// It then shows the line for the page reached: iState 1 follows the turn to page 2, and iState
	/// 2 follows the turn to page 3.
	/// </summary>
	private IEnumerator scMagazineTurn(int iState, BoxCollider bcZmItemObj) {
		yield return new WaitForSeconds(0.5f);
		bcZmItemObj.enabled = true;
		
		//ターン完了（処理分岐させるためのswitch）
		switch(iState){
		case 1:
			arrTalk = new string[]{ "2", "14" };
			gcTalkMng.setIdolBalloonTalk(arrTalk);
			break;
		case 2:
			arrTalk = new string[]{ "2", "15" };
			gcTalkMng.setIdolBalloonTalk(arrTalk);
			break;
		}
		
	}
}
