/*
 * Base class for Room4 that holds every scene and zoom object Room4 changes, plus the puzzle
 * answers and input buffers. objAwake takes the managers from goManager's GameMng and finds each
 * object by child name under gcGameMng.goView1 or gcGameMng.goZm, so the hierarchy names must
 * match exactly. objStart then brings the scene in line with progress saved in gcPPMng, destroying
 * or enabling objects for each cleared gimmick and collected item. Room4 calls objAwake from Awake
 * and objStart from Start, so every reference is filled before a progress check reads it.
 */
using UnityEngine;

public class Room4Obj : MonoBehaviour {
	/*____________________________________________*/
	/* ゲームオブジェクト */
	public GameObject goManager;

	/*____________________________________________*/
	/* マネージャー系 */
	protected GameMng gcGameMng;
	/// <summary>
	/// All managers come from gcGameMng rather than being looked up one by one.
	/// </summary>
	protected ItemMng gcItemMng;
	protected PPMng gcPPMng;
	protected TalkMng gcTalkMng;
	protected AnimMng gcAnimMng;
	/*____________________________________________*/
	
	/*____________________________________________*/
	/* 変数 */
	protected bool bWashBasinWater;
	/// <summary>
	/// 0, 1 or 2; ctrlToiletSeat treats 0 as neither seat open object shown, and the field starts
	/// at 0.
	/// </summary>
	protected int iToiletSeatState;
	/*____________________________________________*/
	
	/*____________________________________________*/
	/* ゲームオブジェクト */
	/* シーンビュー */
	protected GameObject goWashBasin;
	protected GameObject goImgWashBasinWater;
	/// <summary>
	/// These public fields are hidden in the inspector and are still filled by objAwake, not by
	/// hand.
	/// </summary>
	[HideInInspector]
	public GameObject goItemSetStep;
	[HideInInspector]
	public BoxCollider bcItemSetStep;
	[HideInInspector]
	public GameObject goImgItemSetStep;
	protected GameObject goCeilingPanel;
	/// <summary>
	/// Gates tapping the ceiling; disabled until the step is placed.
	/// </summary>
	protected BoxCollider bcCeilingPanel;
	/* ズームビュー */
	protected GameObject goZm1ImgDark;
	protected GameObject goZm1_2ImgDark;
	protected GameObject goZmWashBasin;
	protected GameObject goZmWashBasinWater;
	protected GameObject goImgZmWashBasinWater;
	[HideInInspector]
	public GameObject goZmWashBasinSunglasses;
	protected GameObject goZmWashStand;
	protected GameObject goZmWashStandDoor;
	protected GameObject goZmWashStandRibbon;
	protected GameObject goZmTPRoom;
	protected GameObject goZmTPRoomSeatOpen1;
	protected GameObject goZmTPRoomSeatOpen2;
	protected GameObject goZmTPRoomSeatClose1;
	protected GameObject goZmTPRoomSeatClose2;
	[HideInInspector]
	public GameObject goZmTPRoomKey;
	protected GameObject goZmPoster;
	protected GameObject goZmTSwitch;
	protected GameObject goZmTSwitchBtn;
	protected GameObject goImgZmTSwitchClick1;
	protected GameObject goImgZmTSwitchClick2;
	protected GameObject goImgZmTSwitchClick3;
	protected GameObject goImgZmTSwitchClick4;
	protected GameObject goZmCPanel;
	protected GameObject goZmCPanelShoes;
	protected GameObject goZmCPanelOnly;
	protected GameObject goImgZmCPanelOnlyLock;
	protected UISprite uisImgZmCPanelOnlyLock;
	protected GameObject goZmCPanelOnlyOpen;
	protected GameObject goZmCPanelOnlyBtn;
	protected GameObject goZmCPanelOnlyDisplay;
	protected GameObject goImgZmCPanelOnlyDisplay1;
	protected GameObject goImgZmCPanelOnlyDisplay2;
	protected GameObject goImgZmCPanelOnlyDisplay3;
	protected UISprite uisImgZmCPanelOnlyDisplay1;
	protected UISprite uisImgZmCPanelOnlyDisplay2;
	protected UISprite uisImgZmCPanelOnlyDisplay3;
	/*____________________________________________*/
	
