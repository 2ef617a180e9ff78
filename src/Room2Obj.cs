/*
 * Finds the scene objects for two corridor views and a zoom view by child name, caches their
 * sprites and colliders, and then sets their starting state from saved progress. objAwake has to
 * run first. It reads the manager components through goManager and fills every field. objStart
 * then reads the clear flags from PPMng and item ownership from ItemMng. It uses them to hide
 * solved puzzles, remove picked-up objects and connect the door to room movement. The screw,
 * switch and password fields only get their starting values here.
 */
using UnityEngine;


public class Room2Obj : MonoBehaviour {
	
	
	// オブジェクト
	public GameObject goManager;					// ゲームマネージャ	
	/// <summary>
	/// These manager references are copied from the GameMng fields, so they stay null until
	/// objAwake runs.
	/// </summary>
	protected GameMng gcGameMng;						// ゲーム管理クラス
	protected ItemMng gcItemMng;						// アイテム管理クラス
	protected PPMng gcPPMng;							// プレイヤーデータ管理クラス
	protected TalkMng gcTalkMng;						// 会話管理クラス
	protected AnimMng gcAnimMng;						// アニメ管理クラス
	
	// フラグ
	protected bool bScrewLeft;
	protected bool bScrewRight;
	protected bool bSwitchOff;
	protected bool bDoorPwTalk;
	
	
	/*
	 * 図画室　
	 * 
	 */
	[HideInInspector]
	public GameObject goDriverCutIn;
	[HideInInspector]
	public Animator animDriverCutIn;
	[HideInInspector]
	public BoxCollider bcDriverCutIn;
	
	
	/*
	 * 廊下１
	 * 
	 */
	
	// 部屋にあるオブジェクト
	protected GameObject goFlower;	// 花
	
	protected GameObject goChair;// 車いす
	protected BoxCollider bcChair;
	protected GameObject goImgChair;
	protected UISprite uisImgChair;
	
	protected GameObject goBlouse;			// 血痕付きブラウス
	protected GameObject goImgLightOff1;	// 暗転用
	
	
	/*
	 * 廊下２
	 * 
	 *  */
	
	// 部屋にあるオブジェクト
	protected GameObject goMoveTsuroArrow;	// 矢印
	protected GameObject goImgLightOff2;    // 暗転用
	
	protected GameObject goLightSwitch;		// スイッチ
	protected GameObject goImgLightSwitchCover;	// スイッチのカバー
	
	[HideInInspector]
	public GameObject goLunchBox; 	// 弁当
	[HideInInspector]
	public GameObject goMagazine;	// 週刊誌
	
	protected GameObject goDoor;	// 扉
	protected TweenPosition twpDoor;
	protected GameObject goImgDoor;
	protected UISprite uisImgDoor;
	protected BoxCollider bcDoor;
	protected GameBtnMng gbmDoor;
	protected GameObject goImgDoorLock;	// 扉の鍵
	protected UISprite uisImgDoorLock;
	protected GameObject goDoorPaper;


	/* 
	 * ズームだけ
	 */
	
	protected GameObject goZm1ImgDark;	// 暗転用
	
	protected GameObject goZmChair;	// 車いす
	[HideInInspector]
	public BoxCollider bcZmChair;
	[HideInInspector]
	public GameObject goImgZmChairDriver;	// ドライバー
	
	protected GameObject goZmFlower;// 花瓶
	[HideInInspector]
	public BoxCollider bcZmFlower;
	[HideInInspector]
	public GameObject goImgZmFlowerChopStick;	// 箸
	
	
	// ライトスイッチ
	protected GameObject goZm2ImgDark;	// 暗転用
	
	protected GameObject goZmLS;
	protected GameObject goZmLSBase;
	protected BoxCollider bcZmLSBase;
	protected GameObject goZmLSCover;
	protected BoxCollider bcZmLSCover;
	protected GameObject goZmLSScrewLeft;
	protected BoxCollider bcZmLSScrewLeft;
	protected GameObject goZmLSScrewRight;
	protected BoxCollider bcZmLSScrewRight;
	protected GameObject goImgZmLSOff;
	