	/*____________________________________________*/
	/* 変数 */
	protected string strTSwitchWord = "2314";
	/// <summary>
	/// Digits pressed so far on the toilet switch; cleared whenever they stop matching
	/// strTSwitchWord.
	/// </summary>
	protected string strTSwitchText = string.Empty;
	/// <summary>
	/// Each ceiling dial runs from 1 to this value, giving 6 × 6 × 6 = 216 possible codes across
	/// three dials.
	/// </summary>
	protected int iCPanelPwMaxNum = 6;
	protected string strCPanelPwAnswer = "163";
	/// <summary>
	/// All dials start at 1 whenever the object is created, so the first shown code is "111".
	/// </summary>
	protected int iCPanelPwInput1 = 1;
	protected int iCPanelPwInput2 = 1;
	protected int iCPanelPwInput3 = 1;
	/// <summary>
	/// Rebuilt from the three dials after every turn and compared with strCPanelPwAnswer.
	/// </summary>
	protected string strCPanelPwText = string.Empty;
	/*____________________________________________*/

	/*____________________________________________*/
	/* 初期設定 */
	protected void objAwake() {
		/* マネージャー等 */
		gcGameMng = goManager.GetComponent<GameMng>();
		// goManager must carry a GameMng, since every other manager and the view roots are read
		// from it.
		gcItemMng = gcGameMng.gcItemMng;
		gcPPMng = gcGameMng.gcPPMng;
		gcTalkMng = gcGameMng.gcTalkMng;
		gcAnimMng = gcGameMng.gcAnimMng;
		
		/* ゲームオブジェクト */
		/* シーンビュー */
		goWashBasin = gcGameMng.goView1.transform.FindChild( "WashBasin" ).gameObject;
		// Each lookup uses the parent found just before it, so the order of these assignments
		// matters.
		goImgWashBasinWater = goWashBasin.transform.FindChild( "ImgWater" ).gameObject;
		goCeilingPanel = gcGameMng.goView1.transform.FindChild( "CeilingPanel" ).gameObject;
		goItemSetStep = gcGameMng.goView1.transform.FindChild( "ItemSetStep" ).gameObject;
		goImgItemSetStep = goItemSetStep.transform.FindChild( "Img" ).gameObject;
		/* ズームビュー */
		goZm1ImgDark = gcGameMng.goZm.transform.FindChild( "ImgDark1" ).gameObject;
		goZm1_2ImgDark = gcGameMng.goZm.transform.FindChild( "ImgDark1_2" ).gameObject;
		goZmWashBasin = gcGameMng.goZm.transform.FindChild( "ZmWashBasin" ).gameObject;
		goZmWashBasinWater = goZmWashBasin.transform.FindChild( "Water" ).gameObject;
		goImgZmWashBasinWater = goZmWashBasinWater.transform.FindChild( "Img" ).gameObject;
		goZmWashBasinSunglasses = goZmWashBasin.transform.FindChild( "Sunglasses" ).gameObject;
		goZmWashStand = gcGameMng.goZm.transform.FindChild( "ZmWashStand" ).gameObject;
		goZmWashStandDoor = goZmWashStand.transform.FindChild( "Door" ).gameObject;
		goZmWashStandRibbon = goZmWashStand.transform.FindChild( "Ribbon" ).gameObject;
		goZmTPRoom = gcGameMng.goZm.transform.FindChild( "ZmToiletPartitionRoom" ).gameObject;
		goZmTPRoomSeatOpen1 = goZmTPRoom.transform.FindChild( "ToiletSeat1Open" ).gameObject;
		goZmTPRoomSeatOpen2 = goZmTPRoom.transform.FindChild( "ToiletSeat2Open" ).gameObject;
		goZmTPRoomSeatClose1 = goZmTPRoom.transform.FindChild( "ToiletSeat1Close" ).gameObject;
		goZmTPRoomSeatClose2 = goZmTPRoom.transform.FindChild( "ToiletSeat2Close" ).gameObject;
		goZmTPRoomKey = goZmTPRoom.transform.FindChild( "ToiletKey" ).gameObject;
		goZmPoster = gcGameMng.goZm.transform.FindChild( "ZmPoster" ).gameObject;
		goZmTSwitch = gcGameMng.goZm.transform.FindChild( "ZmToiletSwitch" ).gameObject;
		goZmTSwitchBtn = goZmTSwitch.transform.FindChild( "Btn" ).gameObject;
		goImgZmTSwitchClick1 = goZmTSwitch.transform.FindChild( "ImgBtn1Click" ).gameObject;
		goImgZmTSwitchClick2 = goZmTSwitch.transform.FindChild( "ImgBtn2Click" ).gameObject;
		goImgZmTSwitchClick3 = goZmTSwitch.transform.FindChild( "ImgBtn3Click" ).gameObject;
		goImgZmTSwitchClick4 = goZmTSwitch.transform.FindChild( "ImgBtn4Click" ).gameObject;
		goZmCPanel = gcGameMng.goZm.transform.FindChild( "ZmCeilingPanel" ).gameObject;
		goZmCPanelShoes = goZmCPanel.transform.FindChild( "Shoes" ).gameObject;
		goZmCPanelOnly = goZmCPanel.transform.FindChild( "Panel" ).gameObject;
		goImgZmCPanelOnlyLock = goZmCPanelOnly.transform.FindChild( "ImgLock" ).gameObject;
		goZmCPanelOnlyOpen = goZmCPanelOnly.transform.FindChild( "PanelOpen" ).gameObject;
		goZmCPanelOnlyBtn = goZmCPanelOnly.transform.FindChild( "Btn" ).gameObject;
		goZmCPanelOnlyDisplay = goZmCPanelOnly.transform.FindChild( "Display" ).gameObject;
		goImgZmCPanelOnlyDisplay1 = goZmCPanelOnlyDisplay.transform.FindChild( "ImgDisplay1" ).gameObject;
		goImgZmCPanelOnlyDisplay2 = goZmCPanelOnlyDisplay.transform.FindChild( "ImgDisplay2" ).gameObject;
		goImgZmCPanelOnlyDisplay3 = goZmCPanelOnlyDisplay.transform.FindChild( "ImgDisplay3" ).gameObject;
		// UISprite components are cached so Room4 can swap sprite names for the lock and the three
		// dial displays.
		uisImgZmCPanelOnlyLock = goImgZmCPanelOnlyLock.GetComponent<UISprite>();
		uisImgZmCPanelOnlyDisplay1 = goImgZmCPanelOnlyDisplay1.GetComponent<UISprite>();
		uisImgZmCPanelOnlyDisplay2 = goImgZmCPanelOnlyDisplay2.GetComponent<UISprite>();
		uisImgZmCPanelOnlyDisplay3 = goImgZmCPanelOnlyDisplay3.GetComponent<UISprite>();
		// Colliders are cached so objStart and setStep can switch tapping on and off.
		bcItemSetStep = goItemSetStep.GetComponent<BoxCollider>();
		bcCeilingPanel = goCeilingPanel.GetComponent<BoxCollider>();
		
		// Activated during Awake, before any Start runs.
		gcGameMng.goBlackStart.SetActive( true );
	}
	/*____________________________________________*/
	protected void objStart() {
		// Each saved flag removes or restores the matching objects, so a reloaded room matches the
		// progress reached.
		if( gcPPMng.iGimmickClear4_1 == 1 ) {
			Destroy( goZmWashBasinSunglasses );
		}
		if( gcPPMng.iGimmickClear4_2 == 1 ) {
			Destroy( goZmTSwitchBtn );
			// The key reappears only if it is not in the inventory and the door hasn't been
			// opened, since opening the door consumes the key.
			if( !gcItemMng.chkTargetItemGet( "ToiletKey" ) && gcPPMng.iGimmickClear4_3 == 0 ) {
				goZmTPRoomKey.SetActive( true );
			}
		}
		// With the step saved as placed, the scene shows it and enables the ceiling; otherwise the
		// ceiling collider stays off so the ceiling can't be tapped first.
		if( gcPPMng.iGimmickClear4_4 == 1 ) {
			bcCeilingPanel.enabled = true;
			bcItemSetStep.enabled = false;
			goItemSetStep.SetActive( true );
			goImgItemSetStep.SetActive( true );
		} else {
			bcCeilingPanel.enabled = false;
		}
		// A solved dial code removes the dial buttons for good.
		if( gcPPMng.iGimmickClear4_5 == 1 ) {
			Destroy( goZmCPanelOnlyBtn );
		}
		// Collected items are destroyed so they can't be picked up twice.
		if( gcPPMng.iRibbonGet == 1 ) {
			Destroy( goZmWashStandRibbon );
		}
		if( gcPPMng.iShoesGet == 1 ) {
			Destroy( goZmCPanelShoes );
		}
	}
	/*____________________________________________*/
	protected void objUpdate() {
	}
	/*____________________________________________*/
}