	// ドアの張り紙とパスワード
	protected GameObject goZmDoorPaper;
	protected GameObject goImgDoorPaperPanel;
	protected UISprite uisImgDoorPaperPanel;
	protected BoxCollider bcImgDoorPaperPanel;
	protected GameObject goImgDoorPaperOpen;
	protected GameObject goZmDoorPaperBtn;
	
	protected GameObject goZmDoorPaperDisplay;
	protected GameObject goImgZmDoorPaperDisplay1;
	protected GameObject goImgZmDoorPaperDisplay2;
	protected GameObject goImgZmDoorPaperDisplay3;
	protected GameObject goImgZmDoorPaperDisplay4;
	
	
	protected UISprite uisImgZmDoorPaperDisplay1;
	protected UISprite uisImgZmDoorPaperDisplay2;
	protected UISprite uisImgZmDoorPaperDisplay3;
	protected UISprite uisImgZmDoorPaperDisplay4;
	
	
	// パスワード
	protected int iDoorPwMaxNum = 8;		// 表示できるパスワード数
	/// <summary>
	/// The answer has four characters, one for each of the four input counters and the four display
	/// sprites below.
	/// </summary>
	protected string strDoorPwAnswer = "2735";		// 正解のパスワード
	/// <summary>
	/// Each input counter starts at 1, not 0.
	/// </summary>
	protected int iDoorPwInput1 = 1;		// パスワードを入力するための数
	protected int iDoorPwInput2 = 1;		// パスワードを入力するための数
	protected int iDoorPwInput3 = 1;		// パスワードを入力するための数
	protected int iDoorPwInput4 = 1;		// パスワードを入力するための数
	/// <summary>
	/// Starts empty and is not changed in objAwake or objStart.
	/// </summary>
	protected string strDoorPwText = string.Empty;
	
	
	// Awake
	protected void objAwake() {
		
		// オブジェクトの取得
		gcGameMng = goManager.GetComponent<GameMng>();
		gcItemMng = gcGameMng.gcItemMng;
		gcPPMng = gcGameMng.gcPPMng;
		gcTalkMng = gcGameMng.gcTalkMng;
		gcAnimMng = gcGameMng.gcAnimMng;
		
		// FindChild returns null when no child has that exact name, and the following .gameObject
		// then throws. Renaming any child in the scene breaks this method at that line.
		goDriverCutIn = gcGameMng.goPanel.transform.FindChild("DriverCutIn").gameObject;
		animDriverCutIn = goDriverCutIn.GetComponent<Animator>();
		bcDriverCutIn = goDriverCutIn.GetComponent<BoxCollider>();
		// The animator starts in its appearing state and is then hidden along with its collider,
		// so the cut-in stays invisible and cannot be clicked until something turns it back on.
		animDriverCutIn.SetBool("isAppear", true);
		animDriverCutIn.SetBool("isLeave", false);
		
		// 表示
		goDriverCutIn.SetActive(false);
		bcDriverCutIn.enabled = false;
		
		goDriverCutIn.SetActive(false);
		
		
		/* 廊下１ */
		goImgLightOff1 = gcGameMng.goView1.transform.FindChild("ImgLightOff").gameObject;
		goFlower = gcGameMng.goView1.transform.FindChild("Flower").gameObject;
		goChair = gcGameMng.goView1.transform.FindChild("Chair").gameObject;
		goImgChair = goChair.transform.FindChild("Img").gameObject;
		goBlouse = gcGameMng.goView1.transform.FindChild("Blouse").gameObject;
		
		
		/* 廊下２ */
		goMoveTsuroArrow = gcGameMng.goView2.transform.FindChild("MoveTsuro").gameObject;
		goImgLightOff2 = gcGameMng.goView2.transform.FindChild("ImgLightOff").gameObject;
		
		goLightSwitch = gcGameMng.goView2.transform.FindChild("LightSwitch").gameObject;
		goImgLightSwitchCover = goLightSwitch.transform.FindChild("ImgCover").gameObject;
		
		goLunchBox = gcGameMng.goView2.transform.FindChild("LunchBox").gameObject;
		goMagazine = gcGameMng.goView2.transform.FindChild("Magazine").gameObject;

		goDoor = gcGameMng.goView2.transform.FindChild("Door").gameObject;
		goImgDoor = goDoor.transform.FindChild("Img").gameObject;
		goImgDoorLock = goDoor.transform.FindChild("ImgLock").gameObject;

		goDoorPaper = gcGameMng.goView2.transform.FindChild("DoorPaper").gameObject;

		
		/* ズームビュー */
		goZm1ImgDark = gcGameMng.goZm.transform.FindChild("ImgDark1").gameObject;
		goZm2ImgDark = gcGameMng.goZm.transform.FindChild("ImgDark2").gameObject;
		
		goZmChair = gcGameMng.goZm.transform.FindChild("ZmChair").gameObject;
		goImgZmChairDriver = goZmChair.transform.FindChild("ImgDriver").gameObject;
		
		goZmFlower = gcGameMng.goZm.transform.FindChild("ZmFlower").gameObject;
		goImgZmFlowerChopStick = goZmFlower.transform.FindChild("ImgChopStick").gameObject;
		
		goZmLS = gcGameMng.goZm.transform.FindChild("ZmLightSwitch").gameObject;
		goZmLSBase = goZmLS.transform.FindChild("Base").gameObject;
		goZmLSCover = goZmLS.transform.FindChild("Cover").gameObject;
		goZmLSScrewLeft = goZmLS.transform.FindChild("ScrewLeft").gameObject;
		goZmLSScrewRight = goZmLS.transform.FindChild("ScrewRight").gameObject;
		goImgZmLSOff = goZmLS.transform.FindChild("ImgLightOff").gameObject;
		
		// The door paper zoom holds the panel, the button and a display with four images, one for
		// each password digit.
		goZmDoorPaper = gcGameMng.goZm.transform.FindChild("ZmDoorPaper").gameObject;
		goImgDoorPaperPanel = goZmDoorPaper.transform.FindChild("ImgPanel").gameObject;
		goImgDoorPaperOpen = goZmDoorPaper.transform.FindChild("ImgOpen").gameObject;
		goZmDoorPaperBtn = goZmDoorPaper.transform.FindChild("Btn").gameObject;
		goZmDoorPaperDisplay = goZmDoorPaper.transform.FindChild("Display").gameObject;

		goImgZmDoorPaperDisplay1 = goZmDoorPaperDisplay.transform.FindChild("ImgDisplay1").gameObject;
		goImgZmDoorPaperDisplay2 = goZmDoorPaperDisplay.transform.FindChild("ImgDisplay2").gameObject;
		goImgZmDoorPaperDisplay3 = goZmDoorPaperDisplay.transform.FindChild("ImgDisplay3").gameObject;
		goImgZmDoorPaperDisplay4 = goZmDoorPaperDisplay.transform.FindChild("ImgDisplay4").gameObject;
		
		
		uisImgChair = goImgChair.GetComponent<UISprite>();
		uisImgDoor = goImgDoor.GetComponent<UISprite>();
		uisImgDoorLock = goImgDoorLock.GetComponent<UISprite>();
		uisImgDoorPaperPanel = goImgDoorPaperPanel.GetComponent<UISprite>();
		
		uisImgZmDoorPaperDisplay1 = goImgZmDoorPaperDisplay1.GetComponent<UISprite>();
		uisImgZmDoorPaperDisplay2 = goImgZmDoorPaperDisplay2.GetComponent<UISprite>();
		uisImgZmDoorPaperDisplay3 = goImgZmDoorPaperDisplay3.GetComponent<UISprite>();
		uisImgZmDoorPaperDisplay4 = goImgZmDoorPaperDisplay4.GetComponent<UISprite>();
		
		// gbmDoor is the door's button handler, which objStart points at the manager once the next
		// room is open.
		gbmDoor = goDoor.GetComponent<GameBtnMng>();
		
		bcChair = goChair.GetComponent<BoxCollider>();
		bcDoor = goDoor.GetComponent<BoxCollider>();
		bcZmChair = goZmChair.GetComponent<BoxCollider>();
		bcZmFlower = goZmFlower.GetComponent<BoxCollider>();
		
		bcZmLSBase = goZmLSBase.GetComponent<BoxCollider>();
		bcZmLSCover = goZmLSCover.GetComponent<BoxCollider>();
		bcZmLSScrewLeft = goZmLSScrewLeft.GetComponent<BoxCollider>();
		bcZmLSScrewRight = goZmLSScrewRight.GetComponent<BoxCollider>();

		bcImgDoorPaperPanel = goImgDoorPaperPanel.GetComponent<BoxCollider>();

		twpDoor = goDoor.GetComponent<TweenPosition>();
		
		
		// 表示
		goMoveTsuroArrow.SetActive(false);
		
		// ブラックを表示
		gcGameMng.goBlackStart.SetActive(true);
	}
	
	
	// Start
	protected void objStart() {

		
		/* 廊下１ */
		
		// ギミック回避
		if(gcPPMng.iGimmickClear2_1 == 1) {
			goImgZmChairDriver.gameObject.SetActive(false);
			bcZmChair.enabled = false;
		}
		// The chopsticks are hidden if either the gimmick is cleared or ChopStick is already
		// owned. Either condition alone is enough.
		if(gcPPMng.iGimmickClear2_2 == 1 || gcItemMng.chkTargetItemGet("ChopStick")) {
			goImgZmFlowerChopStick.gameObject.SetActive(false);
			bcZmFlower.enabled = false;
		}
		// The switch cover is treated as removed: the cover, the left screw and the right screw's
		// GameObject (reached through its collider) are hidden.
		if(gcPPMng.iGimmickClear2_3 == 1) {
			goImgLightSwitchCover.gameObject.SetActive(false);
			bScrewLeft = true;
			bScrewRight = true;
			goZmLSCover.gameObject.SetActive(false);
			goZmLSScrewLeft.gameObject.SetActive(false);
			bcZmLSScrewRight.gameObject.SetActive(false);
		}
		else {
			// In the unsolved state only the two screws take clicks. The base and cover colliders
			// stay off, so the screws have to be dealt with before the cover or base can respond.
			goImgLightSwitchCover.gameObject.SetActive(true);
			bcZmLSScrewLeft.enabled = true;
			bcZmLSScrewRight.enabled = true;
			
			bcZmLSBase.enabled = false;
			bcZmLSCover.enabled = false;
		}
		
		// 取得済みのアイテムは調べられない	
		if(gcPPMng.iGimmickClear2_2 == 1 || gcItemMng.chkTargetItemGet("LunchBox")) {
			Destroy(goLunchBox);
		}
		// The magazine depends only on gimmick 2_100. Unlike the lunch box, item ownership is not
		// checked.
		if(gcPPMng.iGimmickClear2_100 == 1) {
			Destroy(goMagazine);
		}
		// The blouse is only deactivated, not destroyed, so the reference stays usable.
		if(gcPPMng.iBlouseGet == 1) {
			goBlouse.SetActive(false);
		}
		
		// ギミック回避
		if(gcPPMng.iGimmickClear2_4 == 1) {
			goMoveTsuroArrow.SetActive(true);
			goDoorPaper.SetActive(false);
			
			// With iOpenRoomNo at 3 or more, the door sends setRoomMove with 3 to the manager and
			// shows the open door without its lock. With 2, for example, only the lock sprite
			// changes and the door gets no movement target here.
			if(gcPPMng.iOpenRoomNo >= 3) {
				gbmDoor.goTarget = goManager;
				gcGameMng.setGbmArg(gbmDoor, "setRoomMove", 3, string.Empty, true);
				
				goImgDoorLock.SetActive(false);
				uisImgDoor.spriteName = "gakuya_b_door2";
			}
			else {
				uisImgDoorLock.spriteName = "gakuya_b_door4";
			}
		}
	}
	
	
	// Update
	protected void objUpdate() {
	}
}
